/*
 * Writes the quote detail rows of an NPOI sheet for three kinds of item: a group's face, a group's
 * box, and a single object. Each method fills the same 17-column layout: name, material, the three
 * dimensions, unit, quantity, per-unit and total amount, price, three coefficients, a fee cell
 * merged across O and P, and a memo. It uses static styles of the partial class and switches
 * styles and price source when the sheet is named 出厂报价表. The face and box methods append their own
 * row after the sheet's last row. createTableData fills a row the caller supplies, and builds its
 * formulas from LastRowNum. The fee cell holds an Excel formula that reads columns D, E and H–N of
 * the same row, so moving a column means editing the letters in those formula strings too.
 */
using DataModel;
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.Util;
using NPOI.XSSF.UserModel;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Spire.Xls;
using Spire.Xls.Collections;
using System.Windows.Forms;
using System.Linq;

namespace ExcelTemplateDLL
{
    public partial class ExcelTemplateSELTETEC
    {
        /// <summary>
        /// 创建面框明细表数据
        /// </summary>
        /// <param name="sheet">表格</param>
        /// <param name="ofsData">面框数据</param>
        public static void createDrawFaceTableData(ISheet sheet, SingleGroup ofsData)
        {
            // Nothing is written when the group has no face, so the sheet gains no row for it.
            if (ofsData.Face != null)
            {
                // Appends directly below the current last row. LastRowNum is zero-based, so with
                // rows 0–7 present the new row gets index 8, which is Excel row 9.
                IRow row = sheet.CreateRow(sheet.LastRowNum+1);
                row.HeightInPoints = 23;//设置行高
                //序号
                ICell rowNoCell = row.CreateCell(0);

                // Column A (index 0) is created just above but given no value here; column B holds
                // the face name.
                ICell uOSpecCell = row.CreateCell(1);
                uOSpecCell.SetCellValue(ofsData.Face.Name);
                uOSpecCell.CellStyle = style;

                 //材质颜色
                ICell materialCell = row.CreateCell(2);
                materialCell.CellStyle = style;
                // Base and colour both present give "base(colour)"; for example base A and colour
                // B become "A(B)".
                if (ofsData.Face.BaseName != null && ofsData.Face.ColorName != null && ofsData.Face.BaseName != "" && ofsData.Face.ColorName != "")
                {
                    materialCell.SetCellValue(ofsData.Face.BaseName + "(" + ofsData.Face.ColorName + ")");
                }
                else if ((ofsData.Face.BaseName != null && ofsData.Face.BaseName != "" && ofsData.Face.BaseName != "0") || (ofsData.Face.ColorName != null && ofsData.ColorName != "" && ofsData.ColorName != "0"))
                {
                    string materialColor = (ofsData.Face.BaseName == null || ofsData.Face.BaseName == "" || ofsData.Face.BaseName == "0") ? (ofsData.Face.ColorName != "" && ofsData.Face.ColorName != "0" ? ofsData.Face.ColorName : "") : "";
                    materialCell.SetCellValue(materialColor);
                }

                //规格
                SpecDataModel orderSpecModel = Common.orderSpecSize(ofsData.Face.Width, ofsData.Face.Height, ofsData.Face.Depth);
                // Columns D–F take the Width, Height and Depth returned by Common.orderSpecSize
                // for the face's three dimensions, not the raw fields. Each is written as the
                // string DealWidthFloat returns.
                ICell widthStrCell = row.CreateCell(3);
                widthStrCell.CellStyle = specStyle;
                ICell heightStrCell = row.CreateCell(4);
                heightStrCell.CellStyle = specStyle;
                ICell deepStrCell = row.CreateCell(5);
                deepStrCell.CellStyle = specStyle;
                widthStrCell.SetCellValue(DealWidthFloat(orderSpecModel.Width));
                heightStrCell.SetCellValue(DealWidthFloat(orderSpecModel.Height));
                deepStrCell.SetCellValue(DealWidthFloat(orderSpecModel.Depth));

                //单位
                ICell unitCell = row.CreateCell(6);
                unitCell.CellStyle = style;
                // On the factory sheet the face unit is shown unchanged. On other sheets a unit
                // containing 平方 becomes 平方米, and any other unit is shown as given.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    unitCell.SetCellValue(ofsData.Face.UnitName);

                }
                else
                {
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方"))
                    {
                        unitCell.SetCellValue("平方米");
                    }
                    else
                    {
                        if (ofsData.Face.UnitName == "米")
                        {
                            unitCell.SetCellValue("米");
                        }
                        else
                        {
                            unitCell.SetCellValue(ofsData.Face.UnitName);
                        }
                    }
                }

                // The row was just appended, so LastRowNum now equals its zero-based index. The
                // merge uses that index, while the formulas use LastRowNum + 1, the one-based row
                // number Excel expects.
                int rowNoIndex = row.Sheet.LastRowNum;

                //数量
                ICell numCell = row.CreateCell(7);
                numCell.CellStyle = style;
                // Column H holds the group's Number, which the fee formulas multiply by.
                int num = ofsData.Number;
                numCell.SetCellValue(num);

                //计算公式
                ICell totalAmountCell = row.CreateCell(8);
                ICell totalCell = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    totalAmountCell.CellStyle = valueStyle4;
                    totalCell.CellStyle = valueStyle4;
                }
                else
                {
                    totalAmountCell.CellStyle = valueStyle;
                    totalCell.CellStyle = valueStyle;
                }
                // Converted once and reused for column I, column J and the zero check on the fee
                // below.
                float totalAmounts = System.Convert.ToSingle(ofsData.Face.TotalAmounts);
                if (ofsData.Face.UnitName != null && ofsData.Face.UnitName.Contains("平方") || ofsData.Face.CountMode == "按面积计算")
                {
                    //灰底
                    totalAmountCell.CellFormula = "ROUND(" + totalAmounts.ToString() + ",4)";
                    totalCell.CellFormula = "ROUND(" + (totalAmounts * num).ToString() + ",4)";
                }
                else
                {
                    //白底
                    totalAmountCell.SetCellValue("");
                    totalCell.SetCellValue("");
                }

