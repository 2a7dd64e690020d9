/*
 * Maps one face, a PriceInfo subtype, to an XML element. Type, name, the three w-dimensions,
 * material type and memo are all string attributes. ParentNode links back to the owning
 * SingleGroup in memory only.
 */
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
   public  class Face:PriceInfo
    {
       private string pGoodsType;
       [XmlAttribute("PGoodsType")]
       public string PGoodsType
       {
           get { return pGoodsType; }
           set { pGoodsType = value; }
       }

       private string name;
       [XmlAttribute("Name")]
       public string Name
       {
           get { return name; }
           set { name = value; }
       }
       /// <summary>
       /// The three w-dimensions are raw text under lowercase attribute names. Renaming the
       /// properties leaves the XML unchanged because the names are given explicitly.
       /// </summary>
       private string wdepth;
       [XmlAttribute("wdepth")]
       public string WDepth
       {
           get { return wdepth; }
           set { wdepth = value; }
       }
       private string wheight;
       [XmlAttribute("wheight")]
       public string WHeight
       {
           get { return wheight; }
           set { wheight = value; }
       }
       private string wwidth;
       [XmlAttribute("wwidth")]
       public string WWidth
       {
           get { return wwidth; }
           set { wwidth = value; }
       }

       private string matType;
       [XmlAttribute("MatType")]
       public string MatType
       {
           get { return matType; }
           set { matType = value; }
       }
       private string memo;
       /// <summary>
       /// No name is given, so the attribute takes the property name `Memo`. Renaming the property
       /// changes the XML.
       /// </summary>
       [XmlAttribute]
       public string Memo
       {
           get { return memo; }
           set { memo = value; }
       }

       /// <summary>
       /// Excluded from XML, so the back-reference is never written out and is not restored by
       /// deserialization. The owner has to set it again after loading.
       /// </summary>
       private SingleGroup parentNode;
       [XmlIgnore]
       public SingleGroup ParentNode
       {
           get { return parentNode; }
           set { parentNode = value; }
       }
    }
}
