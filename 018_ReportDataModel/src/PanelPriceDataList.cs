/*
 * Root of a board price document. XmlRoot names the top element PanelPriceDataList, and each
 * PanelPriceDataModel in the list appears directly under it as a repeated child element of that
 * name.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DataModel.PriceDataModel;

namespace DataModel
{
    /// <summary>
    /// 板材价格列表结构
    /// </summary>
    [XmlRootAttribute("PanelPriceDataList")]
    public class PanelPriceDataList
    {
        private List<PanelPriceDataModel> productPriceListInfo;
        /// <summary>
        /// 板材价格列表
        /// </summary>
        [XmlElement("PanelPriceDataModel")]
        public List<PanelPriceDataModel> ProductPriceListInfo
        {
            get { return productPriceListInfo; }
            set { productPriceListInfo = value; }
        }
    }
}
