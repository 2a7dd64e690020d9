/*
 * Maps one XML settings element for XmlSerializer: the sheet name and rail flag are read as
 * attributes, and four settings sections as child elements.
 */
using System.Xml.Serialization;

namespace BomExcelDLL.DataModel.MLSetting
{
    public  class MLSet
    {
        [XmlAttribute]
        public string Sheet { get; set; }
        [XmlElement]
        public DefaultPath DefaultPath { get; set; }
        [XmlElement]
        public TotalArea TotalArea { get; set; }
        [XmlElement]
        public OutPutSheet OutPutSheet { get; set; }
        [XmlElement]
        public OutPut OutPut { get; set; }
        [XmlAttribute]
        public string IsRail
        {
            get { return _IsRail; }
            set { _IsRail = value; }
        }
        /// <summary>
        /// Starts as "0", so IsRail reads "0" when the XML omits the attribute.
        /// </summary>
        public string _IsRail = "0";
    }
}
