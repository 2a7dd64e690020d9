/*
 * Holds a named XML section; each repeated Var child element deserializes into one entry of Vars.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CNCDataModel;

namespace BomExcelDLL.DataModel.MLSetting
{
    public  class OutPut
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement("Var")]
        public List<Var> Vars { get; set; }

    }
}
