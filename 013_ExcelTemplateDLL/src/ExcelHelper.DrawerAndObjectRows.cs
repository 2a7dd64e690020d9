/*
 * Appends priced quotation rows to an NPOI sheet: one row for a group's face part, one for its box
 * part, and one row per object. Every row fills columns A to Q with the name, a material
 * description, three dimensions, the unit, the quantity, the area, the price, three coefficients,
 * an amount formula and a memo. The amount cell in column O is merged with P. The sheet name
 * "出厂报价表" switches the price column to FactoryPrice and the area columns to valueStyle4; any other
 * sheet uses the customer or seals price. Styles come from shared static members of the class.
 * Formulas address their own row through Sheet.LastRowNum, so each row must be the last one on its
 * sheet when it is filled.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Converter;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Spire.Xls;
using System;
using System.Windows.Forms;

namespace ExcelTemplateDLL
{
    /// <summary>
    /// Execl工具类
    /// </summary>
    public partial class ExcelHelper: IExcelHelper
    {
        #region 创建表数据

        #region 创建表数据--贴面表数据

        /// <summary>
        /// 贴面数据
        /// </summary>
        /// <param name="sheet">HighPriceSheet</param>
        public static void createDrawFaceTableData(ISheet sheet, SingleGroup ofsData)
        {
#region 贴面和包边数据明细

            // With no Face object the method returns without adding a row.
            if (ofsData.Face != null)
            {
                // Appends directly after the current last row. The formulas below rely on this row
                // being the last one.
                IRow rowtmfm = sheet.CreateRow(sheet.LastRowNum+1);
                rowtmfm.HeightInPoints = 23;
                // Column A gets an empty, unstyled cell.
                ICell celltmfm0 = rowtmfm.CreateCell(0);
                ICell celltmfm1 = rowtmfm.CreateCell(1);
                celltmfm1.SetCellValue(ofsData.Face.Name);
                celltmfm1.CellStyle = style;
                ICell celltmfm2 = rowtmfm.CreateCell(2);
                celltmfm2.CellStyle = style;
                // When base and colour names are both non-empty, the cell shows "Base(Color)".
                if ((ofsData.Face.BaseName != null) && (ofsData.Face.ColorName != null) && (ofsData.Face.BaseName != "") && (ofsData.Face.ColorName != ""))
                {
                    
                    celltmfm2.SetCellValue(ofsData.Face.BaseName + "(" + ofsData.Face.ColorName + ")");
                }
                else if (((ofsData.Face.BaseName != null) && (ofsData.Face.BaseName != "") && (ofsData.Face.BaseName != "0")) || (ofsData.Face.ColorName != null) && (ofsData.ColorName != "") && (ofsData.ColorName != "0"))
                {
                    // Only one name is usable here. BaseName wins unless it is null, empty or "0";
                    // otherwise ColorName is used. When the else-if test fails, the styled cell
                    // stays blank.
                    string s = (ofsData.Face.BaseName != null) && (ofsData.Face.BaseName != "") && (ofsData.Face.BaseName != "0") ? ofsData.Face.BaseName : (ofsData.Face.ColorName != "") && (ofsData.Face.ColorName != "0") ? ofsData.Face.ColorName : "";
                    celltmfm2.SetCellValue(s);
                }
                // The three face dimensions are passed through Common.orderSpecSize, and columns
                // D, E and F show the Width, Height and Depth it returns, not the raw fields.
                SpecDataModel spdm = Common.orderSpecSize(ofsData.Face.Width,ofsData.Face.Height,ofsData.Face.Depth);
                ICell celltmfm3 = rowtmfm.CreateCell(3);//宽度
                celltmfm3.CellStyle = specStyle;
                ICell celltmfm4 = rowtmfm.CreateCell(4);//高度
                celltmfm4.CellStyle = specStyle;
                ICell celltmfm5 = rowtmfm.CreateCell(5);//厚度
                celltmfm5.CellStyle = specStyle;
                //优化规格尺寸
                    celltmfm3.SetCellValue(DealWidthFloat(spdm.Width));
                    celltmfm4.SetCellValue(DealWidthFloat(spdm.Height));
                    celltmfm5.SetCellValue(DealWidthFloat(spdm.Depth));
                ICell celltmfm6 = rowtmfm.CreateCell(6);
                celltmfm6.CellStyle = style;
                // On the factory sheet the face unit is printed unchanged. Other sheets normalise
                // it: an area unit becomes "平方米", "米" stays, and anything else is copied.
                if (rowtmfm.Sheet.SheetName == "出厂报价表")
                {
                    celltmfm6.SetCellValue(ofsData.Face.UnitName);
                }
                else
                {
                    // This area test reads the group's UnitName, while the other branches read the
                    // face's UnitName.
                    if ((ofsData.UnitName != null) && (ofsData.UnitName.Contains("平方")))
                    {
                        celltmfm6.SetCellValue("平方米");
                    }
                    else if (ofsData.Face.UnitName == "米")
                    {
                        celltmfm6.SetCellValue("米");
                    }
                    else
                    {
                        celltmfm6.SetCellValue(ofsData.Face.UnitName);
                    }
                }
                // The row was just appended, so LastRowNum is this row's zero-based index. It is
                // used for the O:P merge.
                int rowindex = rowtmfm.Sheet.LastRowNum;
                ICell celltmfm7 = rowtmfm.CreateCell(7);
                celltmfm7.CellStyle = style;
                // The quantity in column H is the group's Number, not a count stored on the face.
                var rownum = ofsData.Number;
                celltmfm7.SetCellValue(rownum);
                ICell celltmfm8 = rowtmfm.CreateCell(8);//TotalAmount
                ICell celltmfm9 = rowtmfm.CreateCell(9);
                if (rowtmfm.Sheet.SheetName == "出厂报价表")
                {
                    celltmfm8.CellStyle = valueStyle4;//出厂报价表，按厘米的，都按厘米的;排料单按之前的计算公式
                    celltmfm9.CellStyle = valueStyle4;//出厂报价表，按厘米的，都按厘米的;排料单按之前的计算公式
                }
                else
                {
                    celltmfm8.CellStyle = valueStyle;
                    celltmfm9.CellStyle = valueStyle;
                }
                // TotalAmounts is the area of one piece. It is converted once and reused by the
                // area columns and the zero check before the amount formula.
                float tAmount = Convert.ToSingle(ofsData.Face.TotalAmounts);
                // Because && binds tighter than ||, this is true when the unit contains "平方" or
                // when CountMode is "按面积计算".
                if ((ofsData.Face.UnitName != null) && (ofsData.Face.UnitName.Contains("平方")) || (ofsData.Face.CountMode == "按面积计算"))//面积 
                {
                    celltmfm8.CellFormula = "ROUND(" + tAmount.ToString() + ",4)";
                    celltmfm9.CellFormula = "ROUND(" + (tAmount * rownum).ToString() +",4)";
                }
                else
                {
                    celltmfm8.SetCellValue("");
                    celltmfm9.SetCellValue("");
                }
                // Column K is the unit price used by every amount formula below.
                ICell celltmfm10 = rowtmfm.CreateCell(10);//FactoryPrice
                if (rowtmfm.Sheet.SheetName == "出厂报价表")
                {
                    celltmfm10.CellStyle = priceStyle;
                    celltmfm10.SetCellValue(ofsData.Face.FactoryPrice);
                }
                else
                {
                    celltmfm10.CellStyle = priceStyle2;
                    // A CustomerPrice of -1 means no customer price is set, so SealsPrice is shown
                    // instead.
                    if (ofsData.Face.CustomerPrice == -1)
                    {
                        celltmfm10.SetCellValue(ofsData.Face.SealsPrice);
                    }
                    else
                    {
                        celltmfm10.SetCellValue(ofsData.Face.CustomerPrice);
                    }
                }
                ICell celltmfm11 = rowtmfm.CreateCell(11);//FactoryCoef
                celltmfm11.CellStyle = valueStyle;
                // Columns L, M and N are the multiplying factors in the amount formula. L is the
                // number 1, while M and N hold the text "1.0".
                celltmfm11.SetCellValue(1);
                ICell celltmfm12 = rowtmfm.CreateCell(12);//AddCoef1
                celltmfm12.CellStyle = priceStyle;
                celltmfm12.SetCellValue("1.0");
                ICell celltmfm13 = rowtmfm.CreateCell(13);//AddCoef1
                celltmfm13.CellStyle = priceStyle;
                celltmfm13.SetCellValue("1.0");
                // Columns O and P of this row become one merged cell. AddMergedRegionUnsafe adds
                // it without the overlap checks that AddMergedRegion performs.
                sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(rowindex, rowindex, 14, 15));
                ICell celltmfm14 = rowtmfm.CreateCell(14);//金额
                var currIndex = rowindex + 1;
                if (rowtmfm.Sheet.SheetName == "出厂报价表")
                {
                    celltmfm14.CellStyle = priceStyle;
                }
                else
                {
                    celltmfm14.CellStyle = priceStyle2;
                }
                // The amount formula is chosen by pricing mode. LastRowNum + 1 turns the
                // zero-based index into Excel's one-based row number, so a row at index 9 uses
                // cells such as J10 and K10.
                if ((ofsData.Face.UnitName != null) && (ofsData.Face.UnitName.Contains("平方")) || (ofsData.Face.CountMode == "按面积计算"))
                {
                    if (tAmount == 0)
                    {
                        // An area row whose area is 0 gets the fixed number 999999 instead of a
                        // formula.
                        celltmfm14.SetCellValue(999999);
                    }
                    else
                    {
                        // Area pricing multiplies the total area J (which already includes the
                        // quantity) by K, L, M and N, then adds the face's ProcessFee once as a
                        // constant.
                        celltmfm14.CellFormula = "J" + (rowtmfm.Sheet.LastRowNum +1) + "*K" + (rowtmfm.Sheet.LastRowNum + 1) + "*L" + (rowtmfm.Sheet.LastRowNum + 1) + "*M" + (rowtmfm.Sheet.LastRowNum + 1)+ "*N" + (rowtmfm.Sheet.LastRowNum + 1)  + "+" + ofsData.Face.ProcessFee;
                    }
                }
                else if (ofsData.Face.CountMode == "按周长计算")
                {
                    // Perimeter pricing takes (D+E)*2/1000 per piece. For example, D=600 and E=400
                    // give 2.0, which is then multiplied by H, K, L and M (not N) before the fee
                    // is added.
                    celltmfm14.CellFormula = "(D" + (rowtmfm.Sheet.LastRowNum + 1) + "+E" + (rowtmfm.Sheet.LastRowNum + 1) + ")*2/1000.0*H" + (rowtmfm.Sheet.LastRowNum + 1) + "*K" + (rowtmfm.Sheet.LastRowNum + 1) + "*L" + (rowtmfm.Sheet.LastRowNum + 1) + "*M" + (rowtmfm.Sheet.LastRowNum + 1) + "+" + ofsData.Face.ProcessFee;
                }
                else if ((ofsData.Face.UnitName == "米") || (ofsData.Face.CountMode == "按长度计算"))//长度
                {
                    // Length pricing puts the face's TotalAmounts text into the formula as a
                    // literal factor in front of H*K*L*M*N.
                    celltmfm14.CellFormula = ofsData.Face.TotalAmounts + "*H" + (rowtmfm.Sheet.LastRowNum + 1) + "*K" + (rowtmfm.Sheet.LastRowNum + 1) + "*L" + (rowtmfm.Sheet.LastRowNum + 1) + "*M" + (rowtmfm.Sheet.LastRowNum + 1) + "*N" + (rowtmfm.Sheet.LastRowNum + 1) + "+" + ofsData.Face.ProcessFee;
                }
                else
                {
                    // Every other mode prices per piece: H*K*L*M*N plus the fee.
                    celltmfm14.CellFormula = "H" + (rowtmfm.Sheet.LastRowNum + 1) + "*K" + (rowtmfm.Sheet.LastRowNum + 1) + "*L" + (rowtmfm.Sheet.LastRowNum + 1) + "*M" + (rowtmfm.Sheet.LastRowNum + 1) + "*N" + (rowtmfm.Sheet.LastRowNum + 1) + "+" + ofsData.Face.ProcessFee;
                }
                // Column P gets a style but no value; the O:P merge covers it.
                ICell celltmfm15 = rowtmfm.CreateCell(15);//单位
                celltmfm15.CellStyle = priceStyle;
                ICell celltmfm16 = rowtmfm.CreateCell(16);//备注
                celltmfm16.SetCellValue(ofsData.Face.PriceMemo);
                // The memo cell is forced to string type after its value is set.
                celltmfm16.SetCellType(CellType.String);
                celltmfm16.CellStyle = style;
            }
#endregion
        }
#endregion

        #region 创建表数据--包边表数据
        /// <summary>
        /// 包边数据
        /// </summary>
        /// <param name="sheet"></param>
        public static void createDrawBoxTableData(ISheet sheet, SingleGroup ofsData)
        {
            // With no Box object no row is added.
            if (ofsData.Box != null)
            {
                IRow rowtmbb = sheet.CreateRow(sheet.LastRowNum+1);
                rowtmbb.HeightInPoints = 23;
                ICell celltmbb0 = rowtmbb.CreateCell(0);
                ICell celltmbb1 = rowtmbb.CreateCell(1);
                celltmbb1.SetCellValue(ofsData.Box.Name);
                celltmbb1.CellStyle = style;
                ICell celltmbb2 = rowtmbb.CreateCell(2);
                celltmbb2.CellStyle = style;
                // Unlike the face row, neither branch here treats "0" as missing. A non-empty
                // BaseName still wins over ColorName.
                if ((ofsData.Box.BaseName != null) && (ofsData.Box.ColorName != null) && (ofsData.Box.BaseName != "") && (ofsData.Box.ColorName != ""))
                {
                    celltmbb2.SetCellValue(ofsData.Box.BaseName + "(" + ofsData.Box.ColorName + ")");
                }
                else if (((ofsData.Box.BaseName != null) && (ofsData.Box.BaseName != "")) || (ofsData.Box.ColorName != null) && (ofsData.Box.ColorName != ""))
                {
                    string s = (ofsData.Box.BaseName != null) && (ofsData.Box.BaseName != "") ? ofsData.Box.BaseName : (ofsData.Box.ColorName != null) && (ofsData.Box.ColorName != "") ? ofsData.Box.ColorName : "";
                    celltmbb2.SetCellValue(s);
                }

                // The box dimensions go into D, E and F in the order Width, Height, Depth, without
                // going through orderSpecSize.
                ICell celltmbb3 = rowtmbb.CreateCell(3);//宽度
                celltmbb3.CellStyle = specStyle;
                celltmbb3.SetCellValue(DealWidthFloat(ofsData.Box.Width));
                ICell celltmbb4 = rowtmbb.CreateCell(4);//厚度
                celltmbb4.CellStyle = specStyle;
                celltmbb4.SetCellValue(DealWidthFloat(ofsData.Box.Height));
                ICell celltmbb5 = rowtmbb.CreateCell(5);//长度
                celltmbb5.CellStyle = specStyle;
                celltmbb5.SetCellValue(DealWidthFloat(ofsData.Box.Depth));
                ICell celltmbb6 = rowtmbb.CreateCell(6);//单位
                celltmbb6.CellStyle = style;
                // The unit handling matches the face row, except that the area test reads
                // Box.UnitName.
                if (rowtmbb.Sheet.SheetName == "出厂报价表")
                {
                    celltmbb6.SetCellValue(ofsData.Box.UnitName);
                }
                else
                {
                    if ((ofsData.Box.UnitName != null) && (ofsData.Box.UnitName.Contains("平方")))
                    {
                        celltmbb6.SetCellValue("平方米");
                    }
                    else if (ofsData.Box.UnitName== "米")
                    {
                        celltmbb6.SetCellValue("米");
                    }
                    else
                    {
                        celltmbb6.SetCellValue(ofsData.Box.UnitName);
                    }
                }
                // This is the zero-based index of the just-appended row, used for the merge below.
                int rowindex = rowtmbb.Sheet.LastRowNum;
                ICell celltmbb7 = rowtmbb.CreateCell(7);//数量
                celltmbb7.CellStyle = style;
                celltmbb7.SetCellValue(ofsData.Number);
                ICell celltmbb8 = rowtmbb.CreateCell(8);//面积
                ICell celltmbb9 = rowtmbb.CreateCell(9);//Total金额
                if (rowtmbb.Sheet.SheetName == "出厂报价表")
                {
                    celltmbb8.CellStyle = valueStyle4;
                    celltmbb9.CellStyle = valueStyle4;
                }
                else
                {
                    celltmbb8.CellStyle = valueStyle;
                    celltmbb9.CellStyle = valueStyle;
                }
                // Only a Box unit containing "平方" fills the area columns; CountMode is not checked
                // here. The area comes from the group's TotalAmounts and is multiplied by the
                // group's Number.
                if ((ofsData.Box.UnitName != null) && (ofsData.Box.UnitName.Contains("平方")))//面积
                {
                    float tAmount = Convert.ToSingle(ofsData.TotalAmounts);
                    celltmbb8.CellFormula = "ROUND(" + tAmount.ToString() + ",4)";
                    celltmbb9.CellFormula = "ROUND(" + (tAmount * ofsData.Number).ToString() + ",4)";

                }
                else
                {
                    celltmbb8.SetCellValue("");
                    celltmbb9.SetCellValue("");
                }
                ICell celltmbb10 = rowtmbb.CreateCell(10);//FactoryPrice<数据导入>
                if (rowtmbb.Sheet.SheetName == "出厂报价表")
                {                    
                    celltmbb10.CellStyle = priceStyle;
                    celltmbb10.SetCellValue(ofsData.Box.FactoryPrice);
                }
                else
                {
                    celltmbb10.CellStyle = priceStyle2;
                    // A CustomerPrice of -1 falls back to SealsPrice, as for the face.
                    if (ofsData.Box.CustomerPrice == -1)
                    {
                        celltmbb10.SetCellValue(ofsData.Box.SealsPrice);
                    }
                    else
                    {
                        celltmbb10.SetCellValue(ofsData.Box.CustomerPrice);
                    }
                }
                ICell celltmbb11 = rowtmbb.CreateCell(11);//FactoryCoef
                celltmbb11.CellStyle = valueStyle;
                celltmbb11.SetCellValue(1);
                ICell celltmbb12 = rowtmbb.CreateCell(12);//AddCoef1
                celltmbb12.CellStyle = priceStyle;
                celltmbb12.SetCellValue("1.0");
                ICell celltmbb13 = rowtmbb.CreateCell(13);//AddCoef2
                celltmbb13.CellStyle = priceStyle;
                celltmbb13.SetCellValue("1.0");
                // Merges O and P on this row for the amount.
                sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(rowindex, rowindex, 14, 15));
                ICell celltmbb14 = rowtmbb.CreateCell(14);//金额
                var currIndex = rowindex + 1;
                if (rowtmbb.Sheet.SheetName == "出厂报价表")
                {
                    celltmbb14.CellStyle = priceStyle;
                }
                else
                {
                    celltmbb14.CellStyle = priceStyle2;
                }
                // Both CountMode branches build the same formula, H*K*L*M*N plus the group's
                // ProcessFee. The box amount never reads the area columns.
                if (ofsData.Box.CountMode == "按长度计算")
                {
                    celltmbb14.CellFormula = "H" + (rowtmbb.Sheet.LastRowNum +1) + "*K" + (rowtmbb.Sheet.LastRowNum + 1) + "*L" + (rowtmbb.Sheet.LastRowNum + 1) + "*M" + (rowtmbb.Sheet.LastRowNum + 1)+ "*N" + (rowtmbb.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                else
                {
                    celltmbb14.CellFormula = "H" + (rowtmbb.Sheet.LastRowNum +1) + "*K" + (rowtmbb.Sheet.LastRowNum + 1) + "*L" + (rowtmbb.Sheet.LastRowNum + 1) + "*M" + (rowtmbb.Sheet.LastRowNum + 1) + "*N" + (rowtmbb.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                ICell celltmbb15 = rowtmbb.CreateCell(15);//单位
                celltmbb15.CellStyle = priceStyle;
                // Column Q gets the box memo as a string.
                ICell celltmbb16 = rowtmbb.CreateCell(16);//备注
                celltmbb16.SetCellValue(ofsData.Box.PriceMemo);
                celltmbb16.SetCellType(CellType.String);
                celltmbb16.CellStyle = style;
            }
        }
#endregion

        /// <summary>
        /// 创建行数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        /// <param name="count">数量</param>
        public static void createTableData(IRow row, OObject ofsData, int count=1)
        {
            // The caller creates the row. Because the formulas use row.Sheet.LastRowNum, the row
            // must be the sheet's last row when this runs. The count parameter multiplies the
            // object's Number, with a default of 1.
            try
            {
                if (ofsData.PGoodsType == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    // The height is 23 points whichever branch runs.
                    row.HeightInPoints = 23;
                }
                else
                {
                    row.HeightInPoints = 23;
                }
                ICell cell0 = row.CreateCell(0);

                ICell cell1 = row.CreateCell(1);
                // Profiles, and lines whose section is set and is not "矩形截面", are named by their
                // section Sect rather than Name.
                if (ofsData.ObjType == "型材" || (ofsData.ObjType == "线条" && ofsData.Sect !="矩形截面" && ofsData.Sect != null && ofsData.Sect != ""))
                {
                    cell1.SetCellValue(ofsData.Sect);
                }
                else{
                    cell1.SetCellValue(ofsData.Name);
                }
                cell1.CellStyle = style;
                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style;

                
                // The material column is decided in order. Names containing glass, louvre,
                // fretwork or grain keywords show only ColorName. Profiles and section lines
                // outside "柜体" do the same. Functional hardware shows a colour only for Oclass
                // "hbar". Everything else goes through the Type and base/colour rules below.
                if ((ofsData.Name.Contains("玻璃") || ofsData.Name.Contains("百叶") || ofsData.Name.Contains("通花")) || (ofsData.Name.Contains("皮纹")))
                {
                    cell2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "型材" && ofsData.PGoodsType != "柜体")
                {
                    cell2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "线条" && ofsData.Sect != null && ofsData.Sect != "" && ofsData.PGoodsType != "柜体")
                {
                    cell2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "功能五金")
                {
                    if (ofsData.Oclass == "hbar")
                    {
                        cell2.SetCellValue((ofsData.Material.ColorName != null) && (ofsData.Material.ColorName != "") ? ofsData.Material.ColorName : "");
                    }
                    else
                    {
                        cell2.SetCellValue("");
                    }
                }
                else
                {
                    if ((ofsData.Type == "皮纹") || (ofsData.Type == "通花") || (ofsData.Type == "玻璃"))
                    {
                        cell2.SetCellValue(ofsData.Material.ColorName);
                    }
                    else
                    {
                        // Null, empty and "0" all count as missing. For example, BaseName "X" with
                        // ColorName "0" shows "X", and both present gives "X(Y)".
                        string basename = "";
                        string colorname = "";
                        if ((ofsData.Material.BaseName != null) && (ofsData.Material.BaseName != "") && (ofsData.Material.BaseName != "0"))
                        {
                            basename = ofsData.Material.BaseName;
                        }
                        if ((ofsData.Material.ColorName != null) && (ofsData.Material.ColorName != "") && (ofsData.Material.ColorName != "0"))
                        {
                            colorname = ofsData.Material.ColorName;
                        }
                        if (basename == "" && colorname == "")
                        {
                            cell2.SetCellValue("");
                        }
                        else if (basename != "" && colorname == "")
                        {
                            cell2.SetCellValue(basename);
                        }
                        else if (basename == ""  && colorname != "")
                        {
                            cell2.SetCellValue(colorname);
                        }
                        else
                        {
                            cell2.SetCellValue(ofsData.Material.BaseName + "(" + ofsData.Material.ColorName + ")");
                        }
                    }
                }
                ICell cell3 = row.CreateCell(3);//宽度
                cell3.CellStyle = specStyle;
                // Loft items and section lines take the width straight from VarList[0], so VarList
                // must have at least one entry or an exception reaches the caller.
                if (ofsData.Oclass == "loftframe" || ofsData.Oclass == "loft" || ( ofsData.ObjType == "线条" && ofsData.Sect != null && ofsData.Sect != ""))
                {
                    string width = DealWidthFloat(ofsData.VarList[0].Value);
                    cell3.SetCellValue(width);
                }
                //气撑名称包含"气撑"的不显示规格尺寸
                else if(!ofsData.Name.Contains("气撑") && ofsData.VarList.Count > 0)
                {
                    string width = DealWidthFloat(ofsData.VarList[0].Value);
                    cell3.SetCellValue(width);
                }

                ICell cell4 = row.CreateCell(4);//厚度
                cell4.CellStyle = specStyle;
                ICell cell5 = row.CreateCell(5);//长度
                cell5.CellStyle = specStyle;
                // Columns E and F are filled only when there are at least three variables and the
                // name does not contain "气撑".
                if (!ofsData.Name.Contains("气撑") && ofsData.VarList.Count > 2)
                {
                    cell4.SetCellValue(DealWidthFloat(ofsData.VarList[1].Value));
                    cell5.SetCellValue(DealWidthFloat(ofsData.VarList[2].Value));
                }
                //优化规格尺寸
                if (ofsData.VarList.Count > 2)
                {
                    SpecDataModel spdm = Common.orderSpecSize(ofsData.VarList[0].Value, ofsData.VarList[1].Value, ofsData.VarList[2].Value);
                        cell3.SetCellValue(float.Parse(DealWidthFloat(spdm.Width)) ==0 ? "" : DealWidthFloat(spdm.Width).ToString());
                        cell4.SetCellValue(float.Parse(DealWidthFloat(spdm.Height)) == 0 ? "" : DealWidthFloat(spdm.Height).ToString());
                        cell5.SetCellValue(float.Parse(DealWidthFloat(spdm.Depth)) == 0 ? "" : DealWidthFloat(spdm.Depth).ToString());
                }
                ICell cell6 = row.CreateCell(6);//单位
                cell6.CellStyle = style;
                // Both sheet branches map units the same way: area, then length, then "立方",
                // otherwise the raw UnitName.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if ((ofsData.UnitName != null) && (ofsData.UnitName.Contains("平方")) || (ofsData.CountMode == "按面积计算"))
                    {
                        cell6.SetCellValue("平方米");
                    }
                    else if ((ofsData.UnitName == "米") || (ofsData.CountMode == "按长度计算"))
                    {
                        cell6.SetCellValue("米");
                    }
                    else if ((ofsData.UnitName == "立方") || (ofsData.CountMode == "按立方计算"))
                    {
                        cell6.SetCellValue("立方");
                    }
                    else
                    {
                        cell6.SetCellValue(ofsData.UnitName);
                    }
                }
                else
                {
                    if ((ofsData.UnitName != null) && (ofsData.UnitName.Contains("平方")) || (ofsData.CountMode == "按面积计算"))
                    {
                        cell6.SetCellValue("平方米");
                    }
                    else if ((ofsData.UnitName == "米") || (ofsData.CountMode == "按长度计算"))
                    {
                        cell6.SetCellValue("米");
                    }
                    else if ((ofsData.UnitName == "立方") || (ofsData.CountMode == "按立方计算"))
                    {
                        cell6.SetCellValue("立方");
                    }
                    else
                    {
                        cell6.SetCellValue(ofsData.UnitName);
                    }
                }
                // This index is correct only because the row is the last one on the sheet. It
                // positions the O:P merge.
                int rowindex = row.Sheet.LastRowNum;
                ICell cell7 = row.CreateCell(7);//数量
                cell7.CellStyle = style;
                int rownum = 0;
                //处理气压杆的数量
                if (ofsData.Count != null && ofsData.Count != "" ) 
                {
                    double double_rownum = Math.Floor(Convert.ToSingle(ofsData.Count));
                    rownum = ofsData.Number * count * Convert.ToInt32(double_rownum);
                }
                else
                {
                    rownum = ofsData.Number * count;
                }
                cell7.SetCellValue(rownum);
                ICell cell8 = row.CreateCell(8);//TotalAmount
                ICell cell9 = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell8.CellStyle = valueStyle4;//出厂报价表，按厘米的，都按厘米的;排料单按之前的计算公式
                    cell9.CellStyle = valueStyle4;//出厂报价表，按厘米的，都按厘米的;排料单按之前的计算公式
                }
                else
                {
                    cell8.CellStyle = valueStyle;
                    cell9.CellStyle = valueStyle;
                }
                // Convert.ToSingle returns 0 for a null TotalAmounts and throws FormatException
                // for an empty string. The exception passes to the catch below.
                float tAmount = Convert.ToSingle(ofsData.TotalAmounts);
                if ((ofsData.UnitName != null) && (ofsData.UnitName.Contains("平方")) || (ofsData.CountMode == "按面积计算"))
                {
                    if (tAmount != 0)
                    {
                        cell8.CellFormula = "ROUND(" + tAmount.ToString() + ",4)";
                        cell9.CellFormula = "H" + (row.Sheet.LastRowNum + 1) + "*I" + (row.Sheet.LastRowNum + 1);
                    }
                }
                else if ((ofsData.UnitName == "米") || (ofsData.CountMode == "按长度计算")) 
                {
                    cell8.SetCellValue("");
                    cell9.SetCellValue("");
                }
                else
                {
                    cell8.SetCellValue("");
                    cell9.SetCellValue("");
                }

                ICell cell10 = row.CreateCell(10); //FactoryPrice<数据导入>
                if (row.Sheet.SheetName == "出厂报价表")
                {                    
                    cell10.CellStyle = priceStyle;
                    cell10.SetCellValue(ofsData.FactoryPrice);
                    
                }
                else
                {
                    cell10.CellStyle = priceStyle2;
                    // A CustomerPrice of -1 falls back to SealsPrice.
                    if (ofsData.CustomerPrice == -1)
                    {
                        cell10.SetCellValue(ofsData.SealsPrice);
                    }
                    else
                    {
                        cell10.SetCellValue(ofsData.CustomerPrice);
                    }
                }
                ICell cell11 = row.CreateCell(11);//FactoryCoef<特殊标识，特殊板件因子>
                cell11.CellStyle = valueStyle;
                // When the object has a grandparent node, column L takes that node's Allotype for
                // "异形" types and its NonStandard value otherwise. Without a grandparent the factor
                // is 1.
                if (ofsData.ParentNode != null && ofsData.ParentNode.ParentNode != null)
                {
                    if (ofsData.ObjType != null && ofsData.ObjType.Contains("异形"))
                    {
                        cell11.SetCellValue(ofsData.ParentNode.ParentNode.Allotype);
                    }
                    else
                    {
                        cell11.SetCellValue(ofsData.ParentNode.ParentNode.NonStandard);
                    }
                }
                else
                {
                    cell11.SetCellValue(1);
                }
                // The column index is the value of fontsize. The amount formulas read this
                // coefficient from column M, which is index 12.
                ICell cell12 = row.CreateCell(fontsize);//AddCoef1
                cell12.CellStyle = priceStyle;
                cell12.SetCellValue("1.0");
                ICell cell13 = row.CreateCell(13);//AddCoef2
                cell13.CellStyle = priceStyle;
                cell13.SetCellValue("1.0");
                // Merges columns O and P of this row for the amount.
                row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(rowindex, rowindex, 14, 15));
                ICell cell14 = row.CreateCell(14);//金额
                var currIndex = rowindex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell14.CellStyle = priceStyle;
                }
                else
                {
                    cell14.CellStyle = priceStyle2;
                }

                // The process fee is per piece, so it is multiplied by the final quantity. For
                // example, a fee of 5 with quantity 6 adds the constant 30.
                float tProcessFee = ofsData.ProcessFee * rownum;
                if ((ofsData.UnitName != null) && (ofsData.UnitName.Contains("平方")) || (ofsData.CountMode == "按面积计算"))
                {
                    if (tAmount == 0)
                    {
                        // A zero area writes 999999 instead of a formula, as for the face row.
                        cell14.SetCellValue(999999);
                    }
                    else
                    {
                        // Area pricing uses the total area J, which is already H*I, times K, L, M
                        // and N.
                        cell14.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + tProcessFee;
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    // Perimeter pricing converts (D+E)*2 from millimetres to metres per piece and
                    // omits factor N.
                    cell14.CellFormula = "(D" + (row.Sheet.LastRowNum + 1) + "+E" + (row.Sheet.LastRowNum + 1) + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + tProcessFee;
                }
                else if ((ofsData.UnitName == "米") || (ofsData.CountMode == "按长度计算"))//长度(字典表按长度计算，没有对应分类编码，还是根据UnitName判断)
                {
                    // Only a null TotalAmounts reaches this test, since an empty one already
                    // failed at the conversion. The length is then taken from column D, so D=2400
                    // gives 2.4 per piece. Neither length formula includes N.
                    if(string.IsNullOrEmpty(ofsData.TotalAmounts))
                        cell14.CellFormula = "(D" + (row.Sheet.LastRowNum + 1) + "/1000.0)*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + tProcessFee;
                    else
                        cell14.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "+" + tProcessFee;
                }
                else
                {
                    // The default per-piece formula multiplies the quantity H by the price K and
                    // the factors L, M and N.
                    cell14.CellFormula = "H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + tProcessFee;
                }

                // Column P holds the text "元". It is a separate cell under the O:P merge.
                ICell cell15 = row.CreateCell(15);//单位
                cell15.SetCellValue("元");
                cell15.SetCellType(CellType.String);
                cell15.CellStyle = style;
                ICell cell16 = row.CreateCell(16);
                cell16.SetCellValue(ofsData.PriceMemo);
                cell16.SetCellType(CellType.String);
                cell16.CellStyle = style;
            }
            catch (Exception ex)
            {
                // Any failure, such as a short VarList or unparsable text, is passed on to the
                // caller.
                throw ex;
            }
        }
#endregion
    }
}
