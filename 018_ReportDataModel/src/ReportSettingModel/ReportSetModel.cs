/*
 * Defines report settings as XML: a ReportSet element that may hold one SpecialRate child, whose
 * three floats are attributes.
 */
namespace DataModel.ReportSettingModel
{
    using System.Xml;
    using System.Xml.Serialization;
    public class ReportSet
    {        
        /// <summary>
        /// Stays null when the XML has no SpecialRate element, so check before use.
        /// </summary>
        private SpecialRate specialRate;

        [XmlElement("SpecialRate")]
        public SpecialRate SpecialRate { get { return specialRate; } set { specialRate = value; } }
    }

    public class SpecialRate
    {
        /// <summary>
        /// The setter must write this.value to tell this field apart from its own implicit value
        /// parameter.
        /// </summary>
        private float value;
        private float length;
        private float width;

        [XmlAttribute("Value")]
        public float Value { get { return this.value; } set { this.value = value; } }
        [XmlAttribute("Length")]        
        public float Length { get { return length; } set { length = value; } }
        [XmlAttribute("Width")]        
        public float Width { get { return width; } set { width = value; } }
    }
}
