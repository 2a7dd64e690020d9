/*
 * Holds one drawing's header values and its planes for XmlSerializer. The five string properties
 * become attributes of the root element, and each Plane in PlaneList becomes a repeated <Plane>
 * child with no wrapper element. fileName is kept only in memory.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CNCDataModel;

namespace CNCDataModel.Model
{
    public class MicroDrawBan_XML
    {
        private string _fileName;
        private string _version;
        private string _cut;
        private string _Source;
        private string _time;
        private string _sourceType;
        private List<Plane> planeList;
        /// <summary>
        /// Excluded from serialization, so after loading it is null until whoever read the file
        /// assigns it.
        /// </summary>
        [XmlIgnore]
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        [XmlAttribute]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        [XmlAttribute]
        public string CUT
        {
            get { return _cut; }
            set { _cut = value; }
        }
        [XmlAttribute]
        public string Source
        {
            get { return _Source; }
            set { _Source = value; }
        }
        [XmlAttribute]
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        [XmlAttribute]
        public string SourceType
        {
            get { return _sourceType; }
            set { _sourceType = value; }
        }

        [XmlElement("Plane")]
        public List<Plane> PlaneList
        {
            get { return planeList; }
            set { planeList = value; }
        }
    }
}
