/*
 * Four text attributes describing CNC codes: Code, Code1 and Code2 under their own names, and
 * ProType under its property name. Unlike Box, Link, OObject and Track, it does not inherit
 * PriceInfo.
 */
using System.Xml.Serialization;
using System.Xml;
namespace DataModel.DocumentStructModel
{
    public  class CncCode
    {
        private string code;
        [XmlAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string code1;
        [XmlAttribute("Code1")]
        public string Code1
        {
            get { return code1; }
            set { code1 = value; }
        }
        private string code2;
        [XmlAttribute("Code2")]
        public string Code2
        {
            get { return code2; }
            set { code2 = value; }
        }
        private string proType;
        [XmlAttribute]
        public string ProType
        {
            get { return proType; }
            set { proType = value; }
        }
      
    }
}
