/*
 * An XML-mapped container: a Name attribute plus LFObject items, each written as a repeated
 * `LFObject` element with no wrapper. The list is null until assigned or deserialized.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DataModel;
namespace DataModel.DocumentStructModel
{
   public class LFObjectList
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

       private List<LFObject> lfobject;
        [XmlElement("LFObject")]
        public List<LFObject> LFObjList
        {
            get { return lfobject; }
            set { lfobject = value; }
        }
    }
}
