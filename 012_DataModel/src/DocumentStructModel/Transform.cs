/*
 * Carries the placement and shape data of one item as XML attributes, all kept as raw strings:
 * sizes, section width, the ax/ay/az and x/y/z values, shape and path data, offset, section file,
 * positioning type, model file, side, closed flag, flip and shape width. Nothing here parses,
 * converts or cross-checks these values. Most attribute names are fixed explicitly. `modelfile`
 * and `shapewidth` take their lowercase property names, so only those two change if their
 * properties are renamed.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
      public class Transform
    { 
        /// <summary>
        /// Provides the public parameterless constructor that XmlSerializer needs to create
        /// instances. It sets nothing, so every field starts as null.
        /// </summary>
        public Transform()
        {
            
        }

        ///
        ///X方向长度
        ///
        private string _width;
        /// <summary>
        /// The attribute names `width`, `length` and `height` are lowercase, and the values are
        /// text that any consumer must parse itself.
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private string _length;
        [XmlAttribute("length")]
        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }

        private string _height;
        [XmlAttribute("height")]
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }


        private string _SectWidth;
        [XmlAttribute("SectWidth")]
        public string SectWidth
        {
            get { return _SectWidth; }
            set { _SectWidth = value; }
        }



        /// <summary>
        /// The six values ax, ay, az, x, y and z map to attributes named exactly as in the
        /// XmlAttribute strings. No numeric range or format is enforced.
        /// </summary>
        private string _ax;
        [XmlAttribute("ax")]
        public string Ax
        {
            get { return _ax; }
            set { _ax = value; }
        }


        private string _ay;
        [XmlAttribute("ay")]
        public string Ay
        {
            get { return _ay; }
            set { _ay = value; }
        }


        private string _az;
        [XmlAttribute("az")]
        public string Az
        {
            get { return _az; }
            set { _az = value; }
        }


        private string _x;
        [XmlAttribute("x")]
        public string X
        {
            get { return _x; }
            set { _x = value; }
        }


        private string _y;
        [XmlAttribute("y")]
        public string Y
        {
            get { return _y; }
            set { _y = value; }
        }


        private string _z;
        [XmlAttribute("z")]
        public string Z
        {
            get { return _z; }
            set { _z = value; }
        }

       /// <summary>
       /// Shape data is a single opaque string attribute. This class does not interpret its
       /// contents.
       /// </summary>
       private string shapedata;
       [XmlAttribute("shapedata")]
       public string Shapedata
       {
           get { return shapedata; }
           set { shapedata = value; }
       }

       private string offset;
       /// <summary>
       /// 截面偏移
       /// </summary>
       [XmlAttribute("Offset")]
        public string Offset
       {
           get { return offset; }
           set { offset = value; }
       }
       /// <summary>
       /// 线条index集合
       /// </summary>
       private string sectfile;
       [XmlAttribute("sectfile")]
        public string Sectfile
       {
           get { return sectfile; }
           set { sectfile = value; }
       }
       /// <summary>
       /// 当前框架与部件的定位方式（0逻辑点定位   1框架角定位  2部件角定位  3框架匹配  4部件匹配）
       /// </summary>
       private string posType;
       /// <summary>
       /// The numbered codes in the comment above are stored as text, for example "3", so reading
       /// them as numbers is left to the caller.
       /// </summary>
       [XmlAttribute("PosType")]
       public string PosType
       {
           get { return posType; }
           set { posType = value; }
       }

       /// <summary>
       /// The attribute name is `modelfile`, taken from the lowercase property name.
       /// </summary>
       private string _modelfile;
       [XmlAttribute]
      public string modelfile
       {
           get { return _modelfile; }
           set { _modelfile = value; }
       }
       /// <summary>
       /// 左右（Left/Right）
       /// </summary>
       private string side;
       [XmlAttribute("Side")]
       public string Side
       {
           get { return side; }
           set { side = value; }
       }

        /// <summary>
       /// 路径是否闭合
       /// </summary>
        private string closed;
       [XmlAttribute("closed")]
        public string Closed
       {
           get { return closed; }
           set { closed = value; }
       }
       /// <summary>
       /// 线条数据
       /// </summary>
       private string pathdata;
       [XmlAttribute("pathdata")]
       public string Pathdata
       {
           get { return pathdata; }
           set { pathdata = value; }
       }
      
        /// <summary>
       /// 镜族（Forward沿模型文件定义方向,back则反之）
       /// </summary>
        private string flip;
       /// <summary>
       /// The direction words in the comment above arrive as plain text. No enum restricts them, so
       /// any other string can also be stored.
       /// </summary>
       [XmlAttribute("Flip")]
        public string Flip
       {
           get { return flip; }
           set { flip = value; }
       }
       private string _shapewidth;
       [XmlAttribute]
       public string shapewidth
       {
           get { return _shapewidth; }
           set { _shapewidth = value; }
       }

    }
}
