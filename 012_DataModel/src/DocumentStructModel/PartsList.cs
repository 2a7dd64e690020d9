/*
 * Named list of parts. Name is an attribute, and each Parts item is written as its own Parts child
 * element with no wrapper; Link and OObject each hold one.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    public  class PartsList
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<Parts> parts;
        [XmlElement("Parts")]
        public List<Parts> Parts
        {
            get { return parts; }
            set { parts = value; }
        }
    }
}
