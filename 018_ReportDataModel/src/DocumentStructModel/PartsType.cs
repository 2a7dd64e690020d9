/*
 * Describes one board type by three text attributes, Name, Brand and Code, each written as an XML
 * attribute under the same name. Nothing here validates them, and a null value leaves its
 * attribute out when XmlSerializer writes the object.
 */
using System.Xml.Serialization;
namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// 板件类型
    /// </summary>
    public class PartsType
    {
        string name;
        /// <summary>
        /// 名称
        /// </summary>
         [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string brand;
        /// <summary>
        /// 品牌
        /// </summary>
        [XmlAttribute("Brand")]
         public string Brand
         {
             get { return brand; }
             set { brand = value; }
         }

         string code;
        /// <summary>
        /// 物料码
        /// </summary>
          [XmlAttribute("Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
    }
}
