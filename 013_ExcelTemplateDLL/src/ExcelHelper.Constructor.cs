/*
 * Holds shared members of the ExcelHelper partial class: five colours tied to levels one to five,
 * an empty constructor, and two static helpers. One helper creates a sheet row either at a given
 * index or after the last row. The other turns a float into text without trailing fractional
 * zeros.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using SpireExcel = Spire.Xls;
using NPOI.HSSF.Util;
using DataModel;
namespace ExcelTemplateDLL
{
    /// <summary>
    /// excel帮助类
    /// </summary>
    public partial class ExcelHelper : IExcelHelper
    {
        #region 变量
        //1-5级科目背景色
        Color LevelOneColor = Color.FromArgb(0x8f, 0xb0, 0xe5);
        Color LevelTwoColor = Color.FromArgb(0xc9, 0xd9, 0xf3);
        Color LevelThreeColor = Color.FromArgb(0xe7, 0xee, 0xf8);
        Color LevelFourColor = Color.FromArgb(0xe8, 0xe6, 0xe7);
        Color LevelFiveColor = Color.FromArgb(250, 252, 213);
        #endregion

        /// <summary>
        /// Does nothing itself, because the level colours are set by their field initializers.
        /// </summary>
        public ExcelHelper()
        {
        }

        #region 

        /// <summary>
        /// 创建Row
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <param name="startIndex">开始行</param>
        /// <param name="i">1=在第几行创建，2=最后一行创建</param>
        /// <returns></returns>
        static IRow CreateRow(ISheet sheet, int startIndex, int i = 1)
        {
            IRow row = null;
            // Only i equal to 1 uses startIndex; any other value appends after the sheet's last
            // row.
            if (i == 1)
            {
                row = sheet.CreateRow(startIndex);
            }
            else
            {
                // For example, a LastRowNum of 4 creates row 5.
                row = sheet.CreateRow(sheet.LastRowNum + 1);
            }
            return row;
        }

        /// <summary>
        /// 浮点数转字符串，去掉小数末尾多余的0
        /// </summary>
        /// <param name="value">要处理的值</param>
        /// <returns></returns>
        public static string DealWidthFloat(float value)
        {
            string valueStr = value.ToString();
            if (valueStr == "")
                return "";
            float tem = 0;
            if (!float.TryParse(valueStr, out tem))
            {
                return "";
            }
            // Only plain decimal text containing '.' is trimmed; exponent forms such as "1E+10"
            // are returned unchanged.
            if (valueStr.Contains('.') && !valueStr.Contains('E') && !valueStr.Contains('e'))
            {
                string[] arry = new string[valueStr.Length];
                for (int i = 0; i < valueStr.Length; i++)
                {
                    arry[i] = valueStr[i].ToString();
                }
                // Scans backward, blanking zeros until it hits a non-zero character, which stops
                // the scan, or the point, which is also blanked before stopping. So "2.500"
                // becomes "2.5" and "3.0" becomes "3".
                for (int j = arry.Length - 1; j >= 0; j--)
                {
                    if (arry[j] != "0" && arry[j] != ".")
                    {
                        break;
                    }
                    else if (arry[j] == ".")
                    {
                        arry[j] = "";
                        break;
                    }
                    else
                    {
                        arry[j] = "";
                    }
                }
                // Joins the remaining characters, skipping the blanked ones.
                StringBuilder sb = new StringBuilder();
                foreach (var item in arry)
                {
                    sb.Append(item);
                }
                return sb.ToString();
            }
            return valueStr;
        }


        #endregion
    }
}
