/*
 * Holds a named area section whose repeated Var child elements deserialize into the Vars list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using CNCDataModel;

namespace BomExcelDLL.DataModel.MLSetting
{
   public  class TotalArea
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlElement("Var")]
        public List<Var> Vars { get; set; }
    }
}
