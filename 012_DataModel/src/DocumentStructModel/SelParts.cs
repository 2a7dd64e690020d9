/*
 * Named selection of parts. Unlike PartsList, its name attribute is lowercase 'name', and its
 * PartsList property is a List<Parts> written as repeated Parts elements rather than a PartsList
 * object.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    public  class SelParts
    {
        private string name;
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<Parts> partsList;
        [XmlElement("Parts")]
        public List<Parts> PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }
    }
}
