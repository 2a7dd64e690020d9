/*
 * Models one board for XML exchange. Identity, size, material, grain, order, customer and edge
 * values are string attributes on the board element. Outlines, holes and slots are repeated child
 * elements, each kind collected into its own list. Each list uses a named XmlElement, so its items
 * sit directly under the board element with no wrapper, and the element name decides which list an
 * item fills.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    public class Plane
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Code { get; set; }
        /// <summary>
        /// 附加条码
        /// </summary>
        [XmlAttribute]
        public string Code1 { get; set; }
        [XmlAttribute]
        public string Material { get; set; }
        [XmlAttribute]
        public string Width { get; set; }
        /// <summary>
        /// The property name sets the XML attribute name, Hight, so renaming it would change the
        /// format that is read and written.
        /// </summary>
        [XmlAttribute]
        public string Hight { get; set; }
        [XmlAttribute]
        public string Thickness { get; set; }
        [XmlAttribute]
        public string Grain { get; set; }
        [XmlAttribute]
        public string PlaneSize { get; set; }
        [XmlAttribute]
        public string Production { get; set; }
        [XmlAttribute]
        public string Order { get; set; }
        [XmlAttribute]
        public string EdgeFBLR { get; set; }
        [XmlAttribute]
        public string EdgeInfo { get; set; }

        [XmlAttribute]
        public string PlaneNo { get; set; }
        [XmlAttribute]
        public string CustomerName { get; set; }
        [XmlElement("Outline")]
        public List<Outline> OutlineList { get; set; }
        [XmlElement("HoleV")]
        public List<CNCDataModel.Model.HoleV> HoleVList { get; set; }
        [XmlElement("HoleH")]
        public List<CNCDataModel.Model.HoleH> HoleHList { get; set; }
        [XmlElement("SlotL")]
        public List<CNCDataModel.Model.SlotL> SlotList { get; set; }
        [XmlElement("SlotA")]
        public List<CNCDataModel.Model.SlotA> SlotAList { get; set; }
        [XmlElement("SlotS")]
        public List<CNCDataModel.Model.SlotS> SlotSList { get; set; }
    }
}
