/*
 * Holds one contour segment as eight Single values serialized as attributes named after the
 * properties.
 */
using System;
using System.Xml.Serialization;


namespace CNCDataModel
{
    public class Seg
    {
 /// <summary>
 /// These floats are value types, so they are always written, even when zero, and a missing
 /// attribute reads back as 0; XmlSerializer formats them culture-invariant, so 12.5 is written
 /// with a dot.
 /// </summary>
 private Single pathLength;
        [XmlAttributeAttribute()]
        public  Single PathLength
        {
            get { return pathLength; }
            set { pathLength = value; }
        }

        private Single realLength;
        [XmlAttributeAttribute()]
        public Single RealLength
        {
            get { return realLength; }
            set { realLength = value; }
        }
        private Single cutLength;
        [XmlAttributeAttribute()]
        public Single CutLength
        {
            get { return cutLength; }
            set { cutLength = value; }
        }

        /// <summary>
        /// LeftType and RightType hold floats, so any type code they carry is compared as a Single,
        /// and a value like 2 round-trips as 2.
        /// </summary>
        private Single leftType;
        [XmlAttributeAttribute()]
        public Single LeftType
        {
            get { return leftType; }
            set { leftType = value; }
        }
        private Single rightType;
        [XmlAttributeAttribute()]
        public Single RightType
        {
            get { return rightType; }
            set { rightType = value; }
        }

        private Single leftSize;
        [XmlAttributeAttribute()]
        public Single LeftSize
        {
            get { return leftSize; }
            set { leftSize = value; }
        }

        private Single rightSize;
        [XmlAttributeAttribute()]
        public Single RightSize
        {
            get { return rightSize; }
            set { rightSize =value; }
        }
        private Single segDir;
        [XmlAttributeAttribute()]
        public Single SegDir
        {
            get { return segDir; }
            set { segDir = value; }
        }
    }
}
