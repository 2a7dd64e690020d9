using System.IO;
using BomExcelDLL;
using BRIRIVIK.Helper;
using Cynenor_Common;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 订单导出时把 BOM（SceneBOM xml）交给物料单（BomExcelDLL）和异形板图纸（GenerateDXF）。
    /// 只用普通类型（不碰 WPF），可在没有 WPF 的环境中运行。
    /// </summary>
    public class BomExcelDLLHelper
    {
        /// <summary>物料单的设置文件（MLSet）；没有该文件时用默认设置</summary>
        public static string MLSetPath = Path.Combine(WebSetting.exePath, "Config", "MLSet.xml");

        /// <summary>
        /// BOM 转物料单 Excel：版式按客户名（AppSettingUser.ClientName）选，SELTETEC、CALROREX、EVLADEX 各用其版式，其他客户用默认版式
        /// </summary>
        public static void BomToExcel(string xmlPath, string excelPath)
        {
            switch ((AppSettingUser.ClientName ?? "").ToUpper())
            {
                case "SELTETEC":
                    BomExcel.ToBomExcelSeltetec(xmlPath, excelPath, MLSetPath);
                    break;
                case "CALROREX":
                    BomExcel.ToBomExcelCalrorex(xmlPath, excelPath, MLSetPath);
                    break;
                case "EVLADEX":
                    BomExcel.ToBomExcelEvlaDex(xmlPath, excelPath, MLSetPath);
                    break;
                default:
                    BomExcel.ToBomExcelCynenor(xmlPath, excelPath, MLSetPath);
                    break;
            }
        }

        /// <summary>
        /// BOM 中的异形板各出一张 DXF 到 dxfDir（以目录分隔符结尾）。返回 GenerateDXF 的结果："0" 成功，"1" 缺少外形数据，"2" 未生成，其他为错误信息
        /// </summary>
        public static string BomToDxf(string xmlPath, string dxfDir)
        {
            return GenerateDXF.Program.generateDXF(xmlPath, dxfDir);
        }
    }
}
