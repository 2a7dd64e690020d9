/*
 * An XML-mapped brand: a Name attribute plus PartsType items, each written as a repeated
 * `PartsType` element with no wrapper. The list stays null until it is assigned or deserialized.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace DataModel.DocumentStructModel
{
   public class PartsBrand
   {
       private string name;
       [XmlAttribute("Name")]
       public string Name
       {
           get { return name; }
           set { name = value; }
       }

       private List<PartsType> partsTypeList;
       [XmlElement("PartsType")]
       public List<PartsType> PartsTypeList
       {
           get { return partsTypeList; }
           set { partsTypeList = value; }
       }
   }
}
