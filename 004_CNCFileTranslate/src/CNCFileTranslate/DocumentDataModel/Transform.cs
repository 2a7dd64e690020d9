/*
 * Carries a part's sizes, coordinate values, file and path data and shape settings as XML
 * attributes for XmlSerializer. Most values are strings, but Flip, Side, PosType, closed and face
 * are ints, and shapewidth and SectWidth are doubles. Those attributes must parse as numbers when
 * read, or deserialization fails. diff has XmlIgnore, so it is never written or read and stays 0
 * after deserializing unless code sets it.
 */
using System.Xml.Serialization;
namespace CNCFileTranslate.DocumentDataModel
{
    public class Transform
    {
        [XmlAttribute]
        public string width {set;get;} 
        [XmlAttribute]
        public string length {set;get;} 
        [XmlAttribute]
        public string height {set;get;}
        [XmlAttribute]
        public string ax {set;get;}
        [XmlAttribute]
        public string ay {set;get;}
        [XmlAttribute]
        public string az {set;get;}
        [XmlAttribute]
        public string x {set;get;}
        [XmlAttribute]
        public string y {set;get;}
        [XmlAttribute]
        public string z {set;get;}
        [XmlAttribute]
        public string x1 {set;get;}
        [XmlAttribute]
        public string y1 {set;get;}
        [XmlAttribute]
        public string z1 {set;get;}
        [XmlAttribute]
        public string x2 {set;get;}
        [XmlAttribute]
        public string y2 {set;get;}
        [XmlAttribute]
        public string z2 {set;get;}

        [XmlAttribute]
         public string shapedata { set; get; }

        [XmlAttribute]
         public string modelfile { set; get; }
        /// <summary>
        /// Value-type attributes like this one are always written, as "0" when unset. When such an
        /// attribute is missing on read, the property keeps 0.
        /// </summary>
        [XmlAttribute]
         public int Flip { set; get; }
         [XmlAttribute]
         public string pathdata { set; get; }
        [XmlAttribute]
        public string Shape { set; get; }
        [XmlAttribute]
        public int Side { set; get; }

        [XmlAttribute]
        public int PosType { set; get; }
        [XmlAttribute]
        public int closed { set; get; }
        [XmlAttribute]
        public int face { set; get; }
        /// <summary>
        /// A double is written in invariant form, e.g. 18.5 becomes "18.5" whatever the machine's
        /// culture is.
        /// </summary>
        [XmlAttribute]
        public double shapewidth { set; get; }
        [XmlAttribute]
        public double SectWidth { set; get; }
        /// <summary>
        /// 厚度差异差
        /// </summary>
        [XmlIgnore]
        public double diff { set; get; }
    }
}
