/*
 * An XML-mapped segment collection: Name and Count attributes plus Seg items, each written as a
 * repeated `Seg` element with no wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
 public   class Segs
    {
        private string name;
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Count is an int attribute, so text that is not an integer makes deserialization fail. It
        /// is stored separately from the list's own item count, and nothing keeps the two equal.
        /// </summary>
        private int count;
        [XmlAttribute]
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        private List<Seg> segList;
        [XmlElement("Seg")]
        public List<Seg> SegList
        {
            get { return segList; }
            set { segList = value; }
        }
    }
}
