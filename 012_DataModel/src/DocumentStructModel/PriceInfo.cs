/*
 * Pricing fields shared through inheritance by Box, Link, OObject and Track. Its twelve values are
 * written as attributes on the derived object's own element: hand, hinge quantity, reopen, brush
 * and profile flags, remark, slide count, two slide prices, profile area, pendant quantity and
 * special type. The class is partial, so other declarations may add members.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    public partial class PriceInfo
    {
        private string hand;

        /// <summary>
        /// Quantities and prices are strings, not numbers: '2' and '2.0' are kept as different
        /// texts and written back exactly as read, so sums or comparisons need parsing first.
        /// </summary>
        private string hingeQty;

        /// <summary>
        /// The Is… flags are text as well, so no true/false format is enforced.
        /// </summary>
        private string isReOpen;

        private string isBrash;

        private string isProfile;

        private string reMark;

        private string slideCnt;

        private string slidePrice;

        private string slidePrice2;

        private string profileArea;

        private string pendantQty;

        private string specialType;
        [XmlAttribute]
        public string Hand
        {
            get { return hand; }
            set { hand = value; }
        }
        [XmlAttribute]
        public string HingeQty
        {
            get { return hingeQty; }
            set { hingeQty = value; }
        }
        [XmlAttribute]
        public string IsReOpen
        {
            get { return isReOpen; }
            set { isReOpen = value; }
        }
        [XmlAttribute]
        public string IsBrash
        {
            get { return isBrash; }
            set { isBrash = value; }
        }
        [XmlAttribute]
        public string IsProfile
        {
            get { return isProfile; }
            set { isProfile = value; }
        }
        [XmlAttribute]
        public string ReMark
        {
            get { return reMark; }
            set { reMark = value; }
        }
        [XmlAttribute]
        public string SlideCnt
        {
            get { return slideCnt; }
            set { slideCnt = value; }
        }
        [XmlAttribute]
        public string SlidePrice
        {
            get { return slidePrice; }
            set { slidePrice = value; }
        }
        [XmlAttribute]
        public string SlidePrice2
        {
            get { return slidePrice2; }
            set { slidePrice2 = value; }
        }
        [XmlAttribute]
        public string ProfileArea
        {
            get { return profileArea; }
            set { profileArea = value; }
        }
        [XmlAttribute]
        public string PendantQty
        {
            get { return pendantQty; }
            set { pendantQty = value; }
        }
        [XmlAttribute]
        public string SpecialType
        {
            get { return specialType; }
            set { specialType = value; }
        }
    }
}
