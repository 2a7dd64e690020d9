using System.Collections.Generic;
using System.Xml.Serialization;
using ModelX;

namespace CNCFileTranslate.DocumentDataModel
{
    /// <summary>
    /// One DrillData element of an Object: its name and the Drill elements under it.
    /// </summary>
    public class DrillData
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Drill")]
        public List<SpecialDrill> SpecialDrill { get; set; }
    }
}
