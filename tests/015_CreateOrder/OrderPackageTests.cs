/*
 * Lays out a fake install folder in the fixture directory: CNC/crm holding bom.xml, plus Config
 * and 定制产品. It points AppSetting CurrentDirectory at CNC and runs OrderReport.ExecDataProcessing.
 * The test then checks the files rewritten or written beside bom.xml, and zips crm according to
 * ZipList.xml through ZipHelper. A second test gives ValidateProduct hand-made report lines and
 * checks which ones it flags.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CreateOrder.OrderReportPart;
using ExcelTemplateDLL.Model;
using ICSharpCode.SharpZipLib.Zip;
using order.DAL;
using order.ZIP;
using Xunit;

namespace Tests.CreateOrder
{
    [Collection("015 stand-ins")]
    public class OrderPackageTests
    {
        private readonly StandIns s;

        public OrderPackageTests(StandIns s)
        {
            this.s = s;
        }

        /// <summary>
        /// One cabinet with one group and one panel. The empty DrillData lets the test check that
        /// drilling data does not reach bom.cxml.
        /// </summary>
        private const string Bom = @"<SceneBOM>
  <ComposeGroup Name=""衣柜"" ID=""c1"" IsReport=""1"" Width=""1200"" Height=""2400"" Depth=""600"" ColorName=""暖白"" BaseName=""颗粒板"">
    <SingleGroup Name=""柜体"" SubType=""柜体"" ID=""s1"">
      <Object Name=""左侧板"" class=""group"" ID=""o1""><DrillData /></Object>
    </SingleGroup>
  </ComposeGroup>
</SceneBOM>";

        /// <summary>
        /// bom.xml is listed at levels 1 and 0. The archive is expected to hold just the two
        /// level-0 names, so bom.cxb and bom.cxml stay out of it.
        /// </summary>
        private const string ZipList = @"<ZipList>
  <Var name=""bom.xml"" level=""1"" mustexist=""1"" type=""xml"" />
  <Var name=""bom.cxb"" level=""2"" mustexist=""1"" type=""cxb"" />
  <Var name=""bom.cxml"" level=""2"" mustexist=""1"" type=""cxml"" />
  <Var name=""bom.cxz"" level=""0"" mustexist=""1"" type=""cxz"" />
  <Var name=""bom.xml"" level=""0"" mustexist=""1"" type=""xml"" />
</ZipList>";

        [Fact]
        public void OrderPackageIsBuiltAndZipped()
        {
            string install = Path.Combine(s.Dir, "install");
            string cnc = Path.Combine(install, "CNC");
            string crm = Path.Combine(cnc, "crm");
            Directory.CreateDirectory(crm);
            Directory.CreateDirectory(Path.Combine(install, "Config"));
            Directory.CreateDirectory(Path.Combine(install, "定制产品"));
            File.WriteAllText(Path.Combine(crm, "bom.xml"), Bom);
            // Maps 左侧板 to 板件, which shows up as PriceType in bom.cxml.
            File.WriteAllText(Path.Combine(install, "Config", "ObjectTypeConfig.xml"),
                @"<Config><ObjTypes><Var Name=""左侧板"" Type=""板件"" IsCabinet=""1"" /></ObjTypes></Config>");
            // Supplies CrmType C1 for the 柜体 group.
            File.WriteAllText(Path.Combine(install, "Config", "ProductMaterialConfig.xml"),
                @"<Product><SingleGroup GoodsType=""柜体"" Name=""柜体"" LinkCode="""" CrmType=""C1"" CrmFlow=""F1"" CrmVis=""1"" SizeType="""" UnitName=""M2"" IsColor=""1"" IsBase=""1"" StandLength="""" /></Product>");
            // The E1 edge thickness comes out in bom.cxml as a Var with Value 0.8.
            File.WriteAllText(Path.Combine(install, "定制产品", "bomset.xml"),
                @"<BomSet><EdgeThick><Var code=""E1"" value=""0.8"" /></EdgeThick></BomSet>");
            File.WriteAllText(Path.Combine(cnc, "ZipList.xml"), ZipList);
            // The crm folder and the ZipList are laid out relative to this directory.
            StandIns.Set("CurrentDirectory", cnc);

            List<ReportDataModel> lines = new OrderReport().ExecDataProcessing();

            // ExecDataProcessing rewrites bom.xml in place, adding the object type 矩形板.
            Assert.Contains("ObjType=\"矩形板\"", File.ReadAllText(Path.Combine(crm, "bom.xml")));
            // bom.cxb is expected to be an exact copy of the rewritten bom.xml.
            Assert.Equal(File.ReadAllText(Path.Combine(crm, "bom.xml")), File.ReadAllText(Path.Combine(crm, "bom.cxb")));
            string cxml = File.ReadAllText(Path.Combine(crm, "bom.cxml"));
            Assert.Contains("PriceType=\"板件\"", cxml);
            Assert.Contains("CrmType=\"C1\"", cxml);
            Assert.Contains("<Var Name=\"E1\" Value=\"0.8\" />", cxml);
            Assert.DoesNotContain("DrillData", cxml);
            Assert.Contains(lines, l => l.Name == "衣柜");

            string zip = Path.Combine(s.Dir, "out.zip");
            // "1" is the success result.
            Assert.Equal("1", ZipHelper.CYNENORCreateZip(crm, zip, Path.Combine(cnc, "ZipList.xml")));
            using (ZipFile z = new ZipFile(zip))
            {
                // Entry order inside the zip is not asserted, so names are sorted first.
                Assert.Equal(new[] { "bom.cxz", "bom.xml" }, z.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            }
            // Zipping also leaves design.dsg in the crm folder.
            Assert.True(File.Exists(Path.Combine(crm, "design.dsg")));

            // Adds a required plan.pdf that crm does not contain; the result then becomes "2".
            File.WriteAllText(Path.Combine(cnc, "ZipList.xml"), ZipList.Replace("</ZipList>", @"<Var name=""plan.pdf"" level=""0"" mustexist=""1"" type=""pdf"" /></ZipList>"));
            Assert.Equal("2", ZipHelper.CYNENORCreateZip(crm, zip, Path.Combine(cnc, "ZipList.xml")));
        }

        [Fact]
        public void ValidationFindsLinesThatLackNameMaterialOrSize()
        {
            // Only the empty name, the null colour and the zero width are expected to be flagged.
            // Both "cleared", with empty colour and base, and the 成品配饰 accessory with no material
            // pass.
            List<ReportDataModel> lines = new List<ReportDataModel>
            {
                new ReportDataModel { Name = "ok", ColorName = "白", BaseName = "板", Length = "600", Width = "400", Thick = "18" },
                new ReportDataModel { Name = "cleared", ColorName = "", BaseName = "", Length = "600", Width = "400", Thick = "18" },
                new ReportDataModel { Name = "accessory", GoodsType = "成品配饰", Length = "10", Width = "10", Thick = "10" },
                new ReportDataModel { Name = "", ColorName = "白", BaseName = "板", Length = "600", Width = "400", Thick = "18" },
                new ReportDataModel { Name = "nocolour", BaseName = "板", Length = "600", Width = "400", Thick = "18" },
                new ReportDataModel { Name = "nosize", ColorName = "白", BaseName = "板", Length = "600", Width = "0", Thick = "18" },
            };
            // Flagged lines come back in input order.
            Assert.Equal(new[] { "", "nocolour", "nosize" }, ValidateProduct.GetValidateTextNew(lines).Select(e => e.Name));
        }
    }
}
