/*
 * Holds a face's width and height as unparsed strings, with a list of drill models for that face.
 * Nothing converts or checks the sizes.
 */
using System.Collections.Generic;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.DataModel
{
    /// <summary>
    /// 面信息模型
    /// </summary>
    public class FaceDataModel
    {
        private string _width;
        public string Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
            }
        }

        private string _height;
        public string Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// The list is null until a caller assigns one. Code that adds drills must create the list
        /// first or check for null.
        /// </summary>
        private List<DrillDataMode> _drillDataList;
        public List<DrillDataMode> DrillDataList
        {
            get
            {
                return _drillDataList;
            }
            set
            {
                _drillDataList = value;
            }
        }
    }
}
