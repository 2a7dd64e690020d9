/*
 * Holds three groups of float values, NSF, NSS and NSC, each with a factor, a constant and a
 * price, which XmlSerializer writes as attributes of one element. Each property only stores and
 * returns its backing field, so no price is computed from its factor and constant here, and
 * callers must set all three values of a group themselves.
 */
namespace DataModel.PriceDataModel
{
    using System.Xml;
    using System.Xml.Serialization;

    public class PanelPriceDataModel : PriceDataInfo
    {                
        /// <summary>
        /// Fields start at 0, and when XmlSerializer reads an element lacking one of these
        /// attributes, the matching field stays 0.
        /// </summary>
        private float nSFPriceFactor;
        private float nSFPriceConst;
        private float nSFPrice;
        private float nSSPriceFactor;
        private float nSSPriceConst;
        private float nSSPrice;
        private float nSCPriceFactor;
        private float nSCPriceConst;
        private float nSCPrice;

        /// <summary>
        /// The XML uses this string, not the property name, so changing it breaks reading of files
        /// written with the old name.
        /// </summary>
        [XmlAttribute("NSFPriceFactor")]
        public float NSFPriceFactor
        {
            get { return nSFPriceFactor; }
            set { nSFPriceFactor = value; }
        }

        [XmlAttribute("NSFPriceConst")]
        public float NSFPriceConst
        {
            get { return nSFPriceConst; }
            set { nSFPriceConst = value; }
        }

        [XmlAttribute("NSFPrice")]
        public float NSFPrice
        {
            get { return nSFPrice; }
            set { nSFPrice = value; }
        }

        [XmlAttribute("NSSPriceFactor")]
        public float NSSPriceFactor
        {
            get { return nSSPriceFactor; }
            set { nSSPriceFactor = value; }
        }
        [XmlAttribute("NSSPriceConst")]
        public float NSSPriceConst
        {
            get { return nSSPriceConst; }
            set { nSSPriceConst = value; }
        }

        [XmlAttribute("NSSPrice")]
        public float NSSPrice
        {
            get { return nSSPrice; }
            set { nSSPrice = value; }
        }

        [XmlAttribute("NSCPriceFactor")]
        public float NSCPriceFactor
        {
            get { return nSCPriceFactor; }
            set { nSCPriceFactor = value; }
        }

        [XmlAttribute("NSCPriceConst")]
        public float NSCPriceConst
        {
            get { return nSCPriceConst; }
            set { nSCPriceConst = value; }
        }

        [XmlAttribute("NSCPrice")]
        public float NSCPrice
        {
            get { return nSCPrice; }
            set { nSCPrice = value; }
        }
    }
}
