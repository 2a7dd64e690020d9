/*
 * Wraps one GoodsData as a child element named GoodsData. When the value is null, no element is
 * written.
 */
using System.Xml.Serialization;
using CNCFileTranslate.DocumentDataModel;

namespace ModelX
{
    public class GoodsList
    {
        private GoodsData _GoodsData;
        [XmlElement]
        public GoodsData GoodsData { get { return _GoodsData; } set { _GoodsData = value; } }
    }
}
