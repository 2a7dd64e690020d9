/*
 * Named group of connectors. Name is an attribute, and each Link in LinkList is written as its own
 * Link child element directly under this one, with no wrapper around the list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    public  class LinkParts
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private List<Link> linkList;
        [XmlElement("Link")]
        public List<Link> LinkList
        {
            get { return linkList; }
            set { linkList = value; }
        }
    }
}
