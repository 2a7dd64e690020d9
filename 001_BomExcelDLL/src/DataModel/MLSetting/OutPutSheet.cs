/*
 * Holds a named sheet section; its repeated Var child elements are collected in order into Vars.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CNCDataModel;

namespace BomExcelDLL.DataModel.MLSetting
{
    public class OutPutSheet
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement("Var")]
        public List<Var> Vars { get; set; }
    }
}
