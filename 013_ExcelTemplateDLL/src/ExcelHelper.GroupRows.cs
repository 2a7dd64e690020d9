/*
 * Writes one priced line of a quotation sheet into an NPOI row. createTableData takes a
 * SingleGroup and createComposeTableData takes a ComposeGroup, and both fill the same columns 0 to
 * 16: name, colour, dimensions, unit, count, area, unit price, three multipliers, a price formula
 * and a memo. The sheet name drives several branches: the sheet 出厂报价表 gets factory prices and its
 * own styles. Both methods read the shared static cell styles of the partial class and never
 * create styles. The row passed in must be the sheet's last row, because the merged region and
 * every formula reference come from Sheet.LastRowNum, not from the row's own index.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;

namespace ExcelTemplateDLL
{
    public partial class ExcelHelper:IExcelHelper
    {
        #region 工艺费清单
        /// <summary>
        /// 创建表格数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        public static void createTableData(IRow row, SingleGroup ofsData, string memo = "")
        {
            try
            {
                // Rows of the 移门 class are 60 points tall on every sheet except 出厂报价表; all other
                // rows are 23 points tall.
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60;
                }
                else
                {
                    row.HeightInPoints = 23;
                }
                // Column 0 is created with no value and no style, so the row has a cell at that
                // position.
                ICell category = row.CreateCell(0);

                ICell title = row.CreateCell(1);
                // For 欧式装饰部件 items other than 见光板 and 楣板, the title uses the Sect of the first
                // object in ObjectList. An empty list, or a null or empty Sect, falls back to
                // Name.
                if (ofsData.DataClass == "欧式装饰部件"&&ofsData.GoodsType != "见光板" && ofsData.GoodsType != "楣板")
                {
                  
                    if (ofsData.ObjectList.Count!=0)
                    {
                        if (ofsData.ObjectList[0].Sect != null && ofsData.ObjectList[0].Sect != "")
                        {
                            title.SetCellValue(ofsData.ObjectList[0].Sect);
                        }
                        else
                        {
                            title.SetCellValue(ofsData.Name);
                        }
                    }
                    else
                    {
                        title.SetCellValue(ofsData.Name);
                    }
                    
                    
                }
                else
                {
                    title.SetCellValue(ofsData.Name);
                }

                title.CellStyle = style;

                ICell color = row.CreateCell(2);
                color.CellStyle = style;
                // 吸塑 items show only ColorName, or an empty string when it is null. Other items
                // combine BaseName and ColorName, and null, empty and "0" all count as missing.
                if (ofsData.Name.Contains("吸塑"))
                {
                    color.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    // When both values are present they are written as BaseName(ColorName); for
                    // example, BaseName "A1" and ColorName "B2" give "A1(B2)".
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        color.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if ((ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        // Exactly one value is valid here. BaseName wins when it is valid,
                        // otherwise ColorName is used. When neither is valid, no value is set and
                        // the cell stays blank.
                        string cloName = (ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") ? ofsData.BaseName : ((ofsData.ColorName != null && ofsData.ColorName != "0") ? ofsData.ColorName : "");
                        color.SetCellValue(cloName);
                    }
                }
                // 宽
                SpecDataModel spec = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);
                // For 移門 goods, Holeheight replaces Height. The spec returned by
                // Common.orderSpecSize then fills columns 3 to 5 through DealWidthFloat.
                if (ofsData.GoodsType == "移门")
                {
                    spec = Common.orderSpecSize(ofsData.Width, ofsData.Holeheight, ofsData.Depth);
                }
                else
                {
                    spec = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);
                }
                ICell width = row.CreateCell(3);
                width.CellStyle = specStyle;
                ICell height = row.CreateCell(4);
                height.CellStyle = specStyle;
                ICell depth = row.CreateCell(5);
                depth.CellStyle = specStyle;
                width.SetCellValue(DealWidthFloat(spec.Width));
                height.SetCellValue(DealWidthFloat(spec.Height));
                depth.SetCellValue(DealWidthFloat(spec.Depth));
                ICell unit = row.CreateCell(6);
                unit.CellStyle = style;

                // On 出厂报价表, only 吸塑 items sold per 扇 and items sold per 块 are rewritten to 平方米.
                // Every other unit, including one that contains 平方, is copied unchanged.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else
                    {
                        if (ofsData.UnitName == "块")
                        {
                            unit.SetCellValue("平方米");
                        }
                        else
                        {
                            unit.SetCellValue(ofsData.UnitName);
                        }
                    }
                }
                else
                {
                    // On other sheets, any unit containing 平方, or the unit 块, becomes 平方米, and 米
                    // stays 米. A 吸塑 item sold per 扇 also becomes 平方米, and anything else is copied
                    // as it is.
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.UnitName == "块")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米")
                    {
                        unit.SetCellValue("米");
                    }
                    else
                    {
                        if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                        {
                            unit.SetCellValue("平方米");
                        }
                        else
                        {
                            unit.SetCellValue(ofsData.UnitName);
                        }
                    }
                }
                ICell count = row.CreateCell(7);
                count.CellStyle = style;
                count.SetCellValue(ofsData.Number);
                ICell amount = row.CreateCell(8);
                ICell price = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    amount.CellStyle = valueStyle4;
                    price.CellStyle = valueStyle4;
                }
                else
                {
                    amount.CellStyle = valueStyle;
                    price.CellStyle = valueStyle;
                }

                // TotalAmounts is converted to float once. The value feeds both the area cells and
                // the zero-area test before the price formula.
                float amountNumber = Convert.ToSingle(ofsData.TotalAmounts);
                //单位为平方米、平方的都要看面积
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") && ofsData.UnitName != "扇") || ofsData.CountMode == "按面积计算")
                {
                    amount.CellFormula = "ROUND(" + amountNumber + ",4)";
                    price.CellFormula = "ROUND(" + amountNumber * ofsData.Number + ",4)";
                }
                else
                {
                    amount.SetCellValue("");
                    price.SetCellValue("");
                }
                ICell sample = row.CreateCell(10);
                // The factory sheet shows FactoryPrice. Other sheets show CustomerPrice, or
                // SealsPrice when CustomerPrice is -1.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    sample.CellStyle = priceStyle;
                    sample.SetCellValue(ofsData.FactoryPrice);
                }
                else
                {
                    sample.CellStyle = priceStyle2;
                    if (ofsData.CustomerPrice == -1)
                    {
                        sample.SetCellValue(ofsData.SealsPrice);
                    }
                    else
                    {
                        sample.SetCellValue(ofsData.CustomerPrice);
                    }
                }
                ICell sampleUnit = row.CreateCell(11);
                sampleUnit.CellStyle = valueStyle;
                // Columns L, M and N hold the multipliers that the column O formula reads. L is
                // the number 1, while M and N are written as the text "1.0".
                sampleUnit.SetCellValue(1);
                ICell factor = row.CreateCell(12);
                factor.CellStyle = priceStyle;
                factor.SetCellValue("1.0");
                ICell factor2 = row.CreateCell(13);
                factor2.CellStyle = priceStyle;
                factor2.SetCellValue("1.0");

                // 计算式描述
                int iindex = row.Sheet.LastRowNum;
                // The O:P merge goes on the sheet's last row, so it lands on this row only when
                // this row is the last one created.
                row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(iindex, iindex, 14, 15));
                ICell describe = row.CreateCell(14);
                int caddr = iindex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    describe.CellStyle = priceStyle;
                }
                else
                {
                    describe.CellStyle = priceStyle2;
                }

                //单位为平方米、平方的都要看面积
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // The area branch is tested first, so a unit containing 平方 overrides any
                    // CountMode. A zero area writes the number 999999 in place of a formula.
                    if (amountNumber == 0)
                    {
                        describe.SetCellValue(999999);
                    }
                    else
                    {
                        // LastRowNum is 0-based and Excel references are 1-based, hence the +1.
                        // With LastRowNum 4 the formula reads J5*K5*L5*M5*N5+ProcessFee. For
                        // example, J5 1.5, K5 200, multipliers of 1 and ProcessFee 10 give 310.
                        describe.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    // This is perimeter pricing: (D+E)*2/1000 times count, unit price, L and M,
                    // plus ProcessFee. For example, D 600, E 400 and H 3 give 2*3 = 6 times K.
                    // This test comes before the unit test, so it wins over a 米 unit.
                    describe.CellFormula = "(D" + (row.Sheet.LastRowNum + 1) + "+E" + (row.Sheet.LastRowNum + 1) + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1)
                        + "*M" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                //单位是米
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    describe.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                else
                {
                    // Every other row is priced as count times unit price times the three
                    // multipliers, plus ProcessFee.
                    describe.CellFormula = "H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                // Column P is styled but given no value, because it sits under the O:P merge.
                ICell percent = row.CreateCell(15);
                percent.CellStyle = valueStyle;

                ICell message = row.CreateCell(16);
                message.SetCellValue(ofsData.PriceMemo);
                // The memo cell is forced to the string cell type after its value is set.
                message.SetCellType(CellType.String);
                message.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion


        #region 组合柜
        /// <summary>
        /// 创建表格数据
        /// </summary>
        /// <param name="row"></param>
        /// <param name="ofsData"></param>
        public static void createComposeTableData(IRow row, ComposeGroup ofsData, string memo = "")
        {
            try
            {
                // The height rule is the same as in createTableData.
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60;
                }
                else
                {
                    row.HeightInPoints = 23;
                }
                ICell category = row.CreateCell(0);

                ICell title = row.CreateCell(1);

                // The title is always Name here; there is no Sect lookup as there is for
                // SingleGroup.
                title.SetCellValue(ofsData.Name);
                title.CellStyle = style;

                ICell color = row.CreateCell(2);
                color.CellStyle = style;
                // The colour rules match createTableData. Null, empty and "0" count as missing,
                // and BaseName is preferred when only one value is present.
                if (ofsData.Name.Contains("吸塑"))
                {
                    color.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        color.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if ((ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        string cloName = (ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") ? ofsData.BaseName : ((ofsData.ColorName != null && ofsData.ColorName != "0") ? ofsData.ColorName : "");
                        color.SetCellValue(cloName);
                    }
                }
                // 宽

                ICell width = row.CreateCell(3);
                width.CellStyle = specStyle;
                ICell height = row.CreateCell(4);
                height.CellStyle = specStyle;
                ICell depth = row.CreateCell(5);
                depth.CellStyle = specStyle;
                // Dimensions come straight from Width, Height and Depth. Common.orderSpecSize and
                // the Holeheight swap are not applied here.
                width.SetCellValue(DealWidthFloat(ofsData.Width));
                height.SetCellValue(DealWidthFloat(ofsData.Height));
                depth.SetCellValue(DealWidthFloat(ofsData.Depth));
                ICell unit = row.CreateCell(6);
                unit.CellStyle = style;

                // The unit mapping is the same as for single groups. On 出厂报价表 only 扇 for 吸塑 items
                // and 块 become 平方米; elsewhere, 平方 units and 块 also map to 平方米.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else
                    {
                        if (ofsData.UnitName == "块")
                        {
                            unit.SetCellValue("平方米");
                        }
                        else
                        {
                            unit.SetCellValue(ofsData.UnitName);
                        }
                    }
                }
                else
                {
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.UnitName == "块")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米")
                    {
                        unit.SetCellValue("米");
                    }
                    else
                    {
                        if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                        {
                            unit.SetCellValue("平方米");
                        }
                        else
                        {
                            unit.SetCellValue(ofsData.UnitName);
                        }
                    }
                }
                ICell count = row.CreateCell(7);
                count.CellStyle = style;
                count.SetCellValue(ofsData.Number);
                ICell amount = row.CreateCell(8);
                ICell price = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    amount.CellStyle = valueStyle4;
                    price.CellStyle = valueStyle4;
                }
                else
                {
                    amount.CellStyle = valueStyle;
                    price.CellStyle = valueStyle;
                }

                float amountNumber = Convert.ToSingle(ofsData.TotalAmounts);
                //单位为平方米、平方的都要看面积
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") && ofsData.UnitName != "扇") || ofsData.CountMode == "按面积计算")
                {
                    amount.CellFormula = "ROUND(" + amountNumber + ",4)";
                    price.CellFormula = "ROUND(" + amountNumber * ofsData.Number + ",4)";
                }
                else
                {
                    amount.SetCellValue("");
                    price.SetCellValue("");
                }
                ICell sample = row.CreateCell(10);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    sample.CellStyle = priceStyle;
                    sample.SetCellValue(ofsData.FactoryPrice);
                }
                else
                {
                    sample.CellStyle = priceStyle2;
                    // A CustomerPrice of -1 means SealsPrice is shown on non-factory sheets.
                    if (ofsData.CustomerPrice == -1)
                    {
                        sample.SetCellValue(ofsData.SealsPrice);
                    }
                    else
                    {
                        sample.SetCellValue(ofsData.CustomerPrice);
                    }
                }
                ICell sampleUnit = row.CreateCell(11);
                sampleUnit.CellStyle = valueStyle;
                // These are the same three multipliers L, M and N: the number 1, then the text
                // "1.0" twice.
                sampleUnit.SetCellValue(1);
                ICell factor = row.CreateCell(12);
                factor.CellStyle = priceStyle;
                factor.SetCellValue("1.0");
                ICell factor2 = row.CreateCell(13);
                factor2.CellStyle = priceStyle;
                factor2.SetCellValue("1.0");

                // 计算式描述
                int iindex = row.Sheet.LastRowNum;
                // The merge and the formulas use LastRowNum, so this row has to be the newest row
                // of the sheet.
                row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(iindex, iindex, 14, 15));
                ICell describe = row.CreateCell(14);
                int caddr = iindex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    describe.CellStyle = priceStyle;
                }
                else
                {
                    describe.CellStyle = priceStyle2;
                }

                //单位为平方米、平方的都要看面积
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    // The zero-area marker 999999 is used here as well, in place of a formula.
                    if (amountNumber == 0)
                    {
                        describe.SetCellValue(999999);
                    }
                    else
                    {
                        // This is the same area formula: J*K*L*M*N plus ProcessFee on the 1-based
                        // row LastRowNum+1.
                        describe.CellFormula = "J" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    // The perimeter formula doubles D+E, divides by 1000, and multiplies by H, K,
                    // L and M before adding ProcessFee.
                    describe.CellFormula = "(D" + (row.Sheet.LastRowNum + 1) + "+E" + (row.Sheet.LastRowNum + 1) + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1)
                        + "*M" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                //单位是米
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    describe.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                else
                {
                    // Any other row is count times unit price times the multipliers, plus
                    // ProcessFee.
                    describe.CellFormula = "H" + (row.Sheet.LastRowNum + 1) + "*K" + (row.Sheet.LastRowNum + 1) + "*L" + (row.Sheet.LastRowNum + 1) + "*M" + (row.Sheet.LastRowNum + 1) + "*N" + (row.Sheet.LastRowNum + 1) + "+" + ofsData.ProcessFee;
                }
                // Column P is only styled; the O:P merge covers it.
                ICell percent = row.CreateCell(15);
                percent.CellStyle = valueStyle;

                ICell message = row.CreateCell(16);
                // PriceMemo is written to column Q as a string cell.
                message.SetCellValue(ofsData.PriceMemo);
                message.SetCellType(CellType.String);
                message.CellStyle = style;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
