/*
 * Part type record with three text attributes, Name, Brand and Code, each written under the name
 * given and left out when null.
 */
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    public  class PartsType
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string brand;
        [XmlAttribute("Brand")]
        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }
        private string code;
        [XmlAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
    }
}
