/*
 * Carries a material's color name, parts number, base name, base material and map direction as
 * string attributes of one element, each passed through unchanged.
 */
using System.Xml.Serialization;

namespace CNCDataModel
{
    public class Material 
    {
        private string colorName;
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            set { colorName = value; }
            get { return colorName; }
        }
        private string partsNumber;
        [XmlAttribute("PartsNumber")]
        public string PartsNumber
        {
            set { partsNumber = value; }
            get { return partsNumber; }
        }
        private string baseName;
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            set { baseName = value; }
            get { return baseName; }
        }
        private string baseMat;
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            set { baseMat = value; }
            get { return baseMat; }
        }
        /// <summary>
        /// Unlike the other members, MapDir is an auto-property, but it serializes the same way, as
        /// an attribute named MapDir.
        /// </summary>
        [XmlAttribute]
        public string MapDir { get; set; }
    }
}
