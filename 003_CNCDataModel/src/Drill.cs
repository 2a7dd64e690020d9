/*
 * Describes one drilling or slot operation on a panel face as strings that XmlSerializer maps
 * mostly to attributes of a single element. Values stay as text, so callers parse sizes and
 * coordinates, and no property checks or links to another. Two properties lack an attribute marker
 * and DealWidth is a Boolean, which changes how they appear in XML.
 */
using System;
using System.Xml.Serialization;

namespace CNCDataModel
{
    public class Drill
    {
        private string name;
         /// <summary>
        /// 打孔的NAME
        /// </summary>
        [XmlAttributeAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Diam is text, so values like 5 and 5.0 stay distinct strings, and any comparison must
        /// parse them first.
        /// </summary>
        private string diam;
        /// <summary>
        /// 孔大小，厚度大处理
        /// </summary>
        [XmlAttributeAttribute("Diam")]
        public string Diam
        {
            get { return diam; }
            set { diam = value; }
        }
        private string depth;
        /// <summary>
        /// 深度
        /// </summary>
        [XmlAttributeAttribute("Depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        private string face;
        /// <summary>
        /// 表或者里，相对于板件而言
        /// </summary>
        [XmlAttributeAttribute("Face")]
        public string Face
        {
            get { return face; }
            set { face = value; }
        }
        private string shapeType;
        /// <summary>
        /// 孔的类型，孔，槽，异形孔
        /// </summary>
        [XmlAttributeAttribute("ShapeType")]
        public string ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }
        private string faceSide;
        /// <summary>
        /// 开孔在窄窗还是宽边
        /// </summary>
        [XmlAttributeAttribute("FaceSide")]
        public string FaceSide
        {
            get { return faceSide; }
            set { faceSide = value; }
        }
        private string x;
        /// <summary>
        /// x坐标，相对于所在的表面左下角坐标系
        /// </summary>
        [XmlAttributeAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }
        private string y;
        /// <summary>
        /// y坐标，相对于所在的表面左下角坐标系
        /// </summary>
        [XmlAttributeAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        /// <summary>
        /// Z is kept exactly as assigned, and this class does not fill it from panel thickness or
        /// slot depth itself.
        /// </summary>
        private string z;
        /// <summary>
        /// Z坐标，比较规类的值，如板厚，槽深等 方式取值区分
        /// </summary>
        [XmlAttributeAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }
        private string xa;
        /// <summary>
        /// XA参考轴，共有两个参考轴
        /// </summary>
        [XmlAttributeAttribute("XA")]
        public string XA
        {
            get { return xa; }
            set { xa = value; }
        }
        private string ya;

        /// <summary>
        /// YA参考轴
        /// </summary>
        [XmlAttributeAttribute("YA")]
        public string YA
        {
            get { return ya; }
            set { ya = value; }
        }
        private string za;
        /// <summary>
        /// ZA
        /// </summary>
        [XmlAttributeAttribute("ZA")]
        public string ZA
        {
            get { return za; }
            set { za = value; }
        }
        /// <summary>
        /// AN has no XmlAttribute marker, so XmlSerializer writes it as a child element named AN
        /// instead of an attribute, and reads it back only from such an element.
        /// </summary>
        private string an;

        public string AN
        {
            get { return an; }
            set { an = value; }
        }
        /// <summary>
        /// AB is handled the same way as AN, as a child element and not an attribute.
        /// </summary>
        private string ab;

        public string AB
        {
            get { return ab; }
            set { ab = value; }
        }
        /// <summary>
        /// Length is stored on its own, and nothing here computes it from the other coordinates.
        /// </summary>
        private string length;
        /// <summary>
        /// 孔长度
        /// </summary>
        [XmlAttributeAttribute("Length")]
        public string Length
        {
            get { return length; }
            set { length = value; }
        }
        private string xe;

        /// <summary>
        /// XE
        /// </summary>
        [XmlAttributeAttribute("XE")]
        public string XE
        {
            get { return xe; }
            set { xe = value; }
        }
        private string ye;

        /// <summary>
        /// YE
        /// </summary>
        [XmlAttributeAttribute("YE")]
        public string YE
        {
            get { return ye; }
            set { ye = value; }
        }
        /// <summary>
        /// DealWidth is a Boolean with no attribute marker, so it defaults to false and is always
        /// written as a DealWidth child element holding true or false; an absent element leaves it
        /// false on reading.
        /// </summary>
        private Boolean dealWidth;
        /// <summary>
        /// 是否要根据上下刀宽度补偿
        /// </summary>
        public Boolean DealWidth
        {
            get { return dealWidth; }
            set { dealWidth = value; }
        }
       
        
    }
}
