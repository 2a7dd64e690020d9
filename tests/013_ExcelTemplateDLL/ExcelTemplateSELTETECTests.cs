/*
 * Runs the two quote exporters, ExcelTemplateSELTETEC and ExcelHelper, on the drawer BOM and order
 * from the imported helper classes, then reads the written workbook back through Written. xUnit
 * builds a new instance for each test. The constructor therefore writes the title PNG before every
 * run, and Dispose deletes both that image and the output file afterwards. Each theory runs once
 * per exporter, so both implementations must pass the same checks.
 */
using System;
using System.IO;
using ExcelTemplateDLL;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using static Tests.ExcelTemplateDLL.ExcelTemplateTests;
using static Tests.ExcelTemplateDLL.OutGroupExcelHelperTests;

namespace Tests.ExcelTemplateDLL
{
    // The same BOM and checks as OutGroupExcelHelperTests, on the SELTETEC and ExcelHelper quotes.
    public class ExcelTemplateSELTETECTests : IDisposable
    {
        public ExcelTemplateSELTETECTests()
        {
            File.WriteAllBytes(TitlePng, Png);
        }

        public void Dispose()
        {
            File.Delete(TitlePng);
            File.Delete(OutFile);
        }

        /// <summary>
        /// Both branches take the same BOM and order, so a test that differs between its two runs
        /// points to the exporter and not to the data.
        /// </summary>
        private static void Export(bool excelHelper)
        {
            if (excelHelper)
                new ExcelHelper().creatExcelOfferSTemplate(DrawerBom(), Order());
            else
                new ExcelTemplateSELTETEC().creatExcelOfferSTemplate(DrawerBom(), Order());
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreatExcelOfferSTemplate_FinishedGoodsMergesStayOnTheirRows(bool excelHelper)
        {
            Export(excelHelper);
            using (HSSFWorkbook book = Written())
            {
                AssertMergesDoNotOverlap(book.GetSheet("成品销售报价表"));
                AssertMergesDoNotOverlap(book.GetSheet("成品出厂报价表"));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CreatExcelOfferSTemplate_AreaPricedFrontInPieces_HasAnAmount(bool excelHelper)
        {
            Export(excelHelper);
            using (HSSFWorkbook book = Written())
            {
                // area 0.16 × price 200 on the factory sheet
                CellValue amount = AmountOf(book, book.GetSheet("出厂报价表"), "抽面");
                // A formula that failed or a text cell would not be Numeric, so this check comes
                // before the value is compared.
                Assert.Equal(CellType.Numeric, amount.CellType);
                // The expected value is 0.16 × 200 = 32, compared to four decimal places so that
                // floating-point rounding of the area does not fail the test.
                Assert.Equal(32.0, amount.NumberValue, 4);
            }
        }
    }
}
