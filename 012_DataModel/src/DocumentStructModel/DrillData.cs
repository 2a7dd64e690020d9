/*
 * An XML-mapped group: a Name attribute plus a list of Drill items, each written as a repeated
 * `Drill` element directly under the group element, with no wrapper element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DataModel;
namespace DataModel.DocumentStructModel
{
   public class DrillData
    {
       #region 属性定义
       private string name;
        [XmlAttribute("Name")]
       public string Name
       {
           get { return name; }
           set { name = value; }
       }

       /// <summary>
       /// The list starts as null, so a new instance has no list until one is assigned or filled by
       /// deserialization.
       /// </summary>
       private List<Drill> drillList;
        [XmlElement("Drill")]
       public List<Drill> DrillList
       {
           get { return drillList; }
           set { drillList = value; }
       }
       #endregion
    }
}
