/*
 * Names a set of drills: Name is an attribute, and each list item becomes a Drill element directly
 * inside, with no wrapper list element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
    public class FrameDrill
    {
        string name = null;

        /// <summary>
        /// Name
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }        
        /// <summary>
        /// Starts null, so code building one must assign a list before adding drills.
        /// </summary>
        List<Drill> drillList = null;
        /// <summary>
        /// DrillList
        /// </summary>
        [XmlElement("Drill")]
        public List<Drill> DrillList
        {
            get { return drillList; }
            set { drillList = value; }
        }
    }
}
