/*
 * Maps the appearance data of one material to XML attributes, all stored as strings: colour names
 * and numbers (a primary set and a `1` set), shade, base material, glass, map directions,
 * shininess and reflect, and two pairs of sizes. No value is parsed or checked here. Attribute
 * names come either from explicit strings or, where none is given, from the property names, so
 * renaming those properties changes the XML.
 */
using System.Xml.Serialization;
namespace DataModel.DocumentStructModel
{
   public class Material
    {
        /// <summary>
        /// 颜色名称
        /// </summary>
        private string colorName;
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }

        /// <summary>
        /// 颜色编号
        /// </summary>
        private string partsNumber;
        [XmlAttribute("PartsNumber")]
        public string PartsNumber
        {
            get { return partsNumber; }
            set { partsNumber = value; }
        }


        /// <summary>
        /// With no explicit name, the attributes are `ColorNumber` and `ColorShade`, the property
        /// names as written.
        /// </summary>
        private string colorNumber;
        [XmlAttribute]
        public string ColorNumber
        {
            get { return colorNumber; }
            set { colorNumber = value; }
        }

        private string colorShade;
        [XmlAttribute]
        public string ColorShade
        {
            get { return colorShade; }
            set { colorShade = value; }
        }

        /// <summary>
        /// A second, independent colour name and number. Nothing links them to the first pair or
        /// requires them to be set.
        /// </summary>
        private string colorName1;
        [XmlAttribute("ColorName1")]
        public string ColorName1
        {
            get { return colorName1; }
            set { colorName1 = value; }
        }

        private string colorNumber1;
        [XmlAttribute("ColorNumber1")]
        public string ColorNumber1
        {
            get { return colorNumber1; }
            set { colorNumber1 = value; }
        }

        /// <summary>
        /// 基材名称
        /// </summary>
        private string baseName;
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            get { return baseName; }
            set { baseName = value; }
        }

        /// <summary>
        /// 基材材质
        /// </summary>
        private string baseMat;
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            get { return baseMat; }
            set { baseMat = value; }
        }

        /// <summary>
        /// 玻璃编号
        /// </summary>
        private string glass;
        [XmlAttribute("Glass")]
        public string Glass
        {
            get { return glass; }
            set { glass = value; }
        }

        /// <summary>
        /// 玻璃名称
        /// </summary>
        private string glassName;
        [XmlAttribute("GlassName")]
        public string GlassName
        {
            get { return glassName; }
            set { glassName = value; }
        }

        /// <summary>
        /// 贴图方向
        /// </summary>
        private string mapDir;
        [XmlAttribute("MapDir")]
        public string MapDir
        {
            get { return mapDir; }
            set { mapDir = value; }
        }

        /// <summary>
        /// With no name given, the attribute is `WccMapDir`. It sits beside MapDir with no relation
        /// enforced between the two.
        /// </summary>
        private string wccMapDir;
        [XmlAttribute]
        public string WccMapDir
        {
            get { return wccMapDir; }
            set { wccMapDir = value; }
        }

        /// <summary>
        /// The property names are lowercase, and since no attribute name is given, the XML
        /// attributes are `shininess` and `reflect` exactly as spelled. Renaming them to PascalCase
        /// would break existing XML.
        /// </summary>
        private string _shininess;
        [XmlAttribute]
        public string shininess
        {
            get { return _shininess; }
            set { _shininess = value; }
        }

        private string _reflect;
        [XmlAttribute]
        public string reflect
        {
            get { return _reflect; }
            set { _reflect = value; }
        }

        /// <summary>
        /// Height and width map to lowercase attribute names, while SWidth and SHeight keep their
        /// capitals. The two size pairs are stored separately and are not derived from each other.
        /// </summary>
        private string height;
        [XmlAttribute("height")]
        public string Height
        {
            get { return height; }
            set { height = value; }
        }

        private string width;
        [XmlAttribute("width")]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        private string _sWidth;
        [XmlAttribute("SWidth")]
        public string SWidth
        {
            get { return _sWidth; }
            set { _sWidth = value; }
        }

        private string _sHeight;
        [XmlAttribute("SHeight")]
        public string SHeight
        {
            get { return _sHeight; }
            set { _sHeight = value; }
        }

    }
}
