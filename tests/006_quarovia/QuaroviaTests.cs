/*
 * Tests that the BOM export helper turns one small cabinet BOM into an .xls material list and into
 * DXF files, and that SelectModel.Clone gives an independent copy. The sheet layout of the
 * material list follows the static client name. Each BomExcelDLLHelperTests instance writes the
 * BOM into its own temp folder in the constructor. The facts run the export into that folder and
 * read the result back with NPOI. Dispose puts back the client name seen at construction and
 * deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using Cynenor_Common;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using quarovia;
using quarovia.MainMenuInfo;
using Xunit;

namespace Tests.Quarovia
{
    // The layout follows the static AppSettingUser.ClientName, which other parts' tests set too: run alone.
    [CollectionDefinition("quarovia ClientName", DisableParallelization = true)]
    public class QuaroviaClientNameCollection { }

    [Collection("quarovia ClientName")]
    public class BomExcelDLLHelperTests : IDisposable
    {
        /// <summary>
        /// The outline given to the shaped top panel as its CutShape Shape attribute. Only that
        /// panel carries a CutShape, so it is the one the DXF test expects a file for.
        /// </summary>
        private const string ArcShape = "0.0,0.0,0.0;762.5,0.0,0.0;762.5,468.8,49.3,713.3,468.8,1;720.3,517.5,0.0;42.3,517.5,49.3,49.3,468.8,1;0.0,468.8,0.0";

        /// <summary>
        /// Builds one panel Object element whose Number is "B" plus nodeId and whose cut length is
        /// length minus 2, so "720" gives kLength 718. length must parse as an int, or int.Parse
        /// throws while the static Bom is built. inner is placed before Transform, which is how
        /// only one panel gets a CutShape.
        /// </summary>
        private static string Panel(string name, string nodeId, string objType, string length, string inner)
        {
            return "<Object class=\"panel\" Name=\"" + name + "\" NodeID=\"" + nodeId + "\" ObjType=\"" + objType + "\" Count=\"1\" Number=\"B" + nodeId + "\" UnitName=\"" + name + "\" LinkCode=\"L1\">" +
                "<Material ColorName=\"暖白\" PartsNumber=\"M01\" BaseName=\"颗粒板\" BaseMat=\"18mm颗粒板\" MapDir=\"横纹\" />" +
                "<Var Name=\"长\" NickName=\"Length\" Value=\"" + length + "\" /><Var Name=\"宽\" NickName=\"Width\" Value=\"560\" />" +
                "<Var Name=\"厚\" NickName=\"Thickness\" Value=\"18\" /><Var Name=\"封边\" NickName=\"EdgeSet\" Value=\"1111\" />" +
                "<Var Name=\"开料长\" NickName=\"kLength\" Value=\"" + (int.Parse(length) - 2) + "\" /><Var Name=\"开料宽\" NickName=\"kWidth\" Value=\"558\" />" +
                inner + "<Transform Shape=\"\" /></Object>";
        }

        // A cabinet with a plain side panel and a shaped top panel.
        private static readonly string Bom =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<SceneBOM count=\"1\" rooms=\"厨房\" OrderCode=\"DD2024001\" UserName=\"张三\" UserTel=\"13800000000\" UserAddr=\"测试路1号\" ManuFactName=\"测试工厂\" ManuFactId=\"1\">" +
            "<ComposeGroup Name=\"地柜\" GoodsType=\"柜体\" RoomNumber=\"1\" ID=\"1\" Count=\"1\" width=\"800\" height=\"720\" depth=\"560\" NodeID=\"G1\" ColorName=\"暖白\" BaseName=\"地柜\">" +
            "<SingleGroup Name=\"单门地柜\" GoodsType=\"柜体\" SubType=\"地柜\" NodeID=\"S1\" UnitName=\"单门地柜\" LinkCode=\"L1\" PanelType=\"1\" width=\"800\" height=\"720\" depth=\"560\" Count=\"1\" QiCheng=\"0\" OpenDir=\"左开\" Number=\"SG001\">" +
            Panel("左侧板", "N001", "板件", "720", "<CncCode Code=\"N001\" Code1=\"N001A\" />") +
            Panel("异形顶板", "N002", "异形板", "763", "<CncCode Code=\"N002\" Code1=\"N002A\" /><CutShape Shape=\"" + ArcShape + "\" />") +
            "</SingleGroup></ComposeGroup></SceneBOM>";

        /// <summary>
        /// A fresh GUID-named folder for each test instance, so facts never share a BOM or an
        /// output file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "quarovia_" + Guid.NewGuid().ToString("N"));
        private readonly string bomPath;
        /// <summary>
        /// Read when the instance is built, before any fact changes the static, so Dispose can
        /// restore it.
        /// </summary>
        private readonly string clientName = AppSettingUser.ClientName;

        public BomExcelDLLHelperTests()
        {
            Directory.CreateDirectory(dir);
            bomPath = Path.Combine(dir, "bom.xml");
            File.WriteAllText(bomPath, Bom);
        }

        /// <summary>
        /// The client name is restored before the delete, so it is put back even if deleting the
        /// folder throws.
        /// </summary>
        public void Dispose()
        {
            AppSettingUser.ClientName = clientName;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the sheet names in workbook order. It asserts the file exists first, so a
        /// missing export fails with that message rather than an exception from OpenRead.
        /// </summary>
        private static string[] SheetNames(string xls)
        {
            Assert.True(File.Exists(xls), "no material list written");
            using (var fs = File.OpenRead(xls))
            {
                IWorkbook wb = new HSSFWorkbook(fs);
                return Enumerable.Range(0, wb.NumberOfSheets).Select(i => wb.GetSheetName(i)).ToArray();
            }
        }

        /// <summary>
        /// Walks rows 0 to LastRowNum and skips null rows, which NPOI gives for rows with no cells.
        /// It matches a cell only when its string form equals text exactly.
        /// </summary>
        private static bool SheetHasRowWith(string xls, string sheet, string text)
        {
            using (var fs = File.OpenRead(xls))
            {
                ISheet s = new HSSFWorkbook(fs).GetSheet(sheet);
                for (int r = 0; r <= s.LastRowNum; r++)
                {
                    IRow row = s.GetRow(r);
                    if (row != null && row.Cells.Any(c => c.ToString() == text)) return true;
                }
                return false;
            }
        }

        [Fact]
        public void BomToExcel_WritesTheMaterialListOfTheBom()
        {
            AppSettingUser.ClientName = "ZENRORO";
            string xls = Path.Combine(dir, "物料清单.xls");

            BomExcelDLLHelper.BomToExcel(bomPath, xls);

            // Only the first four sheet names are compared, so any further sheets in this layout
            // do not fail the test.
            Assert.Equal(new[] { "BOM", "柜体清单明细", "五金清单", "装饰部件清单" }, SheetNames(xls).Take(4).ToArray());
            Assert.True(SheetHasRowWith(xls, "柜体清单明细", "左侧板"));
        }

        [Fact]
        public void BomToExcel_TakesTheLayoutTheClientNames()
        {
            AppSettingUser.ClientName = "EvlaDex";
            string xls = Path.Combine(dir, "物料清单.xls");

            BomExcelDLLHelper.BomToExcel(bomPath, xls);

            // EvlaDex writes one sheet per cabinet instead of the panel-detail sheet.
            Assert.Equal(new[] { "BOM", "装饰部件清单", "地柜1" }, SheetNames(xls));
            Assert.True(SheetHasRowWith(xls, "地柜1", "左侧板"));
        }

        [Fact]
        public void BomToDxf_WritesOneDxfPerShapedPanel()
        {
            // Created before the export, so BomToDxf only has to write files into an existing
            // folder.
            string dxfDir = Path.Combine(dir, "dxf") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dxfDir);

            // "0" is the string result this helper gives when the export succeeds here.
            Assert.Equal("0", BomExcelDLLHelper.BomToDxf(bomPath, dxfDir));

            // Exactly one file, named after the shaped panel's NodeID; the plain side panel with
            // no CutShape gives none.
            Assert.Equal(new[] { "N002.dxf" }, Directory.GetFiles(dxfDir).Select(Path.GetFileName).ToArray());
            Assert.Contains("LWPOLYLINE", File.ReadAllText(Path.Combine(dxfDir, "N002.dxf")));
        }
    }

    public class IoModelTests
    {
        [Fact]
        public void SelectModelClone_KeepsTypeAndQueryFields_AndIsIndependent()
        {
            var query = new SelectModel { FileName = "a.cxp", SelectName = "厨房", NowPage = 2 };
            // ShowCount and Orderby are not set in the initializer, so these are their defaults.
            Assert.Equal(9, query.ShowCount);
            Assert.True(query.Orderby);

            // Clone is checked for its runtime type and cast in one step before the fields are
            // compared.
            var copy = Assert.IsType<SelectModel>(query.Clone());
            Assert.Equal(new object[] { "a.cxp", "厨房", 2 }, new object[] { copy.FileName, copy.SelectName, copy.NowPage });
            // Changing the copy afterwards must leave the original's values as they were, which
            // shows the two share no state.
            copy.FileName = "b.cxp";
            copy.NowPage = 3;
            Assert.Equal("a.cxp", query.FileName);
            Assert.Equal(2, query.NowPage);
        }
    }
}
