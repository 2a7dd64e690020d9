using System.Collections.Generic;
using ExcelTemplateDLL.Model;
using report.DataModel;

namespace report.Helper
{
    /// <summary>
    /// 报表数据值验证 (the same rules as order.exe's order.DAL.ValidateProduct)
    /// </summary>
    public class ValidateProduct
    {
        /// <summary>
        /// Returns one finding per report line that lacks its name, its colour or base material
        /// (accessory lines carry neither), or one of its three sizes as a number above 0. An empty
        /// colour or base name is not a finding: the product config clears it on purpose
        /// (IsColor/IsBase "0"); only a missing one is.
        /// </summary>
        public static List<ReportExceptionModel> GetValidateTextNew(List<ReportDataModel> lispro)
        {
            List<ReportExceptionModel> lst = new List<ReportExceptionModel>();
            foreach (ReportDataModel item in lispro)
            {
                bool bad = string.IsNullOrEmpty(item.Name);
                if (item.GoodsType != "成品配饰" && (item.ColorName == null || item.BaseName == null))
                {
                    bad = true;
                }
                if (!IsSize(item.Length) || !IsSize(item.Width) || !IsSize(item.Thick))
                {
                    bad = true;
                }
                if (bad)
                {
                    lst.Add(new ReportExceptionModel()
                    {
                        DataClass = item.DataClass,
                        NodeType = item.NodeType,
                        SubType = item.SubType,
                        Name = item.Name,
                        LinkCode = item.LinkCode,
                        ColorName = item.ColorName,
                        BaseName = item.BaseName,
                        Length = item.Length,
                        Width = item.Width,
                        Thick = item.Thick
                    });
                }
            }
            return lst;
        }

        private static bool IsSize(string value)
        {
            double d;
            return double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d) && d > 0;
        }
    }
}
