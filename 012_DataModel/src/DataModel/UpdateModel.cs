/*
 * Holds UpdateFileModel items, each written as its own UpdateFileModel element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DataModel
{
    public class UpdateModel
    {
        [XmlElement]
        public List<UpdateFileModel> UpdateFileModel { get; set; }
    }
}
