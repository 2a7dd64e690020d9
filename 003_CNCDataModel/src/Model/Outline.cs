/*
 * Represents one panel outline as a sequence of Point child elements, kept in document order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    /// <summary>
    /// 板件轮廓 
    /// </summary>
    public class Outline
    {
        [XmlElement("Point")]
        public List<CNCDataModel.Model.Point> PointList { get; set; }
    }
}
