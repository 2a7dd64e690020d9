/*
 * Describes walls for XML serialization: a WallList element holds repeated Wall child elements,
 * and each Wall keeps its name, size, thickness, angle, position and shape as attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Model
{
    /// <summary>
    /// 墙
    /// </summary>
    public class Wall
    {
        /// <summary>
        /// Every value is kept as a string, so width, angle or coordinates are not parsed or
        /// checked on read, and callers must convert them.
        /// </summary>
        [XmlAttribute]
        public String name { get; set; }
        [XmlAttribute]
        public String width { get; set; }
        [XmlAttribute]
        public String height { get; set; }
        [XmlAttribute]
        public String thick { get; set; }
        [XmlAttribute]
        public String angle { get; set; }
        [XmlAttribute]
        public String x { get; set; }
        [XmlAttribute]
        public String y { get; set; }
        [XmlAttribute]
        public String z { get; set; }
        [XmlAttribute]
        public String shape { get; set; }
    }

    public class WallList
    {
        /// <summary>
        /// With XmlElement and no wrapper element, each Wall is written as a direct child element
        /// of the WallList element.
        /// </summary>
        [XmlElement]
        public List<Wall> Wall { get; set; }
    }
}
