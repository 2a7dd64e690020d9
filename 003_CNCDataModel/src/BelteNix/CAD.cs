/*
 * Holds one CAD record as a flat set of string properties, each a private field behind a plain
 * get/set pair, which XmlSerializer maps to a child element named after the property. No member
 * converts, checks or relates values: coordinates, angles, speeds and flags all stay as the text
 * read from or written to XML, so callers must parse them. The fields share no state and need no
 * order of assignment.
 */
using System.Xml.Serialization;

namespace CNCDataModel.BelteNix
{
    /// <summary>
    /// XmlSerializer creates instances through the implicit public parameterless constructor, and
    /// every field then starts null until a matching element sets it. When writing, a null string
    /// property is left out rather than written as an empty element, so an unset field and a
    /// missing element read back the same way.
    /// </summary>
    public class CAD
    {      
       private string pLANEID;

        /// <summary>
        /// An empty XmlElement attribute takes the element name from the property, so the XML tag
        /// is PlaneID and the backing field's casing plays no part.
        /// </summary>
        [XmlElement()]
        public string PlaneID
        {
            get { return pLANEID; }
            set { pLANEID = value; }
        }
        private string tYPE;

        /// <summary>
        /// The element is named TypeNo even though the field is tYPE, so renaming this property
        /// also renames the XML element.
        /// </summary>
        [XmlElement()]
        public string TypeNo
        {
            get { return tYPE; }
            set { tYPE = value; }
        }
        private string tYPENAME;

        [XmlElement()]
        public string TypeName
        {
            get { return tYPENAME; }
            set { tYPENAME = value; }
        }
        private string sEQUENCENO;

        [XmlElement()]
        public string SequenceNo
        {
            get { return sEQUENCENO; }
            set { sEQUENCENO = value; }
        }
        private string qUADRANT;

        [XmlElement()]
        public string Quadrant
        {
            get { return qUADRANT; }
            set { qUADRANT = value; }
        }
        /// <summary>
        /// X1, Y1, Z1 and X2, Y2, Z2 are stored as unrelated strings, and nothing here requires
        /// both points to be set together or in any order.
        /// </summary>
        private string x1;

        [XmlElement()]
        public string X1
        {
            get { return x1; }
            set { x1 = value; }
        }
        private string y1;
        [XmlElement()]
        public string Y1
        {
            get { return y1; }
            set { y1 = value; }
        }
        private string z1;
        [XmlElement()]
        public string Z1
        {
            get { return z1; }
            set { z1 = value; }
        }
        private string x2;
        [XmlElement()]
        public string X2
        {
            get { return x2; }
            set { x2 = value; }
        }
        private string y2;
        [XmlElement()]
        public string Y2
        {
            get { return y2; }
            set { y2 = value; }
        }
        private string z2;
        [XmlElement()]
        public string Z2
        {
            get { return z2; }
            set { z2 = value; }
        }
        /// <summary>
        /// IntervalX to IntervalZ are kept as text like the rest, so a value such as 32.5 survives
        /// a round trip unchanged because this class does no number parsing or culture formatting.
        /// </summary>
        private string iNTERVALX;

        [XmlElement()]
        public string IntervalX
        {
            get { return iNTERVALX; }
            set { iNTERVALX = value; }
        }
        private string iNTERVALY;

        [XmlElement()]
        public string IntervalY
        {
            get { return iNTERVALY; }
            set { iNTERVALY = value; }
        }
        private string iNTERVALZ;

        [XmlElement()]
        public string IntervalZ
        {
            get { return iNTERVALZ; }
            set { iNTERVALZ = value; }
        }
        private string dEPTH;

        [XmlElement()]
        public string Depth
        {
            get { return dEPTH; }
            set { dEPTH = value; }
        }
        private string sTEPDEPTH;

        [XmlElement()]
        public string StepDepth
        {
            get { return sTEPDEPTH; }
            set { sTEPDEPTH = value; }
        }
        private string dIAMETER;

        [XmlElement()]
        public string Diameter
        {
            get { return dIAMETER; }
            set { dIAMETER = value; }
        }
        private string hOLENUM;

        /// <summary>
        /// The XML element is HoleNo, taken from the property, while the field is hOLENUM.
        /// </summary>
        [XmlElement()]
        public string HoleNo
        {
            get { return hOLENUM; }
            set { hOLENUM = value; }
        }
        private string mIRROR;

        [XmlElement()]
        public string Mirror
        {
            get { return mIRROR; }
            set { mIRROR = value; }
        }
        private string cENTERX;

        [XmlElement()]
        public string CenterX
        {
            get { return cENTERX; }
            set { cENTERX = value; }
        }
        private string cENTERY;

        [XmlElement()]
        public string CenterY
        {
            get { return cENTERY; }
            set { cENTERY = value; }
        }
        private string cENTERZ;

        [XmlElement()]
        public string CenterZ
        {
            get { return cENTERZ; }
            set { cENTERZ = value; }
        }
        private string sTARTANGLE;

        [XmlElement()]
        public string StartAngle
        {
            get { return sTARTANGLE; }
            set { sTARTANGLE = value; }
        }
        private string eNDANGLE;

        [XmlElement()]
        public string EndAngle
        {
            get { return eNDANGLE; }
            set { eNDANGLE = value; }
        }
        /// <summary>
        /// ArcCW is a string, not a Boolean, so whatever token the XML carries is kept as written
        /// and callers decide how to read it.
        /// </summary>
        private string arcCW;

        [XmlElement()]
        public string ArcCW
        {
            get { return arcCW; }
            set { arcCW = value; }
        }
        private string dOWNFEED;

        [XmlElement()]
        public string DownFeed
        {
            get { return dOWNFEED; }
            set { dOWNFEED = value; }
        }
        private string fEEDRATE;

        [XmlElement()]
        public string FeedRate
        {
            get { return fEEDRATE; }
            set { fEEDRATE = value; }
        }
        private string sPINDLESPEED;

        [XmlElement()]
        public string SpindleSpeed
        {
            get { return sPINDLESPEED; }
            set { sPINDLESPEED = value; }
        }
        /// <summary>
        /// SpindleCW is text like ArcCW, and no default direction is assumed when it is null.
        /// </summary>
        private string sPINDLECW;

        [XmlElement()]
        public string SpindleCW
        {
            get { return sPINDLECW; }
            set { sPINDLECW = value; }
        }
        private string tOOLNO;

        [XmlElement()]
        public string ToolNo
        {
            get { return tOOLNO; }
            set { tOOLNO = value; }
        }
        private string tOOLDIA;

        [XmlElement()]
        public string ToolDia
        {
            get { return tOOLDIA; }
            set { tOOLDIA = value; }
        }
        private string mACHINEDIR;

        [XmlElement()]
        public string MachineDir
        {
            get { return mACHINEDIR; }
            set { mACHINEDIR = value; }
        }
        private string cOMPENSATIONNO;

        [XmlElement()]
        public string CompensationNo
        {
            get { return cOMPENSATIONNO; }
            set { cOMPENSATIONNO = value; }
        }
        private string cOMPENSATIONTYPE;

        [XmlElement()]
        public string CompensationType
        {
            get { return cOMPENSATIONTYPE; }
            set { cOMPENSATIONTYPE = value; }
        }       
    }
}
