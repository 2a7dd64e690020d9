/*
 * Tests OutGroupExcelHelper on a BOM with a split drawer cabinet and a loose goods line. It
 * borrows the picture, output path, readers and order from ExcelTemplateTests through a static
 * import. Each fact exports to the shared output file, reopens it, and checks that the
 * finished-goods sheets have no overlapping merged regions, that a front priced by area gets a
 * computed amount, and that the flattened list keeps the goods count. AssertMergesDoNotOverlap and
 * AmountOf are internal so other test classes can reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataModel.DocumentStructModel;
using ExcelTemplateDLL;
using ExcelTemplateDLL.Model;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Xunit;
using static Tests.ExcelTemplateDLL.ExcelTemplateTests;

namespace Tests.ExcelTemplateDLL
{
    // The quotes of OutGroupExcelHelper and ExcelTemplateSELTETEC (ExcelTemplateSELTETECTests uses
    // the BOM and checks below). Both write <StartupPath>/excel/定制家居报价.xls beside title.png,
    // with the files and readers of ExcelTemplateTests.
    public class OutGroupExcelHelperTests : IDisposable
    {
        public OutGroupExcelHelperTests()
        {
            // Rewritten for every fact, as in ExcelTemplateTests, because the helper reads the
            // picture beside the program.
            File.WriteAllBytes(TitlePng, Png);
        }

        public void Dispose()
        {
            File.Delete(TitlePng);
            File.Delete(OutFile);
        }

        // A split cabinet with a drawer whose front is priced by area (count mode 按面积计算) in
        // pieces (块), and a loose 拉手 for the finished-goods sheets.
        private const string Bom = @"<SceneBOM OrderCode=""D2024002"">
  <ComposeGroup Name=""书柜"" IsReport=""1"" DataClass=""2、抽屉"" RoomName=""书房"" SplitName=""拆分"" LinkCode=""SG-01"" UnitName=""套"" width=""800"" height=""2000"" depth=""400"" GroupID=""G2"">
    <SingleGroup Name=""抽屉"" IsReport=""1"" GoodsType=""抽屉"" DataClass=""2、抽屉"" SplitName=""抽屉拆分（抽面+抽盒拆板+五金）"" width=""800"" height=""200"" depth=""400"" NodeID=""S2"">
      <Face Name=""抽面"" IsReport=""1"" UnitName=""块"" CountMode=""按面积计算"" TotalAmounts=""0.16"" FactoryPrice=""200"" CustomerPrice=""300"" width=""800"" height=""200"" depth=""18"" />
      <Object class=""Panel"" Name=""抽底"" IsReport=""0"" ObjType=""板件"" />
    </SingleGroup>
  </ComposeGroup>
  <GoodsList>
    <GoodsData PartsName=""拉手"" PartsNumber=""LS-01"" IsReport=""1"" DataClass=""6、五金配件"" Count=""4"" Size=""128*20*30"" CustomerPrice=""15"" FactoryPrice=""8"" UnitName=""个"" />
  </GoodsList>
</SceneBOM>";

        internal static SceneBOM DrawerBom()
        {
            // Bom here is this class's own drawer BOM; the private one in ExcelTemplateTests is
            // not reachable through the static import.
            return ReadBom(Bom);
        }

        // No merged region of the sheet appears twice, and no two different ones share a cell.
        internal static void AssertMergesDoNotOverlap(ISheet sheet)
        {
            // Merged regions are read by index, 0 to NumMergedRegions − 1.
            List<CellRangeAddress> merges = Enumerable.Range(0, sheet.NumMergedRegions).Select(i => sheet.GetMergedRegion(i)).ToList();
            // Distinct keeps the first of each in order, so the two sequences differ exactly when
            // a region occurs twice.
            Assert.Equal(merges.Select(m => m.FormatAsString()).Distinct(), merges.Select(m => m.FormatAsString()));
            foreach (CellRangeAddress a in merges)
            {
                // Regions with the same text are skipped, so a region is never tested against
                // itself; each pair is tested in both orders.
                foreach (CellRangeAddress b in merges.Where(b => b.FormatAsString() != a.FormatAsString()))
                {
                    // Bounds are inclusive: A1:B2 and B2:C3 share B2, since rows 0–1 and 1–2 meet
                    // at 1 and columns 0–1 and 1–2 meet at 1.
                    bool overlap = a.FirstRow <= b.LastRow && b.FirstRow <= a.LastRow && a.FirstColumn <= b.LastColumn && b.FirstColumn <= a.LastColumn;
                    Assert.False(overlap, sheet.SheetName + ": " + a.FormatAsString() + " overlaps " + b.FormatAsString());
                }
            }
        }

        // The evaluated amount (column O) of the first row whose column B holds the text.
        internal static CellValue AmountOf(IWorkbook book, ISheet sheet, string name)
        {
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                // Index 1 is column B, where the item name sits; a row with no cell there is
                // skipped.
                ICell cell = row == null ? null : row.GetCell(1);
                if (cell != null && cell.CellType == CellType.String && cell.StringCellValue == name)
                {
                    // Column index 14 is column O. It is evaluated rather than read, because the
                    // amount is a formula whose stored cell has no plain numeric value.
                    return book.GetCreationHelper().CreateFormulaEvaluator().Evaluate(row.GetCell(14));
                }
            }
            throw new Exception("no row with " + name + " on " + sheet.SheetName);
        }

        [Fact]
        public void DealWidthSceneBOMProducts_ListsFinishedGoods()
        {
            var list = new List<ReportDataModel>();
            OutGroupExcelHelper.DealWidthSceneBOMProducts(DrawerBom(), list);
            // The 拉手 line keeps its count of 4 in the flattened list.
            Assert.Equal(4.0, list.Single(l => l.Name == "拉手").Count);
        }

        [Fact]
        public void CreatExcelOfferSTemplate_FinishedGoodsMergesStayOnTheirRows()
        {
            // Only the two finished-goods sheets are checked, where the 拉手 line is written.
            OutGroupExcelHelper.creatExcelOfferSTemplate(DrawerBom(), Order());
            using (HSSFWorkbook book = Written())
            {
                AssertMergesDoNotOverlap(book.GetSheet("成品销售报价表"));
                AssertMergesDoNotOverlap(book.GetSheet("成品出厂报价表"));
            }
        }

        [Fact]
        public void CreatExcelOfferSTemplate_AreaPricedFrontInPieces_HasAnAmount()
        {
            OutGroupExcelHelper.creatExcelOfferSTemplate(DrawerBom(), Order());
            using (HSSFWorkbook book = Written())
            {
                // area 0.16 × price 200 on the factory sheet
                CellValue amount = AmountOf(book, book.GetSheet("出厂报价表"), "抽面");
                // A string or error result from the formula fails here, before the value is
                // compared.
                Assert.Equal(CellType.Numeric, amount.CellType);
                // Checked to 4 decimal places, since 0.16 × 200 in floating point need not come
                // out at exactly 32.
                Assert.Equal(32.0, amount.NumberValue, 4);
            }
        }
    }
}