                //出厂价格
                ICell factoryPriceCell = row.CreateCell(10);

                // Column K shows FactoryPrice on the factory sheet. Elsewhere it shows
                // CustomerPrice, where -1 means no customer price, so SealsPrice is shown instead.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    factoryPriceCell.CellStyle = priceStyle;
                    factoryPriceCell.SetCellValue(ofsData.Face.FactoryPrice);
                }
                else
                {
                    factoryPriceCell.CellStyle = priceStyle2;
                    if (ofsData.Face.CustomerPrice == -1)
                    {
                        factoryPriceCell.SetCellValue(ofsData.Face.SealsPrice);
                    }
                    else
                    {
                        factoryPriceCell.SetCellValue(ofsData.Face.CustomerPrice);
                    }
                }

                #region 自编辑
                //非标
                ICell nonCell = row.CreateCell(11);
                // Columns L, M and N are the coefficients that the fee formula multiplies by. For
                // a face they are fixed: L is the number 1, and M and N hold the text "1.0", which
                // Excel's * operator turns into 1.
                nonCell.CellStyle = valueStyle;
                nonCell.SetCellValue(1);

                ICell mainNonCellNonCell = row.CreateCell(12);
                mainNonCellNonCell.CellStyle = priceStyle;
                mainNonCellNonCell.SetCellValue("1.0");
                

                ICell supNonCell = row.CreateCell(13);
                supNonCell.CellStyle = priceStyle;
                supNonCell.SetCellValue("1.0");
               
