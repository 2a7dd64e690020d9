/*
 * Exercises the quote exporters of ExcelTemplateDLL. Each fact deserializes a SceneBOM from XML
 * and, for most exporters, flattens it with that exporter's DealWidthSceneBOMProducts before
 * running its ExportExcelReport or creatExcelOfferSTemplate. The fact then reopens the one
 * workbook every exporter writes and checks it with NPOI. The constructor puts the title picture
 * beside the program and Dispose removes it and the output, so each fact starts without an earlier
 * export to read by mistake. RowOf, NumbersInRowOf, SheetHasText and AssertWorkbook hold the
 * shared checks. The PDF fact turns that same workbook into a PDF and reads it back with PdfPig
 * and iTextSharp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DataModel.DataModel;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL;
using ExcelTemplateDLL.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests.ExcelTemplateDLL
{
    // All exports write the same <StartupPath>/excel/定制家居报价.xls and share static price settings,
    // so the facts stay in one class (xunit runs them one after another).
    public class ExcelTemplateTests : IDisposable
    {
        // A 1x1 PNG for the caption picture (title.png) and the PDF stamp (black.png).
        internal static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        /// <summary>
        /// Lives in the program's own directory, the same place the exporters look for it;
        /// OutGroupExcelHelperTests reaches this and Png through a static import.
        /// </summary>
        internal static readonly string TitlePng = Path.Combine(Application.StartupPath, "title.png");

        /// <summary>
        /// xunit builds a new instance for every fact, so the picture is rewritten before each one.
        /// </summary>
        public ExcelTemplateTests()
        {
            // ExcelHelper, ExcelTemplateSELTETEC and OutGroupExcelHelper read title.png beside the program.
            File.WriteAllBytes(TitlePng, Png);
        }

        public void Dispose()
        {
            // Removing the output matters as much as removing the picture: a fact that fails
            // before exporting would otherwise read the previous fact's workbook and could pass by
            // accident.
            File.Delete(TitlePng);
            File.Delete(OutFile);
        }

        /// <summary>
        /// Two cabinets and one goods line: 主卧衣柜 is reported (IsReport 1) at sales 500 and factory
        /// 300, 未报价柜 is not reported (IsReport 0) at 900, and 拉手 is 4 pieces at 15 sales and 8
        /// factory; the checks below look for exactly these numbers.
        /// </summary>
        private const string Bom = @"<SceneBOM OrderCode=""D2024001"">
  <ComposeGroup Name=""主卧衣柜"" IsReport=""1"" DataClass=""8、成品"" RoomName=""主卧"" SplitName=""整体计价"" B_PriceType=""柜体"" PriceTypeSort=""1"" LinkCode=""YG-01"" ColorName=""白橡"" UnitName=""套"" CountMode=""按个计算""
                CustomerPrice=""500"" DiscountRate=""1"" FactoryPrice=""300"" width=""1800"" height=""2400"" depth=""600"" GroupID=""G1"" NonStandard=""1"" Allotype=""1"">
    <SingleGroup Name=""柜体单元"" IsReport=""0"" NodeID=""S1"">
      <Object class=""Panel"" Name=""左侧板"" IsReport=""0"" ObjType=""板件"" />
    </SingleGroup>
  </ComposeGroup>
  <ComposeGroup Name=""未报价柜"" IsReport=""0"" DataClass=""8、成品"" RoomName=""主卧"" SplitName=""整体计价"" B_PriceType=""柜体"" CustomerPrice=""900"">
    <SingleGroup Name=""隐藏单元"" IsReport=""0"" />
  </ComposeGroup>
  <GoodsList>
    <GoodsData PartsName=""拉手"" PartsNumber=""LS-01"" IsReport=""1"" DataClass=""6、五金配件"" B_PriceType=""五金"" PriceTypeSort=""2"" Count=""4"" Size=""128*20*30"" CustomerPrice=""15"" DiscountRate=""1"" FactoryPrice=""8"" UnitName=""个"" />
  </GoodsList>
</SceneBOM>";

        internal static readonly string OutFile = Path.Combine(Application.StartupPath, "excel", "定制家居报价.xls");

        // An area-priced cabinet whose area is missing but whose prices are valid.
        private const string AreaBom = @"<SceneBOM OrderCode=""D2024001"">
  <ComposeGroup Name=""面积柜"" IsReport=""1"" DataClass=""8、成品"" RoomName=""主卧"" SplitName=""整体计价"" B_PriceType=""柜体"" PriceTypeSort=""1"" UnitName=""平方米"" CountMode=""按面积计算""
                CustomerPrice=""200"" DiscountRate=""1"" FactoryPrice=""100"" width=""1800"" height=""2400"" depth=""600"" NonStandard=""1"" Allotype=""1"">
    <SingleGroup Name=""柜体单元"" IsReport=""0"" NodeID=""S1"">
      <Object class=""Panel"" Name=""左侧板"" IsReport=""0"" ObjType=""板件"" />
    </SingleGroup>
  </ComposeGroup>
</SceneBOM>";

        /// <summary>
        /// Defaults to the shared Bom; other facts pass a modified copy of it or a BOM of their
        /// own. A new object graph is built on every call, so a fact may change the result freely.
        /// </summary>
        internal static SceneBOM ReadBom(string xml = Bom)
        {
            using (var reader = new StringReader(xml))
            {
                return (SceneBOM)new XmlSerializer(typeof(SceneBOM)).Deserialize(reader);
            }
        }

        /// <summary>
        /// PriceRate 1 keeps the sheet prices equal to the BOM prices, so 500, 300 and 15 can be
        /// looked up unchanged.
        /// </summary>
        internal static OrderInfoDataModel Order()
        {
            return new OrderInfoDataModel { OrderNumber = "D2024001", CustomerName = "李四", Designer = "王五", DesignerTel = "139", ShopName = "一号店", PriceRate = 1 };
        }

        /// <summary>
        /// Uses CloudExcelTemplateApi's flattening only; the other exporters get their own through
        /// Export.
        /// </summary>
        private static List<ReportDataModel> Lines(SceneBOM bom)
        {
            var list = new List<ReportDataModel>();
            CloudExcelTemplateApi.DealWidthSceneBOMProducts(bom, list);
            return list;
        }

        /// <summary>
        /// The book is used after the using block has closed the stream, so the HSSFWorkbook
        /// constructor has to have read the whole file.
        /// </summary>
        internal static HSSFWorkbook Written()
        {
            using (var fs = File.OpenRead(OutFile))
            {
                return new HSSFWorkbook(fs);
            }
        }

        private static string[] SheetNames(IWorkbook book)
        {
            // Sheet names in workbook order, so the Assert.Equal checks on them also check the
            // order of the sheets.
            return Enumerable.Range(0, book.NumberOfSheets).Select(i => book.GetSheetName(i)).ToArray();
        }

        // The first row that holds the given text.
        private static IRow RowOf(ISheet sheet, string text)
        {
            // LastRowNum is the last index, not a count, hence <=; GetRow returns null for rows
            // never written, so those rows are skipped.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                // Whole-cell match: a title such as "主卧衣柜 G1" would not count as the row of 主卧衣柜.
                if (row != null && row.Cells.Any(c => c.CellType == CellType.String && c.StringCellValue == text))
                {
                    return row;
                }
            }
            // Throwing names the sheet, which makes a missing line clearer than an empty list
            // would.
            throw new Exception("no row with " + text + " on " + sheet.SheetName);
        }

        // The numeric values of the first row that holds the given text.
        private static List<double> NumbersInRowOf(ISheet sheet, string text)
        {
            // Only literal numbers are kept; a cell holding a formula has CellType Formula and is
            // left out, which is why the checks look for unit prices such as 500 and 15 and not
            // for computed amounts.
            return RowOf(sheet, text).Cells.Where(c => c.CellType == CellType.Numeric).Select(c => c.NumericCellValue).ToList();
        }

        private static bool SheetHasText(ISheet sheet, string text)
        {
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                // Unlike RowOf this matches part of a cell, so the order code is found inside a
                // longer header text.
                if (row != null && row.Cells.Any(c => c.CellType == CellType.String && c.StringCellValue.Contains(text)))
                {
                    return true;
                }
            }
            return false;
        }

        [Fact]
        public void DealWidthSceneBOMProducts_KeepsReportedGroupsAndScalesPrices()
        {
            // PriceRate is static and shared by every export, so it is put back in finally even
            // when an assertion fails.
            CloudExcelTemplateApi.PriceRate = 2;
            try
            {
                List<ReportDataModel> list = Lines(ReadBom());
                // 未报价柜 (IsReport 0) is dropped; the cabinet comes before the goods line.
                Assert.Equal(new[] { "主卧衣柜", "拉手" }, list.Select(l => l.Name));
                // Sales prices are scaled by the rate: 500 × 2 = 1000 and 15 × 2 = 30.
                Assert.Equal(new[] { 1000.0, 30.0 }, list.Select(l => l.Price));
                // Factory prices are not scaled: they stay 300 and 8.
                Assert.Equal(new[] { 300.0, 8.0 }, list.Select(l => l.FactoryPrice));
                Assert.Equal("G1", list[0].GroupID);
                Assert.Equal(4.0, list[1].Count);
            }
            finally
            {
                CloudExcelTemplateApi.PriceRate = 1;
            }
        }

        [Fact]
        public void Cloud_Type1_WritesRetailAndSupplySheets_OtherTypeRetailOnly()
        {
            SceneBOM bom = ReadBom();
            // The type argument picks the sheets: "1" gives retail and supply, "2" retail only.
            // The temp path is passed in, yet the workbook is read back from OutFile.
            CloudExcelTemplateApi.ExportExcelReport(bom, Lines(bom), Order(), "1", Path.GetTempPath());
            using (HSSFWorkbook book = Written())
            {
                Assert.Equal(new[] { "零售报价明细", "供货报价明细" }, SheetNames(book));
                // Sheet 0 carries the sales price 500 and sheet 1 the factory price 300.
                Assert.Contains(500.0, NumbersInRowOf(book.GetSheetAt(0), "主卧衣柜"));
                Assert.Contains(300.0, NumbersInRowOf(book.GetSheetAt(1), "主卧衣柜"));
                Assert.True(SheetHasText(book.GetSheetAt(0), "D2024001"));
            }

            // Writes the same OutFile again, so the second set of checks sees only the type-2
            // export.
            CloudExcelTemplateApi.ExportExcelReport(bom, Lines(bom), Order(), "2", Path.GetTempPath());
            using (HSSFWorkbook book = Written())
            {
                Assert.Equal(new[] { "零售报价明细" }, SheetNames(book));
                Assert.Contains(15.0, NumbersInRowOf(book.GetSheetAt(0), "拉手"));
            }
        }

        // Retail sheets carry the sales price 500 of the cabinet, supply/factory sheets its factory price 300;
        // with goods, the retail sheet also lists the 拉手 line at its price 15.
        private static void AssertWorkbook(string[] sheets, string retailSheet, string supplySheet, bool goods = false)
        {
            using (HSSFWorkbook book = Written())
            {
                Assert.Equal(sheets, SheetNames(book));
                foreach (string name in sheets)
                {
                    // Applied to every sheet, not only to the ones whose prices are checked.
                    OutGroupExcelHelperTests.AssertMergesDoNotOverlap(book.GetSheet(name));
                }
                Assert.Contains(500.0, NumbersInRowOf(book.GetSheet(retailSheet), "主卧衣柜"));
                if (supplySheet != null)
                {
                    Assert.Contains(300.0, NumbersInRowOf(book.GetSheet(supplySheet), "主卧衣柜"));
                }
                if (goods)
                {
                    Assert.Contains(15.0, NumbersInRowOf(book.GetSheet(retailSheet), "拉手"));
                }
            }
        }

        [Fact]
        public void ExcelTemplate_ExportExcelReport()
        {
            // ExcelTemplate takes the BOM alone and does its flattening inside.
            ExcelTemplate.ExportExcelReport(ReadBom(), Order(), "1", Path.GetTempPath());
            AssertWorkbook(new[] { "零售报价明细", "供货报价明细" }, "零售报价明细", "供货报价明细", true);
        }

        [Fact]
        public void ExcelTemplateApi_ExportExcelReport()
        {
            SceneBOM bom = ReadBom();
            var list = new List<ReportDataModel>();
            ExcelTemplateApi.DealWidthSceneBOMProducts(bom, list);
            ExcelTemplateApi.ExportExcelReport(bom, list, Order(), "1", Path.GetTempPath());
            AssertWorkbook(new[] { "零售报价明细", "供货报价明细" }, "零售报价明细", "供货报价明细", true);
        }

        [Fact]
        public void ExcelTemplateApi2_ExportExcelReport()
        {
            SceneBOM bom = ReadBom();
            var list = new List<ReportDataModel>();
            ExcelTemplateApi2.DealWidthSceneBOMProducts(bom, list);
            ExcelTemplateApi2.ExportExcelReport(bom, list, Order(), "1", Path.GetTempPath());
            AssertWorkbook(new[] { "零售报价明细", "供货报价明细" }, "零售报价明细", "供货报价明细", true);
        }

        [Fact]
        public void ExcelTemplateApi3_ExportExcelReport()
        {
            SceneBOM bom = ReadBom();
            var list = new List<ReportDataModel>();
            ExcelTemplateApi3.DealWidthSceneBOMProducts(bom, list);
            ExcelTemplateApi3.ExportExcelReport(bom, list, Order(), "1", Path.GetTempPath());
            // Api3 adds a 零售报价 summary sheet ahead of the detail sheets; the goods line is not
            // checked here.
            AssertWorkbook(new[] { "零售报价", "零售报价明细", "供货报价明细" }, "零售报价明细", "供货报价明细");
        }

        [Fact]
        public void ExcelTemplateApiNew_ExportExcelReport()
        {
            SceneBOM bom = ReadBom();
            var list = new List<ReportDataModel>();
            ExcelTemplateApiNew.DealWidthSceneBOMProducts(bom, list);
            // Plants a 4 MiB zero file before exporting; the length check afterwards passes only
            // if the export replaced that file instead of writing into it and leaving its tail.
            WriteLargerOldOutput();
            ExcelTemplateApiNew.ExportExcelReport(bom, list, Order(), "1", Path.GetTempPath());
            AssertWorkbook(new[] { "经销商报价明细", "供货报价明细" }, "经销商报价明细", "供货报价明细", true);
            Assert.True(new FileInfo(OutFile).Length < OldOutputLength);
        }

        [Fact]
        public void ExcelTemplateApiNew2_ExportExcelReport()
        {
            SceneBOM bom = ReadBom();
            var list = new List<ReportDataModel>();
            ExcelTemplateApiNew2.DealWidthSceneBOMProducts(bom, list);
            ExcelTemplateApiNew2.ExportExcelReport(bom, list, Order(), "1", Path.GetTempPath());
            // Here the retail role is 导购设计师权限价格 and the supply role is 老板权限价格.
            AssertWorkbook(new[] { "导购设计师权限价格", "老板权限价格" }, "导购设计师权限价格", "老板权限价格", true);
        }

        [Fact]
        public void AFractionalDiscountIsShownWithItsDecimals()
        {
            // The replaced text occurs only on 主卧衣柜 (the goods line has FactoryPrice 8), so only
            // the cabinet gets 0.85. The Func gives each export a freshly read BOM.
            Func<SceneBOM> discounted = () => ReadBom(Bom.Replace("DiscountRate=\"1\" FactoryPrice=\"300\"", "DiscountRate=\"0.85\" FactoryPrice=\"300\""));
            Action<string> assertShown = sheetName =>
            {
                using (HSSFWorkbook book = Written())
                {
                    IRow row = RowOf(book.GetSheet(sheetName), "主卧衣柜");
                    // Column index 12 is column M. DataFormatter applies the cell's own number
                    // format, so a format without decimals would show 1 here instead of 0.85.
                    Assert.Equal("0.85", new DataFormatter().FormatCellValue(row.GetCell(12)));
                }
            };
            ExcelTemplate.ExportExcelReport(discounted(), Order(), "1", Path.GetTempPath());
            assertShown("零售报价明细");
            Export(ExcelTemplateApi2.DealWidthSceneBOMProducts, ExcelTemplateApi2.ExportExcelReport, discounted());
            assertShown("零售报价明细");
            Export(ExcelTemplateApi3.DealWidthSceneBOMProducts, ExcelTemplateApi3.ExportExcelReport, discounted());
            assertShown("零售报价明细");
            Export(ExcelTemplateApiNew.DealWidthSceneBOMProducts, ExcelTemplateApiNew.ExportExcelReport, discounted());
            assertShown("经销商报价明细");
        }

        /// <summary>
        /// Runs one exporter's pair in the order they need: the list is filled first and the export
        /// then reads it.
        /// </summary>
        private static void Export(Action<SceneBOM, List<ReportDataModel>> deal, Action<SceneBOM, List<ReportDataModel>, OrderInfoDataModel, string, string> export, SceneBOM bom)
        {
            var list = new List<ReportDataModel>();
            deal(bom, list);
            export(bom, list, Order(), "1", Path.GetTempPath());
        }

        /// <summary>
        /// Substring search, so the marker may sit inside a longer cell text.
        /// </summary>
        private static void AssertMarkedUnquoted(params string[] sheets)
        {
            using (HSSFWorkbook book = Written())
            {
                foreach (string name in sheets)
                {
                    Assert.True(SheetHasText(book.GetSheet(name), "产品无报价"), name);
                }
            }
        }

        // The placeholder area 100 must not pass as a priced line: the row is marked as having no quote.
        [Fact]
        public void AreaPricedLineWithoutArea_IsMarkedUnquoted()
        {
            // Each exporter is checked on the sheets where it prints this line: all of its sheets,
            // except only 经销商报价明细 for Api New and only 老板权限价格 for Api New2.
            Export(CloudExcelTemplateApi.DealWidthSceneBOMProducts, CloudExcelTemplateApi.ExportExcelReport, ReadBom(AreaBom));
            AssertMarkedUnquoted("零售报价明细", "供货报价明细");
            ExcelTemplate.ExportExcelReport(ReadBom(AreaBom), Order(), "1", Path.GetTempPath());
            AssertMarkedUnquoted("零售报价明细", "供货报价明细");
            Export(ExcelTemplateApi.DealWidthSceneBOMProducts, ExcelTemplateApi.ExportExcelReport, ReadBom(AreaBom));
            AssertMarkedUnquoted("零售报价明细", "供货报价明细");
            Export(ExcelTemplateApi3.DealWidthSceneBOMProducts, ExcelTemplateApi3.ExportExcelReport, ReadBom(AreaBom));
            AssertMarkedUnquoted("零售报价", "零售报价明细", "供货报价明细");
            Export(ExcelTemplateApiNew.DealWidthSceneBOMProducts, ExcelTemplateApiNew.ExportExcelReport, ReadBom(AreaBom));
            AssertMarkedUnquoted("经销商报价明细");
            Export(ExcelTemplateApiNew2.DealWidthSceneBOMProducts, ExcelTemplateApiNew2.ExportExcelReport, ReadBom(AreaBom));
            AssertMarkedUnquoted("老板权限价格");
        }

        // A discount rate of 0 means no discount, not a price of 0.
        [Fact]
        public void ExcelTemplateApi_CabinetWithDiscountRateZero_KeepsItsPrice()
        {
            SceneBOM bom = ReadBom();
            // Set after parsing, on the reported cabinet; AssertWorkbook then still expects 500 on
            // the retail sheet.
            bom.ComposeGroupList[0].DiscountRate = 0;
            Export(ExcelTemplateApi.DealWidthSceneBOMProducts, ExcelTemplateApi.ExportExcelReport, bom);
            AssertWorkbook(new[] { "零售报价明细", "供货报价明细" }, "零售报价明细", "供货报价明细", true);
        }

        // Two equal 拉手 lines of 4 merge into one line of 8, on the second sheet as on the first.
        [Fact]
        public void ExcelTemplateApi2_EqualLines_MergeToTheSameCountOnBothSheets()
        {
            SceneBOM bom = ReadBom();
            // Adds the same object a second time, so the list holds two identical 拉手 lines of 4.
            bom.GoodList.GoodList.Add(bom.GoodList.GoodList[0]);
            Export(ExcelTemplateApi2.DealWidthSceneBOMProducts, ExcelTemplateApi2.ExportExcelReport, bom);
            using (HSSFWorkbook book = Written())
            {
                foreach (string name in new[] { "零售报价明细", "供货报价明细" })
                {
                    ISheet sheet = book.GetSheet(name);
                    // The first row with the name; if both lines were written, this would still
                    // show 4 instead of 8.
                    IRow row = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow)
                        .First(r => r != null && r.Cells.Any(c => c.CellType == CellType.String && c.StringCellValue == "拉手"));
                    // Column index 8 (I) holds the count: 4 + 4 = 8.
                    Assert.Equal(8.0, row.GetCell(8).NumericCellValue);
                }
            }
        }

        // In the rolled-up kitchen line a door's board panel counts once; a drawer box's add-fee is left to its price cell.
        [Fact]
        public void ExcelTemplateApi3_DoorPanelAndDrawerBox_PricedOnce()
        {
            // One kitchen base cabinet: a door unit whose 门板 is priced 100 sales and 60 factory,
            // and a drawer unit whose box is priced 50 and 30 with AddFeeRate 10.
            SceneBOM bom = ReadBom(@"<SceneBOM OrderCode=""D2024001"">
  <ComposeGroup Name=""地柜"" BigClass=""1"" IsReport=""1"" DataClass=""1、柜体"" RoomName=""厨房"">
    <SingleGroup Name=""单门"" GoodsType=""平开门"" IsReport=""0"" NodeID=""S1"">
      <Object Name=""门板"" IsReport=""1"" ObjType=""门板"" B_PriceType=""板材"" TotalAmounts=""1"" CustomerPrice=""100"" FactoryPrice=""60"" />
    </SingleGroup>
    <SingleGroup Name=""抽屉"" GoodsType=""抽屉"" IsReport=""1"" NodeID=""S2"">
      <Box Name=""抽屉盒"" IsReport=""1"" CustomerPrice=""50"" FactoryPrice=""30"" AddFeeRate=""10"" />
    </SingleGroup>
  </ComposeGroup>
</SceneBOM>");
            var list = new List<ReportDataModel>();
            ExcelTemplateApi3.DealWidthSceneBOMProducts(bom, list);
            // list[0] is the line for 地柜; counting the panel twice would give 200 and 120.
            Assert.Equal(new[] { 100.0, 60.0 }, new[] { list[0].Price, list[0].FactoryPrice });
            ReportDataModel box = list.Single(l => l.Name == "抽屉盒");
            // The box line keeps 50 and 30; the add-fee of 10 is not worked into these values.
            Assert.Equal(new[] { 50.0, 30.0 }, new[] { box.Price, box.FactoryPrice });
        }

        [Fact]
        public void ExcelHelper_FactoryAndCustomerQuote()
        {
            // Four sheets are written; prices are checked only on the two detail sheets, though
            // merges are checked on all four.
            new ExcelHelper().creatExcelOfferSTemplate(ReadBom(), Order());
            AssertWorkbook(new[] { "客户详细报价表", "出厂报价表", "成品销售报价表", "成品出厂报价表" }, "客户详细报价表", "出厂报价表");
        }

        [Fact]
        public void ExcelTemplateSELTETEC_FactoryAndCustomerQuote()
        {
            // Same replace-not-overwrite check as for Api New, here for ExcelTemplateSELTETEC.
            WriteLargerOldOutput();
            new ExcelTemplateSELTETEC().creatExcelOfferSTemplate(ReadBom(), Order());
            AssertWorkbook(new[] { "客户详细报价表", "出厂报价表", "成品销售报价表", "成品出厂报价表" }, "客户详细报价表", "出厂报价表");
            Assert.True(new FileInfo(OutFile).Length < OldOutputLength);
        }

        // An earlier, larger export at the output path must be replaced, not written over in place.
        private const int OldOutputLength = 1 << 22;

        private static void WriteLargerOldOutput()
        {
            // The excel folder may not exist yet when no export has run before this fact.
            Directory.CreateDirectory(Path.GetDirectoryName(OutFile));
            File.WriteAllBytes(OutFile, new byte[OldOutputLength]);
        }

        [Fact]
        public void OutGroupExcelHelper_FactoryAndCustomerQuote()
        {
            // Unlike ExcelHelper and ExcelTemplateSELTETEC, this helper is called statically.
            OutGroupExcelHelper.creatExcelOfferSTemplate(ReadBom(), Order());
            AssertWorkbook(new[] { "客户详细报价表", "出厂报价表", "成品销售报价表", "成品出厂报价表" }, "客户详细报价表", "出厂报价表");
        }

        [Fact]
        public void ExcelToPdfHelper_ExportPDF_OnePagePerSheetWithStamp()
        {
            SceneBOM bom = ReadBom();
            // The type-1 export gives a two-sheet workbook, which the page count below relies on.
            CloudExcelTemplateApi.ExportExcelReport(bom, Lines(bom), Order(), "1", Path.GetTempPath());
            // A folder of its own per run, so the leftover-file check sees only what this
            // conversion wrote.
            string dir = Path.Combine(Path.GetTempPath(), "pdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The stamp picture goes into the folder passed as the third argument.
                File.WriteAllBytes(Path.Combine(dir, "black.png"), Png);
                string pdf = Path.Combine(dir, "quote.pdf");
                // ExportPDF is expected to return the PDF path it was given.
                Assert.Equal(pdf, global::ExcelTemplateDLL.Helper.ExcelToPdfHelper.ExportPDF(OutFile, pdf, dir, -1));

                using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
                {
                    // The amount column shows 4 × 15 = 60 for the 拉手 line, not its formula.
                    Assert.Contains("60.00", doc.GetPage(1).Text);
                    // No formula text reaches the page.
                    Assert.DoesNotContain("SUM(", doc.GetPage(1).Text);
                }
                var reader = new iTextSharp.text.pdf.PdfReader(pdf);
                // Two pages, one for each of the two sheets.
                Assert.Equal(2, reader.NumberOfPages);
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    // Each page's resources must hold an XObject dictionary, where the embedded
                    // image is listed.
                    var xobjects = (iTextSharp.text.pdf.PdfDictionary)iTextSharp.text.pdf.PdfReader.GetPdfObject(
                        reader.GetPageN(page).GetAsDict(iTextSharp.text.pdf.PdfName.Resources).Get(iTextSharp.text.pdf.PdfName.Xobject));
                    Assert.NotNull(xobjects); // the stamp image
                }
                // Closed before the finally deletes the folder the PDF is in.
                reader.Close();
                // The converter's intermediate file must be gone from the folder once it has
                // finished.
                Assert.False(File.Exists(Path.Combine(dir, "定制家居报价temp.pdf")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SetStyle_ColourNotInPalette_TakesNearestPaletteColour()
        {
            var book = new HSSFWorkbook();
            ICellStyle style = new CloudExcelTemplateApi().SetStyle(book, 0); // level one is RGB 143,176,229
            // HSSF files hold colours as palette indexes, so the fill is expected to be the index
            // FindSimilarColor picks as closest to that RGB.
            Assert.Equal(book.GetCustomPalette().FindSimilarColor(143, 176, 229).Indexed, style.FillForegroundColor);
        }
    }
}
