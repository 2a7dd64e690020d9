/*
 * Maps one goods or parts line, a PriceInfo subtype, to a set of string XML attributes: id,
 * number, name, count, size, type name, picture and sales info, and width, height and length.
 * Count and the sizes are text, so this class does no arithmetic on them.
 */
using System.Xml.Serialization;
using DataModel;
namespace DataModel.DocumentStructModel
{
   public class GoodsData:PriceInfo
   {
       private string partsID;
       /// <summary>
       /// With no explicit name the attribute is `PartsID`, taken from the property name. `Length`
       /// further down works the same way.
       /// </summary>
       [XmlAttribute]
       public string PartsID
       {
           get { return partsID; }
           set { partsID = value; }
       }

       private string partsNumber;
       [XmlAttribute("PartsNumber")]
        public string PartsNumber
       {
           get { return partsNumber; }
           set { partsNumber = value; }
       }

       private string partsName;
       [XmlAttribute("PartsName")]
       public string PartsName
       {
           get { return partsName; }
           set { partsName = value; }
       }

       private string count;
       [XmlAttribute("Count")]
       public string Count
       {
           get { return count; }
           set { count = value; }
       }
       private string size;
       [XmlAttribute("Size")]
       public string Size
       {
           get { return size; }
           set { size = value; }
       }

       private string psTypeName;
       [XmlAttribute("PSTypeName")]
       public string PSTypeName
       {
           get { return psTypeName; }
           set { psTypeName = value; }
       }

       /// <summary>
       /// Three fields start as an empty string rather than null. XmlSerializer writes empty
       /// attributes for them but omits null ones, so these three always appear in the output even
       /// when never set.
       /// </summary>
       private string picturePath = "";
       [XmlAttribute("PicturePath")]
       public string PicturePath
       {
           get { return picturePath; }
           set { picturePath = value; }
       }

       private string salesName = "";
       [XmlAttribute("SalesName")]
       public string SalesName
       {
           get { return salesName; }
           set { salesName = value; }
       }
       private string pictureName = "";
       [XmlAttribute("PictureName")]
       public string PictureName
       {
           get { return pictureName; }
           set { pictureName = value; }
       }
       /// <summary>
       /// Width and height use lowercase attribute names, unlike the capitalised names above.
       /// </summary>
       private string width;
       [XmlAttribute("width")]
       public string Width
       {
           get { return width; }
           set { width = value; }
       }

       private string height;
       [XmlAttribute("height")]
       public string Height
       {
           get { return height; }
           set { height = value; }
       }


       private string length;
       [XmlAttribute]
       public string Length
       {
           get { return length; }
           set { length = value; }
       }

    }
}
