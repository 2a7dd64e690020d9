/*
 * One goods entry, serialized by XmlSerializer as six string attributes named after the
 * properties. Count, Size and Price are text, so any arithmetic must parse them first.
 */
using System.Xml.Serialization;

namespace CNCFileTranslate.DocumentDataModel
{
    public class GoodsData
    {
        [XmlAttribute]
        public string PartsNumber { set; get; }

        [XmlAttribute]
        public string PartsName { set; get; }

        [XmlAttribute]
        public string Count { set; get; }
        [XmlAttribute]
        public string Size { set; get; }

        [XmlAttribute]
        public string Price { set; get; }
        /// <summary>
        /// 板材类型
        /// </summary>
        [XmlAttribute]
        public string PSTypeName { set; get; }
    }
}