                #endregion
                //单位加工费

                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNoIndex, rowNoIndex, 14, 15));
                // The call above merges columns O and P (indices 14–15) of this row; the fee value
                // or formula goes into O.
                ICell unitServiceCell = row.CreateCell(14);
                int rowNoIndex2 = rowNoIndex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    unitServiceCell.CellStyle = priceStyle;
                }
                else
                {
                    unitServiceCell.CellStyle = priceStyle2;
                }

                //加工费计算规则
                if (ofsData.Face.UnitName != null && ofsData.Face.UnitName.Contains("平方") || ofsData.Face.CountMode == "按面积计算")
                {
                    // A zero area writes the fixed number 999999 into the fee cell instead of a
                    // formula.
                    if (totalAmounts == 0)
                    {
                        unitServiceCell.SetCellValue(999999);
                    }
                    else
                    {
                        // The area fee is J*K*L*M*N plus the face's ProcessFee, all on this row.
                        // For row index 8 this builds "J9*K9*L9*M9*N9+5"; with J=0.72, K=100,
                        // coefficients of 1 and a fee of 5 it evaluates to 77.
                        unitServiceCell.CellFormula = "J" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.Face.ProcessFee.ToString();
                    }
                }
                else if (ofsData.Face.CountMode == "按周长计算")
                {
                    //在单价计算公式中，取值为：（深+高）*2/1000（单位：米*数量）
                    unitServiceCell.CellFormula = "(D" + (row.Sheet.LastRowNum + 1).ToString() + "+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.Face.ProcessFee.ToString();
                }
                else if (ofsData.Face.UnitName == "米" || ofsData.Face.CountMode == "按长度计算")
                {
                    // The branch above handles 按周长计算 as (D+E)*2/1000*H*K*L*M plus the fee; D=600
                    // and E=400 give 2 before the other factors. This length branch puts the
                    // face's TotalAmounts into the formula as literal text, times H*K*L*M*N, plus
                    // ProcessFee.
                    unitServiceCell.CellFormula = ofsData.Face.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.Face.ProcessFee.ToString();
                }
                else
                {
                    // Any other unit falls back to quantity × price × the three coefficients, plus
                    // the face's ProcessFee.
                    unitServiceCell.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.Face.ProcessFee.ToString();
                }

                //备注
                ICell memoCell = row.CreateCell(15);
                memoCell.CellStyle = priceStyle;
                // Column Q carries the face's price memo, forced to string type after it is set.
                ICell face11pMemoCell = row.CreateCell(16);
                face11pMemoCell.SetCellValue(ofsData.Face.PriceMemo);
                face11pMemoCell.SetCellType(CellType.String);
                face11pMemoCell.CellStyle = style;
            }
        }
        /// <summary>
        /// 创建箱体明细表数据
        /// </summary>
        /// <param name="sheet">表格</param>
        /// <param name="ofsData">箱体数据</param>
        public static void createDrawBoxTableData(ISheet sheet, SingleGroup ofsData)
        {
            // Uses the same column layout as the face row, filled from the group's Box. No row is
            // added when Box is null.
            if (ofsData.Box != null)
            {
                // Appended below the current last row, as in the face method.
                IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                row.HeightInPoints = 23;//设置行高
                //序号
                ICell rowNoCell = row.CreateCell(0);

                ICell uOSpecCell = row.CreateCell(1);
                uOSpecCell.SetCellValue(ofsData.Box.Name);
                uOSpecCell.CellStyle = style;

                //材质颜色
                ICell materialCell = row.CreateCell(2);
                materialCell.CellStyle = style;
                // Base and colour both present give "base(colour)", the same way as for the face.
                if (ofsData.Box.BaseName != null && ofsData.Box.ColorName != null && ofsData.Box.BaseName != "" && ofsData.Box.ColorName != "")
                {
                    materialCell.SetCellValue(ofsData.Box.BaseName + "(" + ofsData.Box.ColorName + ")");
                }
                else if ((ofsData.Box.BaseName != null && ofsData.Box.BaseName != "") || (ofsData.Box.ColorName != null && ofsData.Box.ColorName != ""))
                {
                    string materialColor = ofsData.Box.BaseName == "" ? (ofsData.Box.ColorName != "" ? ofsData.Box.ColorName : "") : "";
                    materialCell.SetCellValue(materialColor);
                }

                //规格

                ICell widthStrCell = row.CreateCell(3);
                // Box dimensions go straight through DealWidthFloat, without passing through
                // Common.orderSpecSize.
                widthStrCell.CellStyle = specStyle;
                widthStrCell.SetCellValue(DealWidthFloat(ofsData.Box.Width));
                ICell heightStrCell = row.CreateCell(4);
                heightStrCell.CellStyle = specStyle;
                heightStrCell.SetCellValue(DealWidthFloat(ofsData.Box.Height));
                ICell deepStrCell = row.CreateCell(5);
                deepStrCell.CellStyle = specStyle;
                deepStrCell.SetCellValue(DealWidthFloat(ofsData.Box.Depth));



                //单位
                ICell unitCell = row.CreateCell(6);
                unitCell.CellStyle = style;
                // The factory sheet shows the box unit unchanged. Other sheets turn a unit
                // containing 平方 into 平方米 and show the rest as given.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    unitCell.SetCellValue(ofsData.Box.UnitName);

                }
                else
                {
                    if (ofsData.Box.UnitName != null && ofsData.Box.UnitName.Contains("平方"))
                    {
                        unitCell.SetCellValue("平方米");
                    }
                    else
                    {
                        if (ofsData.Box.UnitName == "米")
                        {
                            unitCell.SetCellValue("米");
                        }
                        else
                        {
                            unitCell.SetCellValue(ofsData.Box.UnitName);
                        }
                    }
                }

                // This is the just-appended row's zero-based index. The merge uses it; the
                // formulas add one.
                int rowNoIndex = row.Sheet.LastRowNum;

                //数量
                ICell numCell = row.CreateCell(7);
                numCell.CellStyle = style;

                int num = ofsData.Number;
                numCell.SetCellValue(num);

                //计算公式
                ICell totalAmountCell = row.CreateCell(8);
                ICell totalCell = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    totalAmountCell.CellStyle = valueStyle4;
                    totalCell.CellStyle = valueStyle4;
                }
                else
                {
                    totalAmountCell.CellStyle = valueStyle;
                    totalCell.CellStyle = valueStyle;
                }
                // Here only the unit name decides whether the box counts by area; count mode is
                // not checked. The amount is the group's TotalAmounts rather than the box's, and J
                // is that amount times Number, rounded to four places.
                if (ofsData.Box.UnitName != null && ofsData.Box.UnitName.Contains("平方"))
                {
                    //灰底
                    float totalAmounts = System.Convert.ToSingle(ofsData.TotalAmounts);
                    totalAmountCell.CellFormula = "ROUND(" + totalAmounts.ToString() + ",4)";
                    totalCell.CellFormula = "ROUND(" + (totalAmounts * ofsData.Number).ToString() + ",4)";

                }
                else
                {
                    //白底
                    totalAmountCell.SetCellValue("");
                    totalCell.SetCellValue("");
                }

                //出厂单价
                ICell factoryPriceCell = row.CreateCell(10);
                // The price source follows the same rule as for the face: FactoryPrice on the
                // factory sheet, otherwise CustomerPrice unless it is -1, in which case
                // SealsPrice.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    factoryPriceCell.CellStyle = priceStyle;
                    factoryPriceCell.SetCellValue(ofsData.Box.FactoryPrice);
                }
                else
                {
                    factoryPriceCell.CellStyle = priceStyle2;
                    if (ofsData.Box.CustomerPrice == -1)
                    {
                        factoryPriceCell.SetCellValue(ofsData.Box.SealsPrice);
                    }
                    else
                    {
                        factoryPriceCell.SetCellValue(ofsData.Box.CustomerPrice);
                    }
                }

                #region 自编辑
                //非标
                ICell nonCell = row.CreateCell(11);
                // The coefficients are fixed for the box as well: L is 1, and M and N are the text
                // "1.0".
                nonCell.CellStyle = valueStyle;

                nonCell.SetCellValue(1);

                ICell mainNonCellNonCell = row.CreateCell(12);
                mainNonCellNonCell.CellStyle = priceStyle;
                mainNonCellNonCell.SetCellValue("1.0");


                ICell supNonCell = row.CreateCell(13);
                supNonCell.CellStyle = priceStyle;
                supNonCell.SetCellValue("1.0");

                #endregion
                //单位加工费
                sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNoIndex, rowNoIndex, 14, 15));
                ICell unitServiceCell = row.CreateCell(14);
                int rowNoIndex2 = rowNoIndex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    unitServiceCell.CellStyle = priceStyle;
                }
                else
                {
                    unitServiceCell.CellStyle = priceStyle2;

                }

                // Whatever the unit, the box fee is always H*K*L*M*N plus the group's ProcessFee.
                // For example, quantity 2, price 300, coefficients of 1 and a fee of 20 give 620.
                unitServiceCell.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + ofsData.ProcessFee.ToString();

                //备注
                ICell memoCell = row.CreateCell(15);
                memoCell.CellStyle = priceStyle;
                ICell face11pMemoCell = row.CreateCell(16);
                // Column Q holds the box's price memo as a string.
                face11pMemoCell.SetCellValue(ofsData.Box.PriceMemo);
                face11pMemoCell.SetCellType(CellType.String);
                face11pMemoCell.CellStyle = style;

            }
        }


        /// <summary>
        /// Fills the given row with one object's line; count multiplies the quantity and defaults
        /// to 1. The merge index and every formula row number come from row.Sheet.LastRowNum, not
        /// from the row itself, so the row must already be the sheet's last row. Any exception is
        /// caught and thrown again at the end.
        /// </summary>
        public static void createTableData(IRow row, OObject ofsData, int count = 1)
        {
            //序号单元格
            try
            {
                #region 自编辑
                if (ofsData.PGoodsType == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    row.HeightInPoints = 23;//设置行高
                }
                else
                {
                    row.HeightInPoints = 23;//设置行高
                }
                // Column A is created without a value.
                ICell rowNoCell = row.CreateCell(0);
                #endregion

                //规格名称
                ICell uOSpecCell = row.CreateCell(1);
                // && binds tighter than ||, so 型材 objects always show Sect in column B. 线条 objects
                // show Sect only when it is non-empty and not 矩形截面. Every other object shows Name.
                if (ofsData.ObjType == "型材" || ofsData.ObjType == "线条" && ofsData.Sect != "矩形截面" && ofsData.Sect != null && ofsData.Sect != "")
                {
                    uOSpecCell.SetCellValue(ofsData.Sect);
                }
                else
                {
                    uOSpecCell.SetCellValue(ofsData.Name);
                }
                uOSpecCell.CellStyle = style;

                //材质颜色
                ICell materialCell = row.CreateCell(2);
                materialCell.CellStyle = style;
                // The first matching rule wins. Names containing 玻璃, 百叶, 通花 or 皮纹 show only the
                // colour; so do 型材, and 线条 with a section, when the parent goods type is not 柜体.
                if (ofsData.Name.Contains("玻璃") || ofsData.Name.Contains("百叶") || ofsData.Name.Contains("通花") || ofsData.Name.Contains("皮纹"))
                {
                    materialCell.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "型材" && ofsData.PGoodsType != "柜体")
                {
                    materialCell.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "线条" && ofsData.Sect != null && ofsData.Sect != "" && ofsData.PGoodsType != "柜体")
                {
                    materialCell.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "功能五金")
                {
                    // Functional hardware of class hbar shows its colour, or an empty string when
                    // the colour is missing. Any other class shows nothing.
                    if (ofsData.Oclass == "hbar")
                    {

                        //半边五金合页显示颜色（单色）
                        materialCell.SetCellValue(ofsData.Material.ColorName != null && ofsData.Material.ColorName != "" ? ofsData.Material.ColorName : "");

                    }
                    else
                    {
                        materialCell.SetCellValue("");
                    }
                }
                else
                    if (ofsData.Type == "皮纹" || ofsData.Type == "通花" || ofsData.Type == "玻璃")
                {
                    // Types 皮纹, 通花 and 玻璃 that reach this branch also show only the colour.
                    materialCell.SetCellValue(ofsData.Material.ColorName);
                }
                else
                {
                    // The remaining objects treat null, "" and "0" as absent. Base A with colour
                    // "0" gives "A", colour B alone gives "B", both give "A(B)", and neither gives
                    // an empty string.
                    string baseName = "";
                    string colorName = "";

                    if (ofsData.Material.BaseName != null && ofsData.Material.BaseName != "" && ofsData.Material.BaseName != "0")
                    {
                        baseName = ofsData.Material.BaseName;
                    }
                    if (ofsData.Material.ColorName != null && ofsData.Material.ColorName != "" && ofsData.Material.ColorName != "0")
                    {
                        colorName = ofsData.Material.ColorName;
                    }
                    if (baseName == "" && colorName == "")
                        materialCell.SetCellValue("");
                    else if (baseName != "" && colorName == "")
                        materialCell.SetCellValue(baseName);
                    else if (baseName == "" && colorName != "")
                        materialCell.SetCellValue(colorName);
                    else
                        materialCell.SetCellValue(ofsData.Material.BaseName + "(" + ofsData.Material.ColorName + ")");
                }

                //规格
                ICell widthStrCell = row.CreateCell(3);
                widthStrCell.CellStyle = specStyle;
                ICell heightStrCell = row.CreateCell(4);
                heightStrCell.CellStyle = specStyle;
                ICell deepStrCell = row.CreateCell(5);
                deepStrCell.CellStyle = specStyle;
        
                // loft and loftframe classes, and 线条 with a section, write VarList[0] as the width
                // with no check on the list length.
                if (ofsData.Oclass == "loftframe" || ofsData.Oclass == "loft" || ((ofsData.ObjType == "线条" && ofsData.Sect != null && ofsData.Sect != "")))
                {
                    string widthStr = DealWidthFloat(ofsData.VarList[0].Value);
                    widthStrCell.SetCellValue(widthStr);

                }
                else
                {
                    // Other objects write the width only when VarList has entries and the name
                    // does not contain 气撑.
                    if (!ofsData.Name.Contains("气撑") && ofsData.VarList.Count >0)
                    {
                        string widthStr = DealWidthFloat(ofsData.VarList[0].Value);
                        widthStrCell.SetCellValue(widthStr);

                    }
                }
                // Height and depth are written only when there are at least three variables and
                // the name does not contain 气撑.
                if (!ofsData.Name.Contains("气撑") && ofsData.VarList.Count >2)
                {
                    heightStrCell.SetCellValue(DealWidthFloat(ofsData.VarList[1].Value));
                    deepStrCell.SetCellValue(DealWidthFloat(ofsData.VarList[2].Value));
                }

                // With three or more variables, this block overwrites all three cells with the
                // values from Common.orderSpecSize. A value that formats to zero becomes an empty
                // string; for example depth 0 leaves column F empty. It runs whatever the name.
                if(ofsData.VarList.Count >2)
                {
                    SpecDataModel orderSpecModel = Common.orderSpecSize(ofsData.VarList[0].Value, ofsData.VarList[1].Value, ofsData.VarList[2].Value);
                    widthStrCell.SetCellValue(float.Parse(DealWidthFloat(orderSpecModel.Width)) == 0 ? "" : DealWidthFloat(orderSpecModel.Width).ToString());
                    heightStrCell.SetCellValue(float.Parse(DealWidthFloat(orderSpecModel.Height)) == 0 ? "" : DealWidthFloat(orderSpecModel.Height).ToString());
                    deepStrCell.SetCellValue(float.Parse(DealWidthFloat(orderSpecModel.Depth)) == 0 ? "" : DealWidthFloat(orderSpecModel.Depth).ToString());
                }


                //单位
                ICell unitCell = row.CreateCell(6);
                unitCell.CellStyle = style;


                // Both sheet branches map the same way. A unit containing 平方, or 按面积计算, becomes
                // 平方米; 米 or 按长度计算 becomes 米; 立方 or 按立方计算 becomes 立方. Any other unit is shown
                // unchanged.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方")||ofsData.CountMode=="按面积计算")
                    {
                        unitCell.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        unitCell.SetCellValue("米");
                    }
                    else if (ofsData.UnitName == "立方" || ofsData.CountMode == "按立方计算")
                    {
                        unitCell.SetCellValue("立方");
                    }
                    else
                    {
                        unitCell.SetCellValue(ofsData.UnitName);
                    }

                }
                else
                {
                    if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方") || ofsData.CountMode == "按面积计算")
                    {
                        unitCell.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        unitCell.SetCellValue("米");
                    }
                    else if (ofsData.UnitName == "立方" || ofsData.CountMode == "按立方计算")
                    {
                        unitCell.SetCellValue("立方");
                    }
                    else
                    {
                        unitCell.SetCellValue(ofsData.UnitName);
                    }
                }


                // This equals the row's own index only while the row is the sheet's last row.
                int rowNoIndex = row.Sheet.LastRowNum;

                //数量
                ICell numCell = row.CreateCell(7);
                numCell.CellStyle = style;
                int num = 0;
                // When Count is present, its value is floored and multiplied in: Count "2.7",
                // Number 3 and count 2 give 2 × 3 × 2 = 12. An empty or null Count gives Number ×
                // count.
                if (ofsData.Count != null && ofsData.Count != "")
                {
                    // A Count that cannot be read as a number makes Convert.ToSingle throw a
                    // FormatException, which reaches the catch below.
                    double result = Math.Floor(System.Convert.ToSingle(ofsData.Count));
                    num = ofsData.Number * count * System.Convert.ToInt32(result);
                }
                else
                {
                    num = ofsData.Number * count;
                }
                numCell.SetCellValue(num);

                //计算公式
                ICell totalAmountCell = row.CreateCell(8);
                ICell totalCell = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    totalAmountCell.CellStyle = valueStyle4;
                    totalCell.CellStyle = valueStyle4;
                }
                else
                {
                    totalAmountCell.CellStyle = valueStyle;
                    totalCell.CellStyle = valueStyle;
                }

                float totalAmounts = System.Convert.ToSingle(ofsData.TotalAmounts);
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方"))|| ofsData.CountMode == "按面积计算")
                {
                    //灰底
                    if (totalAmounts != 0)
                    {
                        totalAmountCell.CellFormula = "ROUND(" + totalAmounts.ToString() + ",4)";
                        totalCell.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*I" + (row.Sheet.LastRowNum + 1).ToString();
                    }

                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    totalAmountCell.SetCellValue("");
                    totalCell.SetCellValue("");
                }
                else
                {
                    //白底
                    totalAmountCell.SetCellValue("");
                    totalCell.SetCellValue("");
                }

                //出厂价格
                ICell factoryPriceCell = row.CreateCell(10);

                // Column K shows FactoryPrice on the factory sheet. Elsewhere it shows
                // CustomerPrice, or SealsPrice when CustomerPrice is the -1 marker.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    factoryPriceCell.CellStyle = priceStyle;
                    factoryPriceCell.SetCellValue(ofsData.FactoryPrice);
                }
                else
                {
                    factoryPriceCell.CellStyle = priceStyle2;
                    if (ofsData.CustomerPrice == -1)
                        factoryPriceCell.SetCellValue(ofsData.SealsPrice);
                    else
                        factoryPriceCell.SetCellValue(ofsData.CustomerPrice);
                }

                //非标系数
                ICell nonCell = row.CreateCell(11);
                nonCell.CellStyle = valueStyle;
                // The coefficient comes from the object's grandparent node. If ObjType contains 异形
                // it is the grandparent's Allotype, otherwise its NonStandard. Without a
                // grandparent the coefficient is 1.
                if (ofsData.ParentNode != null && ofsData.ParentNode.ParentNode != null)
                {
                    if (ofsData.ObjType != null && ofsData.ObjType.Contains("异形"))
                    {
                        nonCell.SetCellValue(ofsData.ParentNode.ParentNode.Allotype);
                    }
                    else
                    {
                        nonCell.SetCellValue(ofsData.ParentNode.ParentNode.NonStandard);
                    }
                }
                else
                {
                    nonCell.SetCellValue(1);
                }

                ICell mainNonCellNonCell = row.CreateCell(12);
                mainNonCellNonCell.CellStyle = priceStyle;
                // M and N are fixed text "1.0", which evaluates to 1 inside the fee formulas.
                mainNonCellNonCell.SetCellValue("1.0");

                ICell supNonCell = row.CreateCell(13);
                supNonCell.CellStyle = priceStyle;
                supNonCell.SetCellValue("1.0");

                //单位加工费
                row.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(rowNoIndex, rowNoIndex, 14, 15));
                // The fee goes into column O, which the call above merges with P on this row.
                ICell unitServiceCell = row.CreateCell(14);
                int rowNoIndex2 = rowNoIndex + 1;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    unitServiceCell.CellStyle = priceStyle;
                }
                else
                {
                    unitServiceCell.CellStyle = priceStyle2;
              
                }
                // Unlike the face and box rows, the processing fee here is scaled by the computed
                // quantity before it goes into the formula as a literal. ProcessFee 5 with
                // quantity 3 adds +15.
                float processFee = ofsData.ProcessFee * num;
                //加工费计算规则
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    //灰底
                    if (totalAmounts == 0)
                    {
                        unitServiceCell.SetCellValue(999999);
                    }
                    else
                    {
                        // The area fee is J*K*L*M*N plus the scaled fee. J already includes the
                        // quantity through H*I, so quantity is not multiplied again.
                        unitServiceCell.CellFormula = "J" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processFee.ToString();
                    }
                }
                else if (ofsData.CountMode == "按周长计算")
                {
                    //在单价计算公式中，取值为：（深+高）*2/1000（单位：米*数量）
                    unitServiceCell.CellFormula = "(D" + (row.Sheet.LastRowNum + 1).ToString() + "+E" + (row.Sheet.LastRowNum + 1).ToString() + ")*2/1000.0*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processFee.ToString();
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // The branch above handles 按周长计算 as (D+E)*2/1000*H*K*L*M plus the fee. This
                    // length branch uses TotalAmounts as literal text times H*K*L*M, with no N
                    // factor, plus the scaled fee.
                    unitServiceCell.CellFormula = ofsData.TotalAmounts + "*H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processFee.ToString();
                }
                else
                {
                    // Any other unit falls back to H*K*L*M*N plus the scaled fee. For example,
                    // quantity 4, price 50 and coefficients of 1 with a scaled fee of 20 give 220.
                    unitServiceCell.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*K" + (row.Sheet.LastRowNum + 1).ToString() + "*L" + (row.Sheet.LastRowNum + 1).ToString() + "*M" + (row.Sheet.LastRowNum + 1).ToString() + "*N" + (row.Sheet.LastRowNum + 1).ToString() + "+" + processFee.ToString();
                }

                // Column P sits inside the merged fee region. It is given an empty string, string
                // type and the plain style.
                ICell totalServiceCell = row.CreateCell(15);
                totalServiceCell.SetCellValue("");
                totalServiceCell.SetCellType(CellType.String);
                totalServiceCell.CellStyle = style;

                ICell face11pMemoCell = row.CreateCell(16);
                // Column Q holds the object's price memo, set as a string.
                face11pMemoCell.SetCellValue(ofsData.PriceMemo);
                face11pMemoCell.SetCellType(CellType.String);
                face11pMemoCell.CellStyle = style;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
