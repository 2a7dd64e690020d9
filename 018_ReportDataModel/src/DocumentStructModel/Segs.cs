/*
 * Groups the edge-band segments of one board under a name. Name and Count are attributes, and each
 * Seg entry becomes a repeated Seg child element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 物件明细_组合商品_单体商品_板件_Segs
    /// </summary>
    public class Segs
    {
        private String name;
        /// <summary>
        /// Count is independent text that is not derived from the Seg list, so it holds whatever
        /// value was set or read.
        /// </summary>
        private String count;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("Name")]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 封边列表数
        /// </summary>
        [XmlAttribute("Count")]
        public String Count
        {
            get { return count; }
            set { count = value; }
        }

        private List<Seg> seg;
        /// <summary>
        /// 封边列表
        /// </summary>
        [XmlElement("Seg")]
        public List<Seg> Seg
        {
            get { return seg; }
            set { seg = value; }
        }
    }
}
