/*
 * Three strings serialized as attributes named after their properties, with nothing converting or
 * relating them.
 */
using System.Xml.Serialization;

namespace CNCDataModel.Model
{
    /// <summary>
    /// 圆弧槽的点
    /// </summary>
    public class Point
    {
        private string value;
        [XmlAttributeAttribute("Value")]
        public string Value
        {
            // The field shares its name with the setter's implicit value parameter, so the setter
            // needs this.value; without it the assignment would set the parameter to itself and
            // the field would stay null.
            get { return this.value; }
            set { this.value = value; }
        }
        private string radius;
        [XmlAttributeAttribute()]
        public string Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        private string radius2;
        [XmlAttributeAttribute()]
        public string Radius2
        {
            get { return radius2; }
            set { radius2 = value; }
        }
    }
}
