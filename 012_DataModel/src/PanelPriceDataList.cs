/*
 * Serves as the XML root `PanelPriceDataList`. Each PanelPriceDataModel item is written as a
 * repeated `PanelPriceDataModel` element directly under the root, with no wrapper. The list is
 * null until it is assigned or deserialized.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel
{
    [XmlRoot("PanelPriceDataList")]
    public class PanelPriceDataList
    {
        private List<PriceDataModel.PanelPriceDataModel> productPriceListInfo;
        [XmlElement("PanelPriceDataModel")]
        public List<PriceDataModel.PanelPriceDataModel> ProductPriceListInfo
        {
            get { return productPriceListInfo; }
            set { productPriceListInfo = value; }
        }
    }
}
