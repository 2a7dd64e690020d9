/*
 * Root of a scene bill of materials as XmlSerializer sees it. Order, customer and manufacturer
 * details are string attributes of the root, while compose groups, the goods list and selected
 * parts follow as child elements. Without an XmlRoot attribute, the root element takes the class
 * name, SceneBOM.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// SceneBOM根元素
    /// </summary>
    public class SceneBOM
    {
        /// <summary>
        /// XML attribute names are case-sensitive: count and rooms are lowercase here while the
        /// others start with a capital, and input must match exactly or the value stays null.
        /// </summary>
        private string count;
        private string rooms;
        private string orderCode;
        private string userName;
        private string userTel;
        private string userAddr;
        private List<ComposeGroup> composeGroupList;
        private GoodsList goodList;
        private string manuFactName;
        private string manuFactId;
        private SelParts selParts;

        [XmlAttribute("count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        [XmlAttribute("rooms")]
        public string Rooms
        {
            get { return this.rooms; }
            set { this.rooms = value; }
        }
        [XmlAttribute("OrderCode")]
        public string OrderCode
        {
            get { return this.orderCode; }
            set { this.orderCode = value; }
        }
        [XmlAttribute("UserName")]
        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }
        [XmlAttribute("UserTel")]
        public string UserTel
        {
            get { return this.userTel; }
            set { this.userTel = value; }
        }
        [XmlAttribute("UserAddr")]
        public string UserAddr
        {
            get { return this.userAddr; }
            set { this.userAddr = value; }
        }

        [XmlAttribute]
        public string ManuFactName
        {
            get { return this.manuFactName; }
            set { this.manuFactName = value; }
        }
        [XmlAttribute]
        public string ManuFactId
        {
            get { return this.manuFactId; }
            set { this.manuFactId = value; }
        }

        /// <summary>
        /// Each ComposeGroup child maps directly to one list entry, in document order, with no
        /// surrounding container element.
        /// </summary>
        [XmlElement("ComposeGroup")]
        public List<ComposeGroup> ComposeGroupList
        {
            get { return this.composeGroupList; }
            set { this.composeGroupList = value; }
        }

        /// <summary>
        /// Unlike the compose groups, this is a single &lt;GoodsList&gt; element mapped onto one
        /// GoodsList object.
        /// </summary>
        [XmlElement("GoodsList")]
        public GoodsList GoodList
        {
            get { return this.goodList; }
            set { this.goodList = value; }
        }

        /// <summary>
        /// The element is named SelParts after the property.
        /// </summary>
        [XmlElement]
        public SelParts SelParts
        {
            get { return this.selParts; }
            set { this.selParts = value; }
        }


    }
}
