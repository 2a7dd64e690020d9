/*
 * Wraps GoodsData items, written as repeated GoodsData elements with no wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    public class GoodsList
    {
        [XmlElement("GoodsData")]
        public List<GoodsData> GoodList { get; set; }
    }
}
