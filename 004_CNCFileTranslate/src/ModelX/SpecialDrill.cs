/*
 * Extends Drill with Length, XE, YE and FaceSide, which are serialized as XML attributes, and with
 * a drill number that is kept only in memory.
 */
using System.Xml.Serialization;

namespace ModelX
{
    public class SpecialDrill : Drill
    {
        private string length;
        private string xe;
        private string ye;
        private string faceSide;
        /// <summary>
        /// The number property marks this value XmlIgnore, so it is never written to XML and is
        /// back at 0 after a save and reload.
        /// </summary>
        private int drillNumber;

        [XmlAttribute]
        public string Length
        {
            get => length;
            set => length = value;
        }

        [XmlAttribute]
        public string XE
        {
            get => xe;
            set => xe = value;
        }

        [XmlAttribute]
        public string YE
        {
            get => ye;
            set => ye = value;
        }

        [XmlAttribute]
        public string FaceSide
        {
            get => faceSide;
            set => faceSide = value;
        }

        /// <summary>
        /// 钻头号，实际钻头号
        /// </summary>
        [XmlIgnore]
        public int number
        {
            get => drillNumber;
            set => drillNumber = value;
        }
    }
}
