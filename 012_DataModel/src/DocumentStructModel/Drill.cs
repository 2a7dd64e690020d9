/*
 * Drill is a plain XML-serializable record with no logic: every scalar property maps to an XML
 * attribute of the same name and holds raw text, while Transform maps to a nested child element.
 * Nothing is parsed or checked, so numeric-looking values such as Diam or Length stay strings, and
 * callers must convert them and handle null or malformed text. FrameDrill collects these as
 * repeated Drill elements.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor; the implicit one serves, so adding a
    /// constructor with parameters means also declaring a parameterless one.
    /// </summary>
    public class Drill
    {
        /// <summary>
        /// Each backing field starts null, so an unset property writes no attribute, and an
        /// attribute missing from the document reads back as null.
        /// </summary>
        string name = null;

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string diam = null;

        /// <summary>
        /// Diam
        /// </summary>
        [XmlAttribute("Diam")]
        public string Diam
        {
            get { return diam; }
            set { diam = value; }
        }

        string depth = null;

        /// <summary>
        /// Depth
        /// </summary>
        [XmlAttribute("Depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        string face = null;

        /// <summary>
        /// Face
        /// </summary>
        [XmlAttribute("Face")]
        public string Face
        {
            get { return face; }
            set { face = value; }
        }

        string faceSide = null;

        /// <summary>
        /// FaceSide
        /// </summary>
        [XmlAttribute("FaceSide")]
        public string FaceSide
        {
            get { return faceSide; }
            set { faceSide = value; }
        }

        /// <summary>
        /// Like every other attribute here it is kept as text; the serializer neither validates nor
        /// converts it.
        /// </summary>
        string x = null;

        /// <summary>
        /// X
        /// </summary>
        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }

        string y = null;

        /// <summary>
        /// Y
        /// </summary>
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }

        string xa = null;

        /// <summary>
        /// XA
        /// </summary>
        [XmlAttribute("XA")]
        public string XA
        {
            get { return xa; }
            set { xa = value; }
        }

        string ya = null;

        /// <summary>
        /// YA
        /// </summary>
        [XmlAttribute("YA")]
        public string YA
        {
            get { return ya; }
            set { ya = value; }
        }

        string za = null;

        /// <summary>
        /// ZA
        /// </summary>
        [XmlAttribute("ZA")]
        public string ZA
        {
            get { return za; }
            set { za = value; }
        }

        string length = null;

        /// <summary>
        /// Length
        /// </summary>
        [XmlAttribute("Length")]
        public string Length
        {
            get { return length; }
            set { length = value; }
        }

        string xe = null;

        /// <summary>
        /// XE
        /// </summary>
        [XmlAttribute("XE")]
        public string XE
        {
            get { return xe; }
            set { xe = value; }
        }

        string ye = null;

        /// <summary>
        /// YE
        /// </summary>
        [XmlAttribute("YE")]
        public string YE
        {
            get { return ye; }
            set { ye = value; }
        }

        /// <summary>
        /// A complex type, so it becomes a child Transform element instead of an attribute; when
        /// null, no element is written.
        /// </summary>
        Transform transform = null;
        /// <summary>
        /// Transform
        /// </summary>
        [XmlElement("Transform")]
        public Transform Transform
        {
            get { return transform; }
            set { transform = value; }
        }
    }
}
