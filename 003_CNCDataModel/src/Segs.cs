/*
 * Groups a contour's segments: Name and Count are attributes, and each Seg in SegList becomes a
 * repeated Seg child element with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    public class Segs
    {
        private string name;
          /// <summary>
        /// 外轮廓还是内轮廓，外轮廓通常是一个。
        /// </summary>
        [XmlAttributeAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Count is a separate string and is not derived from SegList, so it keeps whatever value
        /// the XML or the caller set, even if the list changes.
        /// </summary>
        private string count;
        /// <summary>
        /// 轮廓中段的个数
        /// </summary>
        [XmlAttributeAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        private List<Seg> segList;
        /// <summary>
        /// 用于保存轮廓中的每一线段的CNCDATA
        /// </summary>
        [XmlElement("Seg")]
        public List<Seg> SegList
        {
            get { return segList; }
            set { segList = value; }
        }
    }
}
