/*
 * Holds just one value, written as the Name attribute of its element.
 */
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    public  class Memo
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
