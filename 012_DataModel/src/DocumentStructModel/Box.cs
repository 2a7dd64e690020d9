/*
 * Cabinet box record built on PriceInfo, so the inherited pricing attributes sit on the same XML
 * element beside its own type, track class, box type, name and goods type. The link to its owning
 * SingleGroup is kept only in memory.
 */
using System.Xml.Serialization;
using System.Xml; 
namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 箱体
    /// </summary>
    public  class Box:PriceInfo
    {
        /// <summary>
        /// Name starts as an empty string, not null, so a Name attribute is written even when it is
        /// never set.
        /// </summary>
        private string name = "";
        /// <summary>
        /// Serialized under lowercase 'type' while Name uses 'Name'; XML attribute names are
        /// case-sensitive, so a document spelling it 'Type' leaves this null.
        /// </summary>
        private string type;
        ///<summary>
        /// 箱体类型标识 如 Base_Box |Extrude_Box
        /// </summary>
        [XmlAttribute("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private string trackClass;
        [XmlAttribute]
        public string TrackClass
        {
            get { return trackClass; }
            set { trackClass = value; }
        }


        private string boxType;
        /// <summary>
        /// 下柜
        /// </summary>
        [XmlAttribute("BoxType")]
        public string BoxType
        {
            get { return boxType; }
            set { boxType = value; }
        }
        ///<summary>
        /// 都作为 识别到的柜体名称 如 "5/5/5"
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string pGoodsType;
        /// <summary>
        /// MainTypeName
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        } 
        /// <summary>
        /// XmlIgnore keeps this back reference out of the XML; after deserialization it is null
        /// until assigned.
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
