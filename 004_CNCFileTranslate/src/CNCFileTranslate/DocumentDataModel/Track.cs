/*
 * Describes one track item with its name, link code, count and unit, shaped for XmlSerializer so
 * each value becomes an attribute.
 */
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class Track
    {
        private string _name;
        private string _linkCode;
        /// <summary>
        /// Count is text, so it is written exactly as set.
        /// </summary>
        private string _count;
        private string _unitName;
        /// <summary>
        /// XmlSerializer writes these as attributes and leaves out any that are null.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [XmlAttribute]
        public string LinkCode
        {
            get { return _linkCode; }
            set { _linkCode = value; }
        }
        [XmlAttribute]
        public string Count
        {
            get { return _count; }
            set { _count = value; }
        }
        [XmlAttribute]
        public string UnitName
        {
            get { return _unitName; }
            set { _unitName = value; }
        }
    }
}
