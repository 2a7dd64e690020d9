/*
 * Fills one spreadsheet row of a price quotation using NPOI: name, colour text, three sizes, unit,
 * quantity, area, price, three coefficient cells, a price formula and a price memo.
 * createTableData handles a SingleGroup and createComposeTableData a ComposeGroup. Both use the
 * same column layout from A to Q and differ only in how the name is chosen and the order of width
 * and height. Both read the class's shared static cell styles and DealWidthFloat, so those must be
 * ready before either is called. The sheet name decides between factory pricing ("出厂报价表") and the
 * other price fields, and every price formula in column O addresses the sheet's last row, so the
 * caller must pass the row most recently created on the sheet.
 */
using System;
using System.Linq;
using DataModel.DocumentStructModel;
using NPOI.SS.UserModel;
using DataModel.DataModel;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.Util;
using DataModel;
using NPOI.SS.Util;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        /// Writes the cells of row for one SingleGroup; memo is not read here. The price formula
        /// points at row.Sheet.LastRowNum + 1, so row must be the sheet's highest row or the
        /// formula will reference a different row.
        /// </summary>
        public static void createTableData(IRow row, SingleGroup ofsData,string memo="")
        {
            try
            {
                // Rows for DataClass "移门" get 60 points of height except on the "出厂报价表" sheet; all
                // other rows get 23.
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60f;
                }
                else
                {
                    row.HeightInPoints = 23f;
                }
                // Column A is created but given no value or style here.
                ICell num = row.CreateCell(0);//序号
                ICell name = row.CreateCell(1);
                // Only for DataClass "欧式装饰部件" whose GoodsType is neither "见光板" nor "楣板" can the
                // name come from the first object's Sect; every other group shows Name.
                if (ofsData.DataClass == "欧式装饰部件" && ofsData.GoodsType!="见光板" && ofsData.GoodsType!="楣板")
                {
                    // Checking Count first keeps ObjectList[0] from throwing on an empty list; an
                    // empty list falls back to Name.
                    if (ofsData.ObjectList.Count != 0)
                    {
                        // A null or empty Sect also falls back to Name.
                        if (ofsData.ObjectList[0].Sect != null && ofsData.ObjectList[0].Sect != "" )
                        {
                            name.SetCellValue(ofsData.ObjectList[0].Sect);
                        }
                        else
                        {
                            name.SetCellValue(ofsData.Name);
                        }
                    }
                    else
                    {
                        name.SetCellValue(ofsData.Name);
                    }
                }
                else
                {
                    name.SetCellValue(ofsData.Name);
                }
                
                name.CellStyle = style;//产品名称
                ICell spec = row.CreateCell(2);//颜色
                spec.CellStyle = style;
                // For names containing "吸塑" the colour column shows ColorName alone, or an empty
                // string when it is null; a null Name throws here and the exception passes out
                // through the catch.
                if (ofsData.Name.Contains("吸塑"))
                {
                    spec.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    // A value counts as usable when it is not null, not empty and not "0". With
                    // BaseName "A" and ColorName "B" both usable the cell reads "A(B)". If only
                    // ColorName is usable it is written alone, and if neither is usable the cell
                    // keeps its style but gets no value.
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        spec.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if ((ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        string s = ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0" ? "" : (ofsData.ColorName != null && ofsData.ColorName != "0" ? ofsData.ColorName : "");
                        spec.SetCellValue(s);
                    }
                }

                // Common.orderSpecSize yields the SpecDataModel whose Width, Height and Depth fill
                // columns D, E and F; the branch below recomputes it.
                SpecDataModel tempSpec = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);

                // For GoodsType "移门" the Holeheight value replaces Height as the second size
                // passed in.
                if(ofsData.GoodsType=="移门")
                {
                    tempSpec = Common.orderSpecSize(ofsData.Width, ofsData.Holeheight, ofsData.Depth);
                }
                else
                {
                    tempSpec = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);
                }

                ICell spec3 = row.CreateCell(3);
                spec3.CellStyle = specStyle;
                ICell spec4 = row.CreateCell(4);
                spec4.CellStyle = specStyle;
                ICell spec5 = row.CreateCell(5);
                spec5.CellStyle = specStyle;
                // D and E are later read by the perimeter price formula, so what lands in them
                // affects the price.
                spec3.SetCellValue(DealWidthFloat(tempSpec.Width));
                spec4.SetCellValue(DealWidthFloat(tempSpec.Height));
                spec5.SetCellValue(DealWidthFloat(tempSpec.Depth));

                ICell unit = row.CreateCell(6);
                unit.CellStyle = style;
                // On the "出厂报价表" sheet only "块" units and "吸塑" names with unit "扇" are rewritten
                // to "平方米"; any other unit is copied as it is.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "块") //玻璃 - 单位 
                    {
                        unit.SetCellValue("平方米");
                    }
                    else
                    {
                        unit.SetCellValue(ofsData.UnitName);
                    }
                }
                else
                {
                    // On other sheets any unit containing "平方" or equal to "块" becomes "平方米", and
                    // "米" stays "米". "吸塑" names counted in "扇" become "平方米", and anything else is
                    // copied.
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方"))||ofsData.UnitName == "块") //玻璃 - 单位 平方米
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
                
                
                // Column H holds Number, the quantity that the non-area price formulas multiply
                // by.
                ICell num2 = row.CreateCell(7);
                num2.CellStyle = style;
                num2.SetCellValue(ofsData.Number);

                ICell assAmounts = row.CreateCell(8);//总面积
                ICell assTotalAmounts = row.CreateCell(9);//总面积
                // Only the factory sheet uses valueStyle4 for the two area columns; the rest use
                // valueStyle.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    assAmounts.CellStyle = valueStyle4;
                    assTotalAmounts.CellStyle = valueStyle4;
                }
                else
                {
                    assAmounts.CellStyle = valueStyle;
                    assTotalAmounts.CellStyle = valueStyle;
                }

                // TotalAmounts is converted to a float once and reused for the area cells and for
                // the zero check on the price.
                float totalA = Convert.ToSingle(ofsData.TotalAmounts);

                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "扇")||ofsData.CountMode=="按面积计算")
                {
                    assAmounts.CellFormula = "ROUND(" + totalA.ToString() + ",4)";
                    assTotalAmounts.CellFormula = "ROUND(" + (totalA*ofsData.Number).ToString() + ",4)";
                }
                else
                {
                    assAmounts.SetCellValue("");//总面积
                    assTotalAmounts.SetCellValue("");//总面积
                }

                // Column K is the unit price: FactoryPrice on the factory sheet, otherwise
                // CustomerPrice.
                ICell price = row.CreateCell(10);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    price.CellStyle = priceStyle;
                    price.SetCellValue(ofsData.FactoryPrice);
                
                }
                else
                {
                    price.CellStyle = priceStyle2;
                    // A CustomerPrice of exactly -1 makes the row use SealsPrice instead.
                    if (ofsData.CustomerPrice == -1)
                        price.SetCellValue(ofsData.SealsPrice);
                    else
                        price.SetCellValue(ofsData.CustomerPrice);
                }

                // Columns L, M and N hold the three coefficients that the price formulas multiply
                // by. L is the number 1 and M and N are the text "1.0", so with these defaults
                // they leave the product unchanged.
                ICell coefficient1 = row.CreateCell(11);
                coefficient1.CellStyle = valueStyle;
                coefficient1.SetCellValue(1);//分类系数

               
                ICell coefficient2 = row.CreateCell(12);
                coefficient2.CellStyle = priceStyle;
                coefficient2.SetCellValue("1.0");//客户系数

                ICell coefficient3 = row.CreateCell(13);
                coefficient3.CellStyle = priceStyle;
                coefficient3.SetCellValue("1.0");//客户级别

                // LastRowNum is zero-based. It is used as is for the merge and, plus one, for the
                // one-based row numbers in the formulas.
                int i=row.Sheet.LastRowNum;
                // Columns O and P of this row are merged so the price in O spans both.
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));

                ICell countprice = row.CreateCell(14);
                int j = i+1;//获取被合并的单元格行数（不能包括表头---从零开始计算的）
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    countprice.CellStyle = priceStyle;
                }
                else
                {
                    countprice.CellStyle = priceStyle2;
                }
                // The area price applies when the unit contains "平方" or CountMode is "按面积计算".
                // Unlike the area columns above, a unit of "扇" alone does not select it.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode=="按面积计算")//个数不对总面积
                {
                    // A zero total area writes the fixed number 999999 instead of a formula.
                    if (totalA == 0)//玻璃 - 单位：
                    {
                        countprice.SetCellValue(999999);
                    }
                    else
                    {
                        // For a row at index 5 this builds "J6*K6*L6*M6*N6+" followed by
                        // ProcessFee: total area times price and the three coefficients, plus the
                        // processing fee.
                        countprice.CellFormula = "J" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                    }
                }
                //吸塑
                else if (ofsData.CountMode == "按周长计算")
                {
                    // Perimeter pricing adds D and E, doubles the sum and divides by 1000. It then
                    // multiplies by quantity H, price K and coefficients L and M, without N, and
                    // adds ProcessFee. With D=600 and E=400 the first part is (600+400)*2/1000 = 2
                    // per unit.
                    countprice.CellFormula = "(D"+(row.Sheet.LastRowNum + 1).ToString()+"+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode=="按长度计算")
                {
                    // Length pricing puts the TotalAmounts text directly into the formula as the
                    // first factor. It then multiplies by H, K, L, M and N and adds ProcessFee.
                    countprice.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }
                else
                {
                    // Every other row is priced by count: H*K*L*M*N plus ProcessFee.
                    countprice.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }

                // Column P is styled but left empty, since it sits inside the merged O:P region.
                ICell markups = row.CreateCell(15);
                markups.CellStyle = valueStyle;

                ICell markups1 = row.CreateCell(16);
                markups1.SetCellValue(ofsData.PriceMemo);
                // Column Q carries PriceMemo and is forced to string type.
                markups1.SetCellType(CellType.String);
                markups1.CellStyle = style;
            }
            catch (Exception e1)
            {
                // Any exception raised while filling the row is rethrown to the caller.
                throw e1;
            }
        }

        // 玻璃
        public static void createComposeTableData(IRow row, ComposeGroup ofsData, string memo = "")
        {
            // Fills a row for a ComposeGroup with the same column layout, styles, sheet rules and
            // price formulas as createTableData. The name is always ComposeGroup.Name, the second
            // size always comes from Height, and columns D and E receive Height and Width in that
            // order.
            try
            {
                if (ofsData.DataClass == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 60f;
                }
                else
                {
                    row.HeightInPoints = 23f;
                }
                ICell num = row.CreateCell(0);//序号
                ICell name = row.CreateCell(1);
                // Unlike createTableData, there is no Sect lookup; Name is always used.
                name.SetCellValue(ofsData.Name);
                name.CellStyle = style;//产品名称
                ICell spec = row.CreateCell(2);//颜色
                spec.CellStyle = style;
                if (ofsData.Name.Contains("吸塑"))
                {
                    spec.SetCellValue(ofsData.ColorName != null ? ofsData.ColorName : "");
                }
                else
                {
                    if (ofsData.BaseName != null && ofsData.ColorName != null && ofsData.BaseName != "" && ofsData.ColorName != "" && ofsData.BaseName != "0" && ofsData.ColorName != "0")
                    {
                        spec.SetCellValue(ofsData.BaseName + "(" + ofsData.ColorName + ")");
                    }
                    else if ((ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0") || (ofsData.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                    {
                        string s = ofsData.BaseName != null && ofsData.BaseName != "" && ofsData.BaseName != "0" ? "" : (ofsData.ColorName != null && ofsData.ColorName != "0" ? ofsData.ColorName : "");
                        spec.SetCellValue(s);
                    }
                }

                // No GoodsType check happens here, so Height is always passed as the second size.
                SpecDataModel tempSpec = Common.orderSpecSize(ofsData.Width, ofsData.Height, ofsData.Depth);

                ICell spec3 = row.CreateCell(3);
                spec3.CellStyle = specStyle;
                ICell spec4 = row.CreateCell(4);
                spec4.CellStyle = specStyle;
                ICell spec5 = row.CreateCell(5);
                spec5.CellStyle = specStyle;
                // Height goes to D and Width to E, the reverse of createTableData, so the shown
                // length and width swap places.
                spec3.SetCellValue(DealWidthFloat(tempSpec.Height));
                spec4.SetCellValue(DealWidthFloat(tempSpec.Width));
                //玻璃的长度是宽度 宽度为长度
                spec5.SetCellValue(DealWidthFloat(tempSpec.Depth));

                ICell unit = row.CreateCell(6);
                unit.CellStyle = style;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.Name.Contains("吸塑") && ofsData.UnitName == "扇")
                    {
                        unit.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "块") //玻璃 - 单位 
                    {
                        unit.SetCellValue("平方米");
                    }
                    else
                    {
                        unit.SetCellValue(ofsData.UnitName);
                    }
                }
                else
                {
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.UnitName == "块") //玻璃 - 单位 平方米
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
                ICell num2 = row.CreateCell(7);
                num2.CellStyle = style;
                num2.SetCellValue(ofsData.Number);

                ICell assAmounts = row.CreateCell(8);//总面积
                ICell assTotalAmounts = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    assAmounts.CellStyle = valueStyle4;
                    assTotalAmounts.CellStyle = valueStyle4;
                }
                else
                {
                    assAmounts.CellStyle = valueStyle;
                    assTotalAmounts.CellStyle = valueStyle;
                }

                float totalA = Convert.ToSingle(ofsData.TotalAmounts);

                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.UnitName == "扇") || ofsData.CountMode == "按面积计算")
                {
                    assAmounts.CellFormula = "ROUND(" + totalA.ToString() + ",4)";
                    assTotalAmounts.CellFormula = "ROUND(" + (totalA * ofsData.Number).ToString() + ",4)";
                }
                else
                {
                    assAmounts.SetCellValue("");//总面积
                    assTotalAmounts.SetCellValue("");//总面积
                }

                ICell price = row.CreateCell(10);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    price.CellStyle = priceStyle;
                    price.SetCellValue(ofsData.FactoryPrice);

                }
                else
                {
                    price.CellStyle = priceStyle2;
                    // As in createTableData, -1 in CustomerPrice selects SealsPrice.
                    if (ofsData.CustomerPrice == -1)
                        price.SetCellValue(ofsData.SealsPrice);
                    else
                        price.SetCellValue(ofsData.CustomerPrice);
                }

                ICell coefficient1 = row.CreateCell(11);
                coefficient1.CellStyle = valueStyle;
                coefficient1.SetCellValue(1);//分类系数


                ICell coefficient2 = row.CreateCell(12);
                coefficient2.CellStyle = priceStyle;
                coefficient2.SetCellValue("1.0");//客户系数

                ICell coefficient3 = row.CreateCell(13);
                coefficient3.CellStyle = priceStyle;
                coefficient3.SetCellValue("1.0");//客户级别

                // The row must be the sheet's last row, since the merged O:P region and every
                // price formula below use LastRowNum.
                int i = row.Sheet.LastRowNum;
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(i, i, 14, 15));

                ICell countprice = row.CreateCell(14);
                int j = i + 1;//获取被合并的单元格行数（不能包括表头---从零开始计算的）
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    countprice.CellStyle = priceStyle;
                }
                else
                {
                    countprice.CellStyle = priceStyle2;
                }
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")//个数不对总面积
                {
                    // Zero area again writes 999999 rather than a formula.
                    if (totalA == 0)//玻璃 - 单位：
                    {
                        countprice.SetCellValue(999999);
                    }
                    else
                    {
                        countprice.CellFormula = "J" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                    }
                }
                //吸塑
                else if (ofsData.CountMode == "按周长计算")
                {
                    // Perimeter pricing sums D and E here too. Since D holds Height and E holds
                    // Width in this method, the sum matches createTableData for the same sizes.
                    countprice.CellFormula = "(D" + (row.Sheet.LastRowNum + 1).ToString() + "+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode=="按长度计算")
                {
                    countprice.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }
                else
                {
                    countprice.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();
                }

                ICell markups = row.CreateCell(15);
                markups.CellStyle = valueStyle;

                ICell markups1 = row.CreateCell(16);
                // PriceMemo is written to column Q as text, as in createTableData.
                markups1.SetCellValue(ofsData.PriceMemo);
                markups1.SetCellType(CellType.String);
                markups1.CellStyle = style;
            }
            catch (Exception e1)
            {
                // Exceptions pass to the caller with their type unchanged.
                throw e1;
            }
        }
    }
}
