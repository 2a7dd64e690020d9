/*
 * Writes one 17-column quotation row, A to Q, onto an NPOI sheet for a group's face, for its box,
 * or for a single OObject item, using the class's shared static cell styles.
 * createDrawFaceTableData and createDrawBoxTableData append their own row after the sheet's last
 * row and do nothing when that part is null. createTableData fills a row the caller has already
 * created. Each method checks whether the sheet is named "出厂报价表" to choose the price field and
 * some styles, and checks UnitName or CountMode to choose the unit text, the area cells and the
 * total. The total in column O is an Excel formula built from the same row's count, area, price
 * and factor cells plus a process fee, with O and P merged, so every formula's row number must
 * match the row being written.
 */
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using NPOI.SS.UserModel;
using System;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        #region Function

        /// <summary>
        /// 创建工作表单元行
        /// </summary>
        /// <param name="sheet">起始工作表</param>
        /// <param name="ofsData">当前门套节点</param>
        public static void createDrawFaceTableData(ISheet sheet, SingleGroup ofsData)
        {   
            //判断当前门套是否有门，有则创建门表格
            if (ofsData.Face != null)
            {
                //创建新行
                IRow newRow = sheet.CreateRow(sheet.LastRowNum + 1);
                
                //设置新行高
                newRow.HeightInPoints = 23;
                
                //在新行中创建单元格
                ICell newValue0 = newRow.CreateCell(0);
                // Every cell from A to Q is created before any value is set, so later steps only
                // assign values and styles. Column A (newValue0) is created but gets no value or
                // style here.
                ICell newValue1 = newRow.CreateCell(1);
                ICell newValue2 = newRow.CreateCell(2);
                ICell newValue3 = newRow.CreateCell(3);
                ICell newValue4 = newRow.CreateCell(4);
                ICell newValue5 = newRow.CreateCell(5);
                ICell newValue6 = newRow.CreateCell(6);
                ICell newValue7 = newRow.CreateCell(7);
                ICell newValue8 = newRow.CreateCell(8);
                ICell newValue9 = newRow.CreateCell(9);
                ICell newValue10 = newRow.CreateCell(10);
                ICell newValue11 = newRow.CreateCell(11);
                ICell newValue12 = newRow.CreateCell(fontsize);
                ICell newValue13 = newRow.CreateCell(13);
                ICell newValue14 = newRow.CreateCell(14);
                ICell newValue15 = newRow.CreateCell(15);
                ICell newValue16 = newRow.CreateCell(16);

                //对表格赋值
                newValue1.SetCellValue(ofsData.Face.Name);//名称
                newValue1.CellStyle = style;

                //材质颜色
                newValue2.CellStyle = style;//名称
                // When both names are non-empty the cell shows "Base(Color)", for example "Oak"
                // and "Walnut" give "Oak(Walnut)". This test does not exclude "0", so "0(Walnut)"
                // can appear. When neither branch matches, the cell keeps only its style.
                if (ofsData.Face.BaseName != null && ofsData.Face.ColorName != null && ofsData.Face.BaseName != "" && ofsData.Face.ColorName != "")
                {
                    newValue2.SetCellValue(ofsData.Face.BaseName + "(" + ofsData.Face.ColorName + ")");
                }
                else if ((ofsData.Face.BaseName != null && ofsData.Face.BaseName != "" && ofsData.Face.BaseName != "0") 
                    || (ofsData.Face.ColorName != null && ofsData.Face.ColorName != "" && ofsData.Face.ColorName != "0"))
                {
                    // Reached when at most one name is usable, treating null, empty and "0" as
                    // unusable.
                    string col = "";
                    if (ofsData.Face.BaseName != null && ofsData.Face.BaseName != "" && ofsData.Face.BaseName != "0")
                    {
                        // A usable BaseName on its own leaves the cell as an empty string, not the
                        // base name.
                        col = "";
                    }
                    else
                    {
                        // Only a ColorName other than "" and "0" is written. For example, BaseName
                        // null and ColorName "White" write "White".
                        col = ofsData.Face.ColorName != "" ? (ofsData.Face.ColorName != "0" ? ofsData.Face.ColorName : "") : "";
                    }
                    newValue2.SetCellValue(col);
                }

                //尺寸
                SpecDataModel spec = Common.orderSpecSize(ofsData.Face.Width, ofsData.Face.Height, ofsData.Face.Depth);
                
                // The three size cells take Width, Height and Depth from the SpecDataModel that
                // Common.orderSpecSize returns for the face's raw size, each formatted by
                // DealWidthFloat. The raw face fields are not written directly.
                newValue3.CellStyle = specStyle;//宽度
                newValue4.CellStyle = specStyle;//高度
                newValue5.CellStyle = specStyle;//厚度
                newValue3.SetCellValue(DealWidthFloat(spec.Width));
                newValue4.SetCellValue(DealWidthFloat(spec.Height));
                newValue5.SetCellValue(DealWidthFloat(spec.Depth));

                //设置单位
                newValue6.CellStyle = style;
                // On the "出厂报价表" sheet the face's unit is written as stored. On other sheets the
                // group's UnitName, not the face's, decides whether "平方米" is written.
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    newValue6.SetCellValue(ofsData.Face.UnitName);
                }
                else if (ofsData.UnitName != null && ofsData.UnitName.Contains("平方"))
                {
                    newValue6.SetCellValue("平方米");
                }
                else
                {
                    // Both outcomes of this test write the same text as the face's UnitName,
                    // because "米" is written only when the unit already equals "米".
                    if (ofsData.Face.UnitName == "米")
                    {
                        newValue6.SetCellValue("米");
                    }
                    else newValue6.SetCellValue(ofsData.Face.UnitName);
                }

                //在新行来记录
                int end = newRow.Sheet.LastRowNum;

                //数量
                newValue7.CellStyle = style;
                // The quantity is the group's Number. It also multiplies the area to give the
                // subtotal in column J below.
                int count = ofsData.Number;
                newValue7.SetCellValue(count);


                //面积、小计
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    // The factory sheet formats the area and subtotal with valueStyle4; other
                    // sheets use valueStyle.
                    newValue8.CellStyle = valueStyle4;
                    newValue9.CellStyle = valueStyle4;
                }
                else
                {
                    newValue8.CellStyle = valueStyle;
                    newValue9.CellStyle = valueStyle;
                }
                // Convert.ToSingle throws on text it cannot parse as a number. This value feeds
                // both the area cells and the zero test that picks the total below.
                float dar = Convert.ToSingle(ofsData.Face.TotalAmounts);//计算周长面积 =型材下料长度*数量 
                if ((ofsData.Face.UnitName != null && ofsData.Face.UnitName.Contains("平方")) || ofsData.Face.CountMode == "按面积计算")
                {
                    // Only for area units or area count mode is the area written, as a ROUND
                    // formula. Anything else leaves both cells as empty strings.
                    newValue8.CellFormula = "ROUND(" + dar.ToString() + ",4)";
                    // Column J receives area times count, already multiplied in C#. For example,
                    // area 0.72 and Number 3 give "ROUND(2.16,4)". ROUND trims any extra float
                    // digits to four places.
                    newValue9.CellFormula = "ROUND(" + (dar * count).ToString() + ",4)";
                }
                else
                {
                    newValue8.SetCellValue("");
                    newValue9.SetCellValue("");
                }

                //综合费用
                newValue10.CellStyle = newRow.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;
                // Price in column K: the factory sheet uses FactoryPrice. Other sheets use
                // CustomerPrice, unless it is -1, in which case they fall back to SealsPrice.
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    newValue10.SetCellValue((double)ofsData.Face.FactoryPrice);
                }
                else
                {
                    if (ofsData.Face.CustomerPrice == -1)
                    {
                        newValue10.SetCellValue((double)ofsData.Face.SealsPrice);
                    }
                    else
                    {
                        newValue10.SetCellValue((double)ofsData.Face.CustomerPrice);//成本价保存时保存的是客户定价
                    }
                }
                //委外加工费
                newValue11.CellStyle = valueStyle;
                // Column L is fixed at 1 for faces, so it is a factor of 1 in the total formula.
                newValue11.SetCellValue(1);

                //重量（适用上升的）
                newValue12.CellStyle = priceStyle;
                // Columns M and N hold the text "1.0". Excel converts numeric text in arithmetic,
                // so these cells multiply the total by 1 unless someone edits them in the sheet.
                newValue12.SetCellValue("1.0");
                newValue13.CellStyle = newValue12.CellStyle;
                newValue13.SetCellValue("1.0");

                //合价
                sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(end, end, 14, 15));
                //应该放在最后赋值，下同
                newValue14.CellStyle = newRow.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;

                // O and P were merged just above on row end, the index of the new row.
                // AddMergedRegionUnsafe skips NPOI's overlap checks, so each row must be merged
                // only once. The total is chosen in this order: area unit or area mode, then
                // perimeter mode, then length, then per piece. So a face with unit "米" and
                // CountMode "按周长计算" gets the perimeter formula.
                if ((ofsData.Face.UnitName != null && ofsData.Face.UnitName.Contains("平方")) || ofsData.Face.CountMode == "按面积计算")
                {
                    // A zero area writes the literal 999999 instead of a formula.
                    if (dar == 0)
                    {
                        newValue14.SetCellValue(999999);
                    }
                    else
                    {
                        // LastRowNum + 1 turns the zero-based row index into Excel's one-based row
                        // number. For a row at index 5 the text is "J6*K6*L6*M6*N6+" followed by
                        // ProcessFee as a constant.
                        newValue14.CellFormula = string.Format("J{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                            newRow.Sheet.LastRowNum + 1, ofsData.Face.ProcessFee);
                    }
                }
                else if(ofsData.Face.CountMode == "按周长计算")
                {
                    // Perimeter mode ignores the area: (D+E)*2/1000.0 scales width plus height,
                    // for example D 600 and E 400 give 2. It then multiplies by count H, price K
                    // and factors L and M. N is not part of this formula.
                    newValue14.CellFormula =string.Format("(D{0}+E{0})*2/1000.0*H{0}*K{0}*L{0}*M{0}+{1}", 
                        newRow.Sheet.LastRowNum + 1, ofsData.Face.ProcessFee);
                }
                else if (ofsData.Face.UnitName == "米" || ofsData.Face.CountMode == "按长度计算" )
                {
                    // Length mode puts the face's TotalAmounts text first as a factor. For
                    // example, 2.5 at row index 5 gives "2.5*H6*K6*L6*M6*N6+" followed by the fee.
                    newValue14.CellFormula = ofsData.Face.TotalAmounts + 
                        string.Format("*H{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                        newRow.Sheet.LastRowNum + 1, ofsData.Face.ProcessFee);
                }
                else
                {
                    // Any other unit is priced per piece: count times price times the three
                    // factors, plus the process fee.
                    newValue14.CellFormula =string.Format("H{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                        newRow.Sheet.LastRowNum + 1, ofsData.Face.ProcessFee);
                }
                //询价
                newValue15.CellStyle = priceStyle;

                //备注类型
                newValue16.SetCellValue(ofsData.Face.PriceMemo);
                // The memo is forced to string type so column Q is stored as text.
                newValue16.SetCellType(CellType.String);
                newValue16.CellStyle = style;
            }
        }

        /// <summary>
        /// 创建工作表单元行
        /// </summary>
        /// <param name="sheet">起始工作表</param>
        /// <param name="ofsData">当前门套节点</param>
        public static void createDrawBoxTableData(ISheet sheet, SingleGroup ofsData)
        {
            //判断当前门套是否有门，有则创建门表格
            if (ofsData.Box != null)
            {
                //创建新行
                IRow newRow = sheet.CreateRow(sheet.LastRowNum + 1);
                
                //设置新行高
                newRow.HeightInPoints = 23;

                //在新行中创建单元格
                ICell newValue0 = newRow.CreateCell(0);
                // All cells A to Q are created first, as in the face row. Column A is left without
                // a value or style.
                ICell newValue1 = newRow.CreateCell(1);
                ICell newValue2 = newRow.CreateCell(2);
                ICell newValue3 = newRow.CreateCell(3);
                ICell newValue4 = newRow.CreateCell(4);
                ICell newValue5 = newRow.CreateCell(5);
                ICell newValue6 = newRow.CreateCell(6);
                ICell newValue7 = newRow.CreateCell(7);
                ICell newValue8 = newRow.CreateCell(8);
                ICell newValue9 = newRow.CreateCell(9);
                ICell newValue10 = newRow.CreateCell(10);
                ICell newValue11 = newRow.CreateCell(11);
                ICell newValue12 = newRow.CreateCell(fontsize);
                ICell newValue13 = newRow.CreateCell(13);
                ICell newValue14 = newRow.CreateCell(14);
                ICell newValue15 = newRow.CreateCell(15);
                ICell newValue16 = newRow.CreateCell(16);

                //对表格赋值
                newValue1.SetCellValue(ofsData.Box.Name);//名称
                newValue1.CellStyle = style;

                //材质颜色
                newValue2.CellStyle = style;//名称
                // Both names non-empty give "Base(Color)". Neither this test nor the next excludes
                // "0".
                if (ofsData.Box.BaseName != null && ofsData.Box.ColorName != null && ofsData.Box.BaseName != "" && ofsData.Box.ColorName != "")
                {
                    newValue2.SetCellValue(ofsData.Box.BaseName + "(" + ofsData.Box.ColorName + ")");
                }
                else if ((ofsData.Box.BaseName != null && ofsData.Box.BaseName != "") 
                    || (ofsData.Box.ColorName != null && ofsData.Box.ColorName != ""))
                {
                    // A ColorName is written only when BaseName is exactly "". A null BaseName
                    // with a ColorName, or a BaseName without a ColorName, both give an empty
                    // string.
                    string col = ofsData.Box.BaseName == "" ? 
                        ofsData.Box.ColorName != "" ? ofsData.Box.ColorName : "" : "";
                    newValue2.SetCellValue(col);
                }

                //尺寸
                newValue3.CellStyle = specStyle;//宽度
                // Box sizes are written through DealWidthFloat in their stored width, height,
                // depth order. They are not reordered by Common.orderSpecSize as the face sizes
                // are.
                newValue3.SetCellValue(DealWidthFloat(ofsData.Box.Width));
                newValue4.CellStyle = specStyle;//高度
                newValue4.SetCellValue(DealWidthFloat(ofsData.Box.Height));
                newValue5.CellStyle = specStyle;//厚度
                newValue5.SetCellValue(DealWidthFloat(ofsData.Box.Depth));
              
                //设置单位
                newValue6.CellStyle = style;
                // The unit follows the same rules as the face row, except that the box's own
                // UnitName decides the "平方米" case.
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    newValue6.SetCellValue(ofsData.Box.UnitName);
                }
                else if (ofsData.Box.UnitName != null && ofsData.Box.UnitName.Contains("平方"))
                {
                    newValue6.SetCellValue("平方米");
                }
                else
                {
                     if (ofsData.Box.UnitName == "米")
                        {
                            newValue6.SetCellValue("米");
                        }
                        else newValue6.SetCellValue(ofsData.Box.UnitName);
                }

                //在新行来记录
                int end = newRow.Sheet.LastRowNum;

                //数量
                newValue7.CellStyle = style;
                // The quantity is the group's Number, also used below for the subtotal.
                newValue7.SetCellValue(ofsData.Number);

                //面积、小计
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    newValue8.CellStyle = valueStyle4;
                    newValue9.CellStyle = valueStyle4;
                }
                else
                {
                    newValue8.CellStyle = valueStyle;
                    newValue9.CellStyle = valueStyle;
                }

                // Only the box's unit decides whether area cells are filled, but the amount comes
                // from the group's TotalAmounts, not the box's. For example, 1.2 with Number 2
                // gives "ROUND(1.2,4)" and "ROUND(2.4,4)".
                if (ofsData.Box.UnitName != null && ofsData.Box.UnitName.Contains("平方"))
                {
                    float dar = Convert.ToSingle(ofsData.TotalAmounts);//计算周长面积 =型材下料长度*数量 
                    newValue8.CellFormula = "ROUND(" + dar.ToString() + ",4)";
                    newValue9.CellFormula = "ROUND(" + (dar * ofsData.Number).ToString() + ",4)";
                }
                else
                {
                    newValue8.SetCellValue("");
                    newValue9.SetCellValue("");
                }

                //综合费用
                newValue10.CellStyle = newRow.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;
                // Price follows the same rule as the face row: FactoryPrice on the factory sheet,
                // otherwise CustomerPrice unless it is -1, in which case SealsPrice.
                if (newRow.Sheet.SheetName == "出厂报价表")
                {
                    newValue10.SetCellValue((double)ofsData.Box.FactoryPrice);
                }
                else
                {
                    if (ofsData.Box.CustomerPrice == -1)
                    {
                        newValue10.SetCellValue((double)ofsData.Box.SealsPrice);
                    }
                    else
                    {
                        newValue10.SetCellValue((double)ofsData.Box.CustomerPrice);//成本价保存时保存的是客户定价
                    }
                }

                //委外加工费
                newValue11.CellStyle = valueStyle;
                newValue11.SetCellValue(1);

                //重量（适用上升的）
                newValue12.CellStyle = priceStyle;
                newValue12.SetCellValue("1.0");
                newValue13.CellStyle = newValue12.CellStyle;
                newValue13.SetCellValue("1.0");

                //合价
                sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(end, end, 14, 15));
                //应该放在最后赋值，下同
                newValue14.CellStyle = newRow.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;

                // Box rows always use the per-piece formula, whatever their unit, with the group's
                // ProcessFee as the added constant. Even an area-priced box multiplies by count H,
                // not by the J subtotal.
                newValue14.CellFormula = string.Format("H{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                    newRow.Sheet.LastRowNum + 1, ofsData.ProcessFee);

                //询价
                newValue15.CellStyle = priceStyle;

                //备注类型
                newValue16.SetCellValue(ofsData.Box.PriceMemo);
                // Forces the memo in column Q to be stored as text.
                newValue16.SetCellType(CellType.String);
                newValue16.CellStyle = style;
            }
        }

        /// <summary>
        /// 创建工作表单元行
        /// </summary>
        /// <param name="row">起始工作表</param>
        /// <param name="ofsData">当前门套节点</param>
        /// <param name="count">节点数量</param>
        public static void createTableData(IRow row, OObject ofsData, int count = 1)
        {
            // Any exception is caught and rethrown to the caller, so a failure part-way leaves the
            // row holding only the cells created so far.
            try
            {
                //设置新行高
                if (ofsData.PGoodsType == "移门" && row.Sheet.SheetName != "出厂报价表")
                {
                    // Both branches set the same 23-point height, so the sliding-door and
                    // sheet-name test does not change the row height.
                    row.HeightInPoints = 23;
                }
                else
                {
                    row.HeightInPoints = 23;
                }

                //在新行中创建单元格
                ICell newValue0 = row.CreateCell(0);
                ICell newValue1 = row.CreateCell(1);

                //对表格赋值
                if (ofsData.ObjType == "型材" || (ofsData.ObjType == "线条" && ofsData.Sect != "矩形截面" && ofsData.Sect != null && ofsData.Sect!= ""))
                {
                    // Profiles, and lines whose Sect is non-empty and not "矩形截面", are named by
                    // Sect. Every other item is named by Name.
                    newValue1.SetCellValue(ofsData.Sect);//名称
                }
                else
                {
                    newValue1.SetCellValue(ofsData.Name);//名称
                }

                newValue1.CellStyle = style;

                //材质颜色
                ICell newValue2 = row.CreateCell(2);
				newValue2.CellStyle = style;

                // Name.Contains throws when Name is null, and that exception reaches the catch
                // below. A name containing any of these four words shows only the material's
                // ColorName.
                if (ofsData.Name.Contains("玻璃") || ofsData.Name.Contains("百叶") || ofsData.Name.Contains("通花") || ofsData.Name.Contains("皮纹"))
                {
                    newValue2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType=="型材" && ofsData.PGoodsType != "柜体")
                {
                    // Profiles, and lines with a non-empty Sect, show only ColorName unless their
                    // parent goods type is "柜体".
                    newValue2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType=="线条" && ofsData.Sect != null && ofsData.Sect != "" && ofsData.PGoodsType != "柜体")
                {
                    newValue2.SetCellValue(ofsData.Material.ColorName);
                }
                else if (ofsData.ObjType == "功能五金")
                {
                    // Functional hardware shows a color only when Oclass is "hbar", and then only
                    // a non-empty ColorName. All other hardware gets an empty cell.
                    if (ofsData.Oclass == "hbar")
                    {
                        newValue2.SetCellValue((ofsData.Material.ColorName != null && ofsData.Material.ColorName != "") ? 
                            ofsData.Material.ColorName : "");
                    }
                    else
                    {
                        newValue2.SetCellValue("");
                    }
                }
                else
                {
                    // Type is checked here after Name was checked above, so an item can reach the
                    // color-only display through either field.
                    if (ofsData.Type == "皮纹" || ofsData.Type == "通花" || ofsData.Type == "玻璃")
                    {
                        newValue2.SetCellValue(ofsData.Material.ColorName);
                    }
                    else
                    {
                        string baName = "";
                        string colName = "";
                        // Null, empty and "0" count as absent. For example, BaseName "0" with
                        // ColorName "Grey" writes "Grey", and both names present write
                        // "Base(Color)".
                        if (ofsData.Material.BaseName != null && ofsData.Material.BaseName != "" && ofsData.Material.BaseName != "0")
                        {
                            baName = ofsData.Material.BaseName;
                        }
                        if (ofsData.Material.ColorName != null && ofsData.Material.ColorName != ""&& ofsData.Material.ColorName != "0")
                        {
                            colName = ofsData.Material.ColorName;
                        }

                        if (baName == "" && colName == "")
                        {
                            newValue2.SetCellValue("");
                        }
                        else if (baName != "" && colName == "")
                        {
                            newValue2.SetCellValue(baName);
                        }
                        else if (baName == "" && colName != "")
                        {
                            newValue2.SetCellValue(colName);
                        }
                        else
                        {
                            newValue2.SetCellValue(ofsData.Material.BaseName + "(" + ofsData.Material.ColorName + ")");
                        }
                    }
                }

                //尺寸
                ICell newValue3 = row.CreateCell(3);
                newValue3.CellStyle = specStyle;//宽度
                //写入宽度
                if (ofsData.Oclass == "loftframe" || ofsData.Oclass == "loft" || 
                    (ofsData.ObjType == "线条" && ofsData.Sect != null && ofsData.Sect != ""))
                {
                    // This branch reads VarList[0] without checking the count, so an empty VarList
                    // throws here. Other items skip the width when the name contains "气撑" or
                    // VarList is empty.
                    var de = DealWidthFloat(ofsData.VarList[0].Value);
                    newValue3.SetCellValue(de);
                }
                else
                {
                    if (!ofsData.Name.Contains("气撑"))
                    {
                        if (ofsData.VarList.Count>0)
                        {
                            var de = DealWidthFloat(ofsData.VarList[0].Value);
                            newValue3.SetCellValue(de);
                        }
                    }
                }

                //写入高度
                ICell newValue4 = row.CreateCell(4);
                newValue4.CellStyle = specStyle;//高度

                //写入厚度
                ICell newValue5 = row.CreateCell(5);
                newValue5.CellStyle = specStyle;//厚度

                // Height and depth are written only when VarList has at least three entries and
                // the name does not contain "气撑".
                if (!ofsData.Name.Contains("气撑") && (ofsData.VarList.Count > 2))
                {
                    newValue4.SetCellValue(DealWidthFloat(ofsData.VarList[1].Value));
                    newValue5.SetCellValue(DealWidthFloat(ofsData.VarList[2].Value));
                }

                //尺寸转换
                if (ofsData.VarList.Count > 2)
                {
                    // With three or more size entries, the widths and heights written above are
                    // replaced by the reordered size from Common.orderSpecSize, even for "气撑"
                    // items. Each value is written as text, and one whose formatted text parses to
                    // 0 becomes an empty string.
                    SpecDataModel spec = Common.orderSpecSize(ofsData.VarList[0].Value, ofsData.VarList[1].Value, ofsData.VarList[2].Value);
                    newValue3.SetCellValue(float.Parse(DealWidthFloat(spec.Width)) == 0 ? "" :  DealWidthFloat(spec.Width).ToString());
                    newValue4.SetCellValue(float.Parse(DealWidthFloat(spec.Height)) == 0 ? "" : DealWidthFloat(spec.Height).ToString());
                    newValue5.SetCellValue(float.Parse(DealWidthFloat(spec.Depth)) == 0 ? "" : DealWidthFloat(spec.Depth).ToString());
                }

                //设置单位
                ICell newValue6 = row.CreateCell(6);
                newValue6.CellStyle = style;
                // Both sheet branches apply identical rules: area first, then length, then cubic,
                // else the raw UnitName. For example, UnitName "米" with CountMode "按面积计算" writes
                // "平方米", because the area test comes first.
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                    {
                        newValue6.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        newValue6.SetCellValue("米");
                    }
                    else if (ofsData.UnitName == "立方" || ofsData.CountMode == "按立方计算")
                    {
                        newValue6.SetCellValue("立方");
                    }
                    else newValue6.SetCellValue(ofsData.UnitName);
                }
                else
                {
                    if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                    {
                        newValue6.SetCellValue("平方米");
                    }
                    else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                    {
                        newValue6.SetCellValue("米");
                    }
                    else if (ofsData.UnitName == "立方" || ofsData.CountMode == "按立方计算")
                    {
                        newValue6.SetCellValue("立方");
                    }
                    else newValue6.SetCellValue(ofsData.UnitName);
                }

                //在新行来记录
                int end = row.Sheet.LastRowNum;

                //数量
                ICell newValue7 = row.CreateCell(7);
                newValue7.CellStyle = style;
                // The quantity is the item's Number times the caller's count, and also times Count
                // when Count is non-empty. Count is parsed with Convert.ToInt32, which throws on
                // non-numeric text. For example, Number 2, count 3 and Count "4" give 24.
                int count2 = 0;
                if (ofsData.Count != null && ofsData.Count != "")
                {
                    count2 = ofsData.Number * count * Convert.ToInt32(ofsData.Count);
                }
                else
                {
                    count2 = ofsData.Number * count;
                }
                newValue7.SetCellValue(count2);

                //面积周长
                ICell newValue8 = row.CreateCell(8);
                ICell newValue9 = row.CreateCell(9);
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    newValue8.CellStyle = valueStyle4;
                    newValue9.CellStyle = valueStyle4;
                }
                else
                {
                    newValue8.CellStyle = valueStyle;
                    newValue9.CellStyle = valueStyle;
                }

                //小计
                float calNumber = Convert.ToSingle(ofsData.TotalAmounts);//计算周长面积 =型材下料长度*数量 
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    if (calNumber != 0)
                    {
                        newValue8.CellFormula = "ROUND(" + calNumber.ToString() + ",4)";
                        newValue9.CellFormula = "H" + (row.Sheet.LastRowNum + 1).ToString() + "*I" + (row.Sheet.LastRowNum + 1).ToString();
                    }
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    newValue8.SetCellValue("");
                    newValue9.SetCellValue("");
                }
                else
                {
                    newValue8.SetCellValue("");
                    newValue9.SetCellValue("");
                }

                //综合费用
                ICell newValue10 = row.CreateCell(10);
                // Price follows the same rule as the face row: FactoryPrice on the factory sheet,
                // otherwise CustomerPrice unless it is -1, in which case SealsPrice.
                newValue10.CellStyle = row.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;
                if (row.Sheet.SheetName == "出厂报价表")
                {
                    newValue10.SetCellValue((double)ofsData.FactoryPrice);
                }
                else
                {
                    if (ofsData.CustomerPrice == -1)
                    {
                        newValue10.SetCellValue((double)ofsData.SealsPrice);
                    }
                    else
                    {
                        newValue10.SetCellValue((double)ofsData.CustomerPrice);//成本价保存时保存的是客户定价
                    }
                }

                //委外加工费
                ICell newValue11 = row.CreateCell(11);
                newValue11.CellStyle = valueStyle;
                //非标异形显示在表格上对应这个名称的NONSTANDTYPES或ALLOTYPES每个半成品的数量为1
                if (ofsData.ParentNode != null && ofsData.ParentNode.ParentNode != null)
                {
                    if (ofsData.ObjType!=null && ofsData.ObjType.Contains("异形"))
                    {
                        newValue11.SetCellValue(ofsData.ParentNode.ParentNode.Allotype);
                    }
                    else
                    {
                        newValue11.SetCellValue(ofsData.ParentNode.ParentNode.NonStandard);
                    }
                }
                else
                {
                    newValue11.SetCellValue(1);
                }

                //重量（适用上升的）
                ICell newValue12 = row.CreateCell(fontsize);
                newValue12.CellStyle = priceStyle;
                // Columns M and N hold the text "1.0" and act as factors of 1 in the total unless
                // someone edits them.
                newValue12.SetCellValue("1.0");
                ICell newValue13 = row.CreateCell(13);
                newValue13.CellStyle = priceStyle;
                newValue13.SetCellValue("1.0");

                //合价
                row.Sheet.AddMergedRegionUnsafe(new NPOI.SS.Util.CellRangeAddress(end, end, 14, 15));
                //应该放在最后赋值，下同
                ICell newValue14 = row.CreateCell(14);
                // end and every formula row come from LastRowNum, so the row passed in must be the
                // sheet's last row. Otherwise the O:P merge and the formulas point at a different
                // row.
                newValue14.CellStyle = row.Sheet.SheetName == "出厂报价表" ? priceStyle : priceStyle2;
                float process = ofsData.ProcessFee;
                // Same order as the face row: area first, then perimeter, then length, then per
                // piece. A zero area amount writes the literal 999999.
                if ((ofsData.UnitName != null && ofsData.UnitName.Contains("平方")) || ofsData.CountMode == "按面积计算")
                {
                    if (calNumber == 0)
                    {
                        newValue14.SetCellValue(999999);
                    }
                    else
                    {
                        newValue14.CellFormula = string.Format("J{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                            row.Sheet.LastRowNum + 1, process);
                    }
                }
                else if(ofsData.CountMode == "按周长计算")
                {
                    // Perimeter mode: (D+E)*2/1000.0 times count, price and factors L and M, plus
                    // the fee. For example, D 600 and E 400 give 2 before the multipliers.
                    newValue14.CellFormula = string.Format("(D{0}+E{0})*2/1000.0*H{0}*K{0}*L{0}*M{0}+{1}", 
                        row.Sheet.LastRowNum + 1, process);
                }
                else if (ofsData.UnitName == "米" || ofsData.CountMode == "按长度计算")
                {
                    // Length mode prices by column D: D/1000.0 times count, price and factors L
                    // and M. For example, D 2400 gives 2.4. It does not start from TotalAmounts as
                    // the face's length formula does.
                    newValue14.CellFormula = string.Format("(D{0}/1000.0)*H{0}*K{0}*L{0}*M{0}+{1}", 
                        row.Sheet.LastRowNum + 1, process);
                }
                else
                {
                    // Per-piece default: count times price times L, M and N, plus the process fee.
                    newValue14.CellFormula = string.Format("H{0}*K{0}*L{0}*M{0}*N{0}+{1}", 
                        row.Sheet.LastRowNum + 1, process);
                }

                //询价
                ICell newValue15 = row.CreateCell(15);
                // Column P gets an empty text value and the plain style; the face and box rows
                // only style it.
                newValue15.SetCellValue("");
                newValue15.SetCellType(CellType.String);
                newValue15.CellStyle = style;

                //备注类型
                ICell newValue16 = row.CreateCell(16);
                // The memo is forced to string type so column Q is stored as text.
                newValue16.SetCellValue(ofsData.PriceMemo);
                newValue16.SetCellType(CellType.String);
                newValue16.CellStyle = style;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Function
    }
}
