/*
 * Maps one sub-group, a MessageInfo subtype, to XML. It has string attributes for type, name,
 * memo, count, unit, node ID and link code. A list of Parts children is written as repeated
 * elements. An optional hardware object is written as an `Object` element. All attributes use
 * their property names as they stand, so renaming a property changes the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DataModel.DataModel;
namespace DataModel.DocumentStructModel
{
   public class SubGroup:MessageInfo
    {
       private string goodsType;
       [XmlAttribute]
       public string GoodsType
       {
           get { return goodsType; }
           set { goodsType = value; }
       }
       private string name;
       [XmlAttribute]
       public string Name
       {
           get { return name; }
           set { name = value; }
       }
       private string memo;
       [XmlAttribute]
       public string Memo
       {
           get { return memo; }
           set { memo = value; }
       }
       /// <summary>
       /// The property itself is lowercase, so the attribute is `count`. Its value is text and is
       /// not tied to the size of the Parts list.
       /// </summary>
       private string _count;
       [XmlAttribute]
       public string count
       {
           get { return _count; }
           set { _count = value; }
       }
       private string unitName;
       [XmlAttribute]
       public string UnitName
       {
           get { return unitName; }
           set { unitName = value; }
       }

       /// <summary>
       /// 节点ID
       /// </summary>
       private string nodeID;
       [XmlAttribute]
       public string NodeID
       {
           get { return nodeID; }
           set { nodeID = value; }
       }

       /// <summary>
       /// 配件相连编码串
       /// </summary>
       private string linkCode;
       [XmlAttribute]
       public string LinkCode
       {
           get { return linkCode; }
           set { linkCode = value; }
       }


       /// <summary>
       /// 配件子节点列表
       /// </summary>
       private List<Parts> parts;
       /// <summary>
       /// With no element name, each list item is written as a `Parts` element, named after the
       /// property, directly under the sub-group with no wrapper. The list is null until it is
       /// assigned or deserialized.
       /// </summary>
       [XmlElement]
       public List<Parts> Parts
       {
           get { return parts; }
           set { parts = value; }
       }

       /// <summary>
       /// 五金物件信息
       /// </summary>
       private OObject oObject;
       /// <summary>
       /// Serialized under the element name `Object`, not `OObject`. When the field is null, no
       /// element is written.
       /// </summary>
       [XmlElement(ElementName = "Object")]
       public OObject OObject
       {
           get { return oObject; }
           set { oObject = value; }
       }  
    }
}
