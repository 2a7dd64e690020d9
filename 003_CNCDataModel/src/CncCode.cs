/*
 * Carries four code strings that XmlSerializer writes as the attributes Code, Code0, Code1 and
 * Code2 of one element, so an instance has no child elements and any null property is simply left
 * off.
 */
using System.Xml.Serialization;
namespace CNCDataModel
{
    public class CncCode
    {
        private string code;
         /// <summary>
        /// CODE
        /// </summary>
        [XmlAttributeAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        /// <summary>
        /// Code0 to Code2 are stored independently of Code, and none is derived from another.
        /// </summary>
        private string code0;
        [XmlAttributeAttribute("Code0")]
        public string Code0
        {
            get { return code0; }
            set { code0 = value; }
        }
        private string code1;
        [XmlAttributeAttribute("Code1")]
        public string Code1
        {
            get { return code1; }
            set { code1 = value; }
        }
        private string code2;
        [XmlAttributeAttribute("Code2")]
        public string Code2
        {
            get { return code2; }
            set { code2 = value; }
        }
    }
}
