/*
 * Describes a board's shape and placement: width, length and thickness, section width, rotations
 * about x, y and z, position, shape and path data, an offset, a section file, the wrap position
 * type, side, closed flag, flip mode and shape width. Every value is a string attribute, so
 * angles, sizes and coordinates are not parsed or range-checked here, and an absent attribute
 * reads back as null. The XML names mix lowercase and capitalised spellings, so each must match
 * exactly.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 板件外形信息
    /// </summary>
    public class Transform
    {
        /// <summary>
        /// The XML attribute is the lowercase width, as are length and height, while the properties
        /// are capitalised. The attribute string, not the property name, decides what is read.
        /// </summary>
        private string _width;
        /// <summary>
        /// 宽度
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return _width; }
            set { _width = value; }
        }
        private string _length;
        /// <summary>
        /// 长度
        /// </summary>
        [XmlAttribute("length")]
        public string Length
        {
            get { return _length; }
            set { _length = value; }
        }
        /// <summary>
        /// Height holds the thickness, not a vertical extent; length and width give the other two
        /// sizes.
        /// </summary>
        private string _height;
        /// <summary>
        /// 厚度
        /// </summary>
        [XmlAttribute("height")]
        public string Height
        {
            get { return _height; }
            set { _height = value; }
        }
        private string _SectWidth;
        /// <summary>
        /// 截面宽度
        /// </summary>
        [XmlAttribute("SectWidth")]
        public string SectWidth
        {
            get { return _SectWidth; }
            set { _SectWidth = value; }
        }
        /// <summary>
        /// Rotations are stored as text, one per axis, and this class does not set the order in
        /// which they are applied.
        /// </summary>
        private string _ax;
        /// <summary>
        /// 绕x轴转了多少度
        /// </summary>
        [XmlAttribute("ax")]
        public string Ax
        {
            get { return _ax; }
            set { _ax = value; }
        }
        private string _ay;
        /// <summary>
        /// 绕y轴转了多少度
        /// </summary>
        [XmlAttribute("ay")]
        public string Ay
        {
            get { return _ay; }
            set { _ay = value; }
        }
        private string _az;
        /// <summary>
        /// 绕z轴转了多少度
        /// </summary>
        [XmlAttribute("az")]
        public string Az
        {
            get { return _az; }
            set { _az = value; }
        }
        /// <summary>
        /// x, y and z are separate lowercase attributes, and this class fixes no unit or origin for
        /// them.
        /// </summary>
        private string _x;
        /// <summary>
        /// 板件位置信息
        /// </summary>
        [XmlAttribute("x")]
        public string X
        {
            get { return _x; }
            set { _x = value; }
        }

        private string _y;
        /// <summary>
        /// 板件位置信息
        /// </summary>
        [XmlAttribute("y")]
        public string Y
        {
            get { return _y; }
            set { _y = value; }
        }

        private string _z;
        /// <summary>
        /// 板件位置信息
        /// </summary>
        [XmlAttribute("z")]
        public string Z
        {
            get { return _z; }
            set { _z = value; }
        }
        private string shapedata;

        [XmlAttribute("shapedata")]
        public string Shapedata
        {
            get { return shapedata; }
            set { shapedata = value; }
        }

        /// <summary>
        /// Offset is capitalised in the XML, unlike shapedata and sectfile next to it.
        /// </summary>
        private string offset;

        [XmlAttribute("Offset")]
        public string Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        private string sectfile;

        [XmlAttribute("sectfile")]
        public string Sectfile
        {
            get { return sectfile; }
            set { sectfile = value; }
        }

        private string posType;
        /// <summary>
        /// 位置类型{BACK:代表后包边;FRNT:前包边; ；LEFT :左包边;RIGH;右包边；TOP;上包边类型；BMTM;底包   
        /// 边类型}
        /// </summary>
        [XmlAttribute("PosType")]
        public string PosType
        {
            get { return posType; }
            set { posType = value; }
        }

        /// <summary>
        /// Side has no doc text and is carried through as a plain attribute.
        /// </summary>
        private string side;
        [XmlAttribute("Side")]
        public string Side
        {
            get { return side; }
            set { side = value; }
        }
       
        /// <summary>
        /// closed is held as text, so a flag arrives as whatever string the writer used rather than
        /// as a bool.
        /// </summary>
        private string closed;
        /// <summary>
        /// 是否封闭型材
        /// </summary>
        [XmlAttribute("closed")]
        public string Closed
        {
            get { return closed; }
            set { closed = value; }
        }

        private string pathdata;
        /// <summary>
        /// 路径信息
        /// </summary>
        [XmlAttribute("pathdata")]
        public string Pathdata
        {
            get { return pathdata; }
            set { pathdata = value; }
        }

        /// <summary>
        /// 板件翻转类型，用于最后开料对齐:default 按照顶角进行翻转对齐;
        /// suiby按照放置类型进行翻转。
        /// </summary>
        private string flip;
        /// <summary>
        /// Flip's doc comment sits above the private field; the XML attribute is Flip.
        /// </summary>
        [XmlAttribute("Flip")]
        public string Flip
        {
            get { return flip; }
            set { flip = value; }
        }

        /// <summary>
        /// The property name is the lowercase shapewidth, and its unnamed XmlAttribute uses it, so
        /// the XML attribute is shapewidth; renaming the property would rename the attribute.
        /// </summary>
        private string shapeWidth;
        /// <summary>
        /// 板件外形的宽
        /// </summary>
        [XmlAttribute()]
        public string shapewidth
        {
            get { return shapeWidth; }
            set { shapeWidth = value; }
        }

      
    }
}
