/*
 * Fills one quotation row of an NPOI sheet for each product group. createTableData handles a
 * SingleGroup and createComposeTableData a ComposeGroup, and both write columns A to Q: name,
 * color, three sizes, unit, quantity, area, price, three factors, a total merged across O:P, and a
 * memo. Both branch on the sheet name, using the factory price and the style set for the sheet
 * named 出厂报价表 and the customer price everywhere else. They read class-level style fields and take
 * Excel row numbers and the O:P merge from the sheet's LastRowNum, so the caller must pass the row
 * at the bottom of the sheet. The total in column O is a live formula over that row's cells,
 * chosen by unit name and count mode.
 */
using System;
using System.Linq;
using DataModel.DataModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using DataModel.DocumentStructModel;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        #region 成品表数据创建
        /// <summary>
        /// 创建基本表数据
        /// </summary>
        public static void createTableData(IRow row, SingleGroup ofsData, string memo = "")
        {
            // Any exception is passed on to the caller, so a half-filled row can remain in the
            // sheet.
            try
            {


                // Only 移门 data outside 出厂报价表 gets 60-point rows; the factory sheet always uses 23.
                // This test reads DataClass, while the size choice further down reads GoodsType.
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60;
                }
                else
                {
                    row.HeightInPoints = 23;
                }

                // Column A is created with no value or style.
                ICell cell0 = row.CreateCell(0);
                ICell cell1 = row.CreateCell(1);
                // Column B name rule. For 欧式装饰部件 items other than 见光板 and 楣板, the first object's
                // Sect replaces Name when it is non-empty. An empty ObjectList or a blank Sect
                // falls back to Name.
                if (ofsData.DataClass != "欧式装饰部件" || ofsData.GoodsType == "见光板"||ofsData.GoodsType=="楣板")
                {
                    cell1.SetCellValue(ofsData.Name);
                }
                else
                {
                    if (ofsData.ObjectList.Count != 0)
                    {
                        if (ofsData.ObjectList[0].Sect != null && ofsData.ObjectList[0].Sect != "")
                        {
                            cell1.SetCellValue(ofsData.ObjectList[0].Sect);//产品名称
                        }
                        else
                        {
                            cell1.SetCellValue(ofsData.Name);
                        }

                    }
                    else
                    {
                        cell1.SetCellValue(ofsData.Name);
                    }

                }

                cell1.CellStyle = style;

                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style;
                // Column C color text. Names containing 吸塑 show only ColorName, or "" when it is
                // null. Otherwise a value counts as present when it is non-null, non-empty and not
                // "0". When both are present the cell gets "Base(Color)", e.g. "X(Y)".
                if (ofsData.Name.Contains("吸塑"))
                {
                    cell2.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        cell2.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if (ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0" || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        // Reached when exactly one value is present. If the base is missing, the
                        // color is written; if only the base is present, the cell gets an empty
                        // string. When neither is present, C gets no value at all.
                        string xl = (ofsData.BaseName == null || ofsData.BaseName == "" || ofsData.BaseName == "0") ? (ofsData.ColorName != null && ofsData.ColorName != "0") ? ofsData.ColorName : "" : "";
                        cell2.SetCellValue(xl);
                    }
                }

                // The result's Width, Height and Depth fill D, E and F through DealWidthFloat.
                SpecDataModel specData = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);

                // For GoodsType 移门, Holeheight takes the place of Height in the sizes passed to
                // Common.orderSpecSize.
                if (ofsData.GoodsType == "移门")
                {
                    specData = Common.orderSpecSize(ofsData.Width, ofsData.Holeheight, ofsData.Depth);
                }
                else
                {
                    specData = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);


                }

                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = specStyle;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = specStyle;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = specStyle;
                cell3.SetCellValue(DealWidthFloat(specData.Width));
                cell4.SetCellValue(DealWidthFloat(specData.Height));
                cell5.SetCellValue(DealWidthFloat(specData.Depth));

                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style;
                // Column G unit. On 出厂报价表, 块 and 吸塑 items counted in 扇 show as 平方米, and every
                // other unit passes through. On other sheets, any unit containing 平方 or equal to 块
                // becomes 平方米, 米 stays 米, 吸塑 with 扇 becomes 平方米, and everything else passes
                // through.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                        cell6.SetCellValue("平方米");
                    else
                        if (ofsData.UnitName == "块")
                        {
                            cell6.SetCellValue("平方米");
                        }
                        else
                        {
                            cell6.SetCellValue(ofsData.UnitName);
                        }
                }
                else
                {
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "块")
                    {
                        cell6.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米")
                    {
                        cell6.SetCellValue("米");
                    }
                    else
                    {
                        if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                            cell6.SetCellValue("平方米");
                        else
                            cell6.SetCellValue(ofsData.UnitName);//单位
                    }
                }


                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style;
                // H holds the quantity as a number; the O formulas multiply by H.
                cell7.SetCellValue((double)ofsData.Number);
                ICell cell8 = row.CreateCell(8);
                ICell cell9 = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell8.CellStyle = valueStyle4;
                    cell9.CellStyle = valueStyle4;
                }
                else
                {
                    cell8.CellStyle = valueStyle;
                    cell9.CellStyle = valueStyle;
                }
                float Multiple = Convert.ToSingle(ofsData.TotalAmounts);

                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "扇") || ofsData.CountMode == "按面积计算")
                {
                    cell8.CellFormula = "ROUND(" + Multiple.ToString() + ",4)";
                    cell9.CellFormula = "ROUND(" + (Multiple * ofsData.Number).ToString() + ",4)";
                }
                else
                {
                    cell8.SetCellValue("");
                    cell9.SetCellValue("");
                }
                ICell cell10 = row.CreateCell(10);
                // Column K price. The factory sheet takes FactoryPrice. Other sheets take
                // CustomerPrice, and -1 there selects SealsPrice instead.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell10.CellStyle = priceStyle;
                    cell10.SetCellValue((double)ofsData.FactoryPrice);
                }
                else
                {
                    cell10.CellStyle = priceStyle2;
                    if (ofsData.CustomerPrice == -1)
                    {
                        cell10.SetCellValue((double)ofsData.SealsPrice);
                    }
                    else
                    {
                        cell10.SetCellValue((double)ofsData.CustomerPrice);
                    }
                }




                // L is the number 1, while M and N hold the text "1.0". The O formulas multiply
                // all three, and Excel arithmetic converts numeric text, so they act as factors of
                // 1 until edited in the sheet.
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = valueStyle;
                cell11.SetCellValue(1d);

                ICell cell12 = row.CreateCell(12);
                cell12.CellStyle = priceStyle;
                cell12.SetCellValue("1.0");
                ICell cell13 = row.CreateCell(13);
                cell13.CellStyle = priceStyle;
                cell13.SetCellValue("1.0");
                // LastRowNum is the sheet's highest zero-based row index and is used instead of
                // row.RowNum, so the merge and the formulas only hit this row when it is the last
                // one. O and P are merged so the total spans both; P is created below only to
                // carry a style.
                int mergeRowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(mergeRowIndex, mergeRowIndex, 14, 15));
                ICell cell14 = row.CreateCell(14);

                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell14.CellStyle = priceStyle;
                }
                else
                {
                    cell14.CellStyle = priceStyle2;
                }


                // Column O total, tested in order: area, perimeter, length, then plain count.
                // Every formula refers to Excel row LastRowNum+1 because Excel rows count from
                // one, and each ends with ProcessFee added as a literal.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // An area row whose TotalAmounts is zero gets the literal 999999 instead of a
                    // formula.
                    if (Multiple == 0)
                    {
                        cell14.SetCellValue(999999);
                    }
                    else
                    {
                        cell14.CellFormula = "J" + ((row.Sheet.LastRowNum + 1)).ToString() + "*K" + ((row.Sheet.LastRowNum + 1)).ToString() + "*L" + ((row.Sheet.LastRowNum + 1)).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + ((row.Sheet.LastRowNum + 1)).ToString() + "+" + ofsData.ProcessFee;
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    // Perimeter: (D+E)*2/1000.0 times H, K, L and M, plus the fee; N is not
                    // multiplied. E.g. D=600, E=400, H=3, K=50 and a fee of 0 give 2×3×50 = 300.
                    cell14.CellFormula = "(D" + (row.Sheet.LastRowNum + 1).ToString() + "+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    cell14.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }
                else
                {
                    // Count: quantity times price and factors, e.g. H=4 and K=25 give 100 plus the
                    // fee.
                    cell14.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }


                ICell cell15 = row.CreateCell(15);
                cell15.CellStyle = valueStyle;

                // Q carries PriceMemo, with the cell type set to string.
                ICell cell16 = row.CreateCell(16);
                cell16.SetCellValue(ofsData.PriceMemo);
                cell16.SetCellType(CellType.String);
                cell16.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region  组合成品表数据创建
        public static void createComposeTableData(IRow row, ComposeGroup ofsData, string memo = "")
        {
            // Same column layout and rethrow as createTableData, for a ComposeGroup. B is always
            // Name, the size always uses Height with no 移门 substitution, and D and E take Height
            // and Width in that order.
            try
            {
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60;
                }
                else
                {
                    row.HeightInPoints = 23;
                }


                ICell cell0 = row.CreateCell(0);

                ICell cell1 = row.CreateCell(1);
                cell1.SetCellValue(ofsData.Name);//产品名称;
                cell1.CellStyle = style;

                ICell cell2 = row.CreateCell(2);
                cell2.CellStyle = style;

                // Same color rules as for single rows: 吸塑 shows only the color, both present gives
                // "Base(Color)", and a single present value is handled as described there.
                if (ofsData.Name.Contains("吸塑"))
                {
                    cell2.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        cell2.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if (ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0" || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        string xl = (ofsData.BaseName == null || ofsData.BaseName == "" || ofsData.BaseName == "0") ? (ofsData.ColorName != null && ofsData.ColorName != "0") ? ofsData.ColorName : "" : "";
                        cell2.SetCellValue(xl);
                    }
                }


                SpecDataModel specData;


                specData = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);


                ICell cell3 = row.CreateCell(3);
                cell3.CellStyle = specStyle;
                ICell cell4 = row.CreateCell(4);
                cell4.CellStyle = specStyle;
                ICell cell5 = row.CreateCell(5);
                cell5.CellStyle = specStyle;

                // D and E are swapped relative to single rows. The perimeter formula adds D and E,
                // so its result does not change.
                cell3.SetCellValue(DealWidthFloat(specData.Height));
                cell4.SetCellValue(DealWidthFloat(specData.Width));
                cell5.SetCellValue(DealWidthFloat(specData.Depth));

                ICell cell6 = row.CreateCell(6);
                cell6.CellStyle = style;
                // Unit rules are identical to createTableData, including the 出厂报价表 special cases.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                        cell6.SetCellValue("平方米");
                    else
                        if (ofsData.UnitName == "块")
                        {
                            cell6.SetCellValue("平方米");
                        }
                        else
                        {
                            cell6.SetCellValue(ofsData.UnitName);
                        }
                }
                else
                {
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "块")
                    {
                        cell6.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米")
                    {
                        cell6.SetCellValue("米");
                    }
                    else
                    {
                        if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                            cell6.SetCellValue("平方米");
                        else
                            cell6.SetCellValue(ofsData.UnitName);//单位
                    }
                }


                ICell cell7 = row.CreateCell(7);
                cell7.CellStyle = style;
                cell7.SetCellValue((double)ofsData.Number);
                ICell cell8 = row.CreateCell(8);
                ICell cell9 = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell8.CellStyle = valueStyle4;
                    cell9.CellStyle = valueStyle4;
                }
                else
                {
                    cell8.CellStyle = valueStyle;
                    cell9.CellStyle = valueStyle;
                }
                // Same area values as for single rows: ROUND formulas for area-type units, empty
                // strings otherwise.
                float Multiple = Convert.ToSingle(ofsData.TotalAmounts);

                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "扇") || ofsData.CountMode == "按面积计算")
                {
                    cell8.CellFormula = "ROUND(" + Multiple.ToString() + ",4)";
                    cell9.CellFormula = "ROUND(" + (Multiple * ofsData.Number).ToString() + ",4)";
                }
                else
                {
                    cell8.SetCellValue("");
                    cell9.SetCellValue("");
                }
                ICell cell10 = row.CreateCell(10);
                // Price choice as for single rows: FactoryPrice on the factory sheet, otherwise
                // CustomerPrice with -1 falling back to SealsPrice.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell10.CellStyle = priceStyle;
                    cell10.SetCellValue((double)ofsData.FactoryPrice);
                }
                else
                {
                    cell10.CellStyle = priceStyle2;
                    if (ofsData.CustomerPrice == -1)
                    {
                        cell10.SetCellValue((double)ofsData.SealsPrice);
                    }
                    else
                    {
                        cell10.SetCellValue((double)ofsData.CustomerPrice);
                    }
                }

                // The neutral factors 1, "1.0" and "1.0" in L, M and N match single rows.
                ICell cell11 = row.CreateCell(11);
                cell11.CellStyle = valueStyle;
                cell11.SetCellValue(1d);

                ICell cell12 = row.CreateCell(12);
                cell12.CellStyle = priceStyle;
                cell12.SetCellValue("1.0");
                ICell cell13 = row.CreateCell(13);
                cell13.CellStyle = priceStyle;
                cell13.SetCellValue("1.0");
                // Same precondition as for single rows: the row must be the sheet's last one for
                // the O:P merge and the formula row numbers to match.
                int mergeRowIndex = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(mergeRowIndex, mergeRowIndex, 14, 15));
                ICell cell14 = row.CreateCell(14);


                if (row.Sheet.SheetName == "出厂报价表")
                {
                    cell14.CellStyle = priceStyle;
                }
                else
                {
                    cell14.CellStyle = priceStyle2;
                }


                // O total branches match createTableData in order: area, perimeter, length, count,
                // with 999999 for a zero area.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    if (Multiple == 0)
                    {
                        cell14.SetCellValue(999999);
                    }
                    else
                    {
                        cell14.CellFormula = "J" + ((row.Sheet.LastRowNum + 1)).ToString() + "*K" + ((row.Sheet.LastRowNum + 1)).ToString() + "*L" + ((row.Sheet.LastRowNum + 1)).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + ((row.Sheet.LastRowNum + 1)).ToString() + "+" + ofsData.ProcessFee;
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    cell14.CellFormula = "(D" + (row.Sheet.LastRowNum + 1).ToString() + "+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Length formula with TotalAmounts written in as text, as for single rows.
                    cell14.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }
                else
                {
                    // Default count formula H*K*L*M*N plus ProcessFee.
                    cell14.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee;
                }


                ICell cell15 = row.CreateCell(15);
                cell15.CellStyle = valueStyle;

                // Memo in Q, forced to string type.
                ICell cell16 = row.CreateCell(16);
                cell16.SetCellValue(ofsData.PriceMemo);
                cell16.SetCellType(CellType.String);
                cell16.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
