/*
 * Converts three size strings into a spec model ordered from largest to smallest, whatever order
 * the dimensions arrive in.
 */
using System.Collections.Generic;
using NPOI.SS.Util;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using DataModel;

namespace ExcelTemplateDLL
{
    public class Common
    {
        #region 大中小
        public static DataModel.DataModel.SpecDataModel orderSpecSize(string width,string height,string depth)
        {
            // Null or empty text counts as zero, while other non-numeric text makes
            // Convert.ToSingle throw.
            float siseW = System.Convert.ToSingle(width !=null && width != "" ? width : "0");
            float siseH = System.Convert.ToSingle(height != null && height != "" ? height : "0");
            float siseD = System.Convert.ToSingle(depth != null && depth != "" ? depth : "0");

            List<float> listSpec = new List<float>();
            listSpec.Add(siseW);
            listSpec.Add(siseH);
            listSpec.Add(siseD);
            listSpec.Sort();
            // After the ascending sort, index 2 holds the largest value, so inputs 3, 10 and 5
            // give a spec of 10, 5, 3.
            DataModel.DataModel.SpecDataModel spec = new DataModel.DataModel.SpecDataModel(listSpec[2], listSpec[1], listSpec[0]);

            return spec;
        }
        #endregion
    }
}
