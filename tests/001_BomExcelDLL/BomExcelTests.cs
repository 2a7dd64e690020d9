/*
 * Tests the BomExcel export jobs and ExcelHelperSELTETEC by writing a material list to a new .xls
 * under the temp folder and reading it back with NPOI's HSSFWorkbook. Most tests load
 * data/bom.xml, edit its XML in memory by copying cabinets, groups or objects and changing
 * attributes, then save it as bom.xml beside the target .xls. Export then runs the maker's job,
 * which it finds by reflection from the maker name. The assertions find rows by a cell's exact
 * text with RowWith and check sheet names, counts, merged regions and column values. Each TempXls
 * call makes its own folder, so tests never share input or output files.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BomExcelDLL;
using BomExcelDLL.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests.BomExcelDLL
{
    public class BomExcelTests
    {
        /// <summary>
        /// Fixture files are read from 001_BomExcelDLL\data under the test assembly's base
        /// directory, so they must be present in the build output.
        /// </summary>
        static string Data(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "001_BomExcelDLL", "data", name);

        /// <summary>
        /// Every call creates a new GUID-named folder under the temp path, so a bom.xml or
        /// mlset.xml saved beside the returned .xls cannot collide with another test's files.
        /// </summary>
        static string TempXls()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bomexcel_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "物料清单.xls");
        }

        /// <summary>
        /// The existence check comes first, so a job that writes nothing fails with that message
        /// rather than a file-not-found error; the stream is closed once the workbook has been
        /// loaded into memory.
        /// </summary>
        static HSSFWorkbook Read(string xls)
        {
            Assert.True(File.Exists(xls), "the job wrote no file");
            using (var fs = File.OpenRead(xls))
                return new HSSFWorkbook(fs);
        }

        /// <summary>Saves doc as bom.xml beside a new .xls path, runs the maker's job and returns the .xls path.</summary>
        static string Export(string maker, XDocument doc, string mlpath = "")
        {
            string xls = TempXls();
            string bom = Path.Combine(Path.GetDirectoryName(xls), "bom.xml");
            doc.Save(bom);
            // The job is found by the name "ToBomExcel" plus the maker and invoked as a static
            // method with (bom, xls, mlpath). Any exception it throws reaches the caller wrapped
            // in TargetInvocationException. An unknown maker makes GetMethod return null, so the
            // Invoke call then throws NullReferenceException.
            typeof(BomExcel).GetMethod("ToBomExcel" + maker).Invoke(null, new object[] { bom, xls, mlpath });
            return xls;
        }

        /// <summary>
        /// Names come back in workbook order, which lets the tests compare the leading sheets
        /// position by position.
        /// </summary>
        static string[] SheetNames(IWorkbook wb) => Enumerable.Range(0, wb.NumberOfSheets).Select(i => wb.GetSheetName(i)).ToArray();

        /// <summary>The cells of the first row of the sheet whose cells hold the given text.</summary>
        static string[] RowWith(ISheet sheet, string text)
        {
            // Rows 0 through LastRowNum inclusive are scanned and missing rows are skipped; a row
            // matches only if some cell's ToString equals the text exactly, and null means no row
            // matched.
            for (int r = 0; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                string[] cells = row.Cells.Select(c => c.ToString()).ToArray();
                if (cells.Contains(text)) return cells;
            }
            return null;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Cynenor_WritesListSheets_AndCutListOnlyWhenMLSetAsksForIt(bool withMLSet)
        {
            string xls = TempXls();
            // Without a settings file, the job gets a GUID-named path that does not exist. The
            // 电子锯开料清单 sheet must appear only when mlset.xml is given, and the check below tests
            // this both ways.
            BomExcel.ToBomExcelCynenor(Data("bom.xml"), xls, withMLSet ? Data("mlset.xml") : Path.Combine(Path.GetTempPath(), "none_" + Guid.NewGuid().ToString("N") + ".xml"));

            var wb = Read(xls);
            string[] sheets = SheetNames(wb);
            // Only the first four sheet names are fixed, because the optional cut-list sheet may
            // follow them.
            Assert.Equal(new[] { "BOM", "柜体清单明细", "五金清单", "装饰部件清单" }, sheets.Take(4).ToArray());
            Assert.Equal(withMLSet, sheets.Contains("电子锯开料清单"));
            string[] panel = RowWith(wb.GetSheet("柜体清单明细"), "左侧板");
            Assert.NotNull(panel);
            Assert.Contains("720", panel);
            Assert.Contains("DD2024001N001A", panel);
            Assert.NotNull(RowWith(wb.GetSheet("BOM"), "铰链"));
        }

        [Fact]
        public void Seltetec_WritesTheFile_WithPanelRows()
        {
            string xls = TempXls();
            BomExcel.ToBomExcelSeltetec(Data("bom.xml"), xls, "");

            var wb = Read(xls);
            Assert.Equal(new[] { "BOM", "柜体清单明细", "五金清单", "装饰部件清单" }, SheetNames(wb).Take(4).ToArray());
            string[] panel = RowWith(wb.GetSheet("柜体清单明细"), "左侧板");
            // The third to eighth cells of the 左侧板 row must match in this order; the first two
            // cells are not checked.
            Assert.Equal(new[] { "18", "左侧板", "720", "560", "颗粒板", "暖白" }, panel.Skip(2).Take(6).ToArray());
        }

        [Theory]
        [InlineData("Cynenor")]
        [InlineData("Seltetec")]
        public void DrawerOnlyGroup_MergesItsLabelRow_AndLaterGroupsStay(string maker)
        {
            // 抽屉柜 holds only a drawer, so the drawer's label and first panel share the group's name row.
            var doc = XDocument.Load(Data("bom.xml"));
            // Two copies of the first cabinet are placed right after it. 抽屉柜 (ID 2) is cut down to
            // one 抽屉 group, and 吊柜 (ID 3) stays whole, which proves that rows after the merged
            // group are still written.
            XElement cabinet = doc.Root.Element("ComposeGroup");
            var drawer = new XElement(cabinet);
            drawer.SetAttributeValue("Name", "抽屉柜");
            drawer.SetAttributeValue("ID", "2");
            XElement single = drawer.Element("SingleGroup");
            single.SetAttributeValue("GoodsType", "抽屉");
            single.SetAttributeValue("Name", "抽屉一");
            // In the drawer's group, only objects named 左侧板 or 底板 are kept.
            single.Elements("Object").Where(o => (string)o.Attribute("Name") != "左侧板" && (string)o.Attribute("Name") != "底板").Remove();
            var wall = new XElement(cabinet);
            wall.SetAttributeValue("Name", "吊柜");
            wall.SetAttributeValue("ID", "3");
            cabinet.AddAfterSelf(drawer, wall);

            ISheet body = Read(Export(maker, doc)).GetSheet("柜体清单明细");
            Assert.NotNull(RowWith(body, "吊柜-3"));
            // First throws if no row has 抽屉一 in its second cell; the ?. operators skip missing
            // rows and cells instead of failing. The same row's first cell must be the cabinet
            // name and ID joined by a hyphen, 抽屉柜-2.
            int label = Enumerable.Range(0, body.LastRowNum + 1).First(r => body.GetRow(r)?.GetCell(1)?.ToString() == "抽屉一");
            Assert.Equal("抽屉柜-2", body.GetRow(label).GetCell(0).ToString());
            // Some merged region must start in column 1 at the label row and end one row below it.
            Assert.Contains(Enumerable.Range(0, body.NumMergedRegions).Select(body.GetMergedRegion), m => m.FirstColumn == 1 && m.FirstRow == label && m.LastRow == label + 1);
        }

        [Fact]
        public void Cynenor_TwoEqualHandlesShow2()
        {
            var doc = XDocument.Load(Data("bom.xml"));
            // Single requires bom.xml to hold exactly one 拉手. An identical copy is added right
            // after it, and the 五金清单 row must show the pair as 2 in its fourth cell.
            XElement handle = doc.Descendants("Object").Single(o => (string)o.Attribute("Name") == "拉手");
            handle.AddAfterSelf(new XElement(handle));

            Assert.Equal("2", RowWith(Read(Export("Cynenor", doc)).GetSheet("五金清单"), "拉手")[3]);
        }

        [Theory]
        [InlineData("Cynenor")]
        [InlineData("Seltetec")]
        [InlineData("Calrorex")]
        [InlineData("EvlaDex")]
        public void SlidingDoorPartWithoutMaterial_GetsARowWithNoColour(string maker)
        {
            // 拉手 has no Material.
            var doc = XDocument.Load(Data("bom.xml"));
            XElement cabinet = doc.Root.Element("ComposeGroup");
            // A copy of the first SingleGroup becomes a 移门 group named 推拉门, so every maker's job
            // writes a 移门 sheet. There, the 拉手 row's second and third cells must be empty.
            var door = new XElement(cabinet.Element("SingleGroup"));
            door.SetAttributeValue("GoodsType", "移门");
            door.SetAttributeValue("SubType", "移门");
            door.SetAttributeValue("Name", "推拉门");
            cabinet.Add(door);

            Assert.Equal(new[] { "拉手", "", "" }, RowWith(Read(Export(maker, doc)).GetSheet("移门"), "拉手").Take(3).ToArray());
        }

        [Theory]
        [InlineData("Cynenor")]
        [InlineData("Seltetec")]
        public void UnreadableSettingsFile_TheListIsStillWritten(string maker)
        {
            // An empty settings file cannot be read, so the job gets no settings.
            string mlset = Path.Combine(Path.GetDirectoryName(TempXls()), "mlset.xml");
            // An empty file is not well-formed XML; the test passes only if the panel rows are
            // still written.
            File.WriteAllText(mlset, "");

            string xls = Export(maker, XDocument.Load(Data("bom.xml")), mlset);
            Assert.NotNull(RowWith(Read(xls).GetSheet("柜体清单明细"), "左侧板"));
        }

        [Fact]
        public void Calrorex_CutSizes_AndAPanelWithFewVarsDoesNotEndTheSheet()
        {
            // 背板 keeps only Length, Width and Thickness.
            var doc = XDocument.Load(Data("bom.xml"));
            doc.Descendants("Object").Single(o => (string)o.Attribute("Name") == "背板").Elements("Var").Skip(3).Remove();
            string xls = TempXls();
            string bom = Path.Combine(Path.GetDirectoryName(xls), "bom.xml");
            doc.Save(bom);
            BomExcel.ToBomExcelCalrorex(bom, xls, "");

            ISheet body = Read(xls).GetSheet("柜体清单明细");
            // The cut sizes 718 and 558 are two less than the 720 and 560 that the other tests
            // read for the same panel.
            Assert.Equal(new[] { "左侧板", "颗粒板", "暖白", "718", "558", "18" }, RowWith(body, "左侧板").Take(6).ToArray());
            // With its other vars gone, 背板 still gets a row: its cut length and width are empty,
            // and the thickness 5 remains.
            Assert.Equal(new[] { "背板", "中纤板", "暖白", "", "", "5" }, RowWith(body, "背板").Take(6).ToArray());
        }

        /// <summary>
        /// Does the same as Export with the job called directly, and returns the workbook that was
        /// read back.
        /// </summary>
        static HSSFWorkbook Calrorex(XDocument doc)
        {
            string xls = TempXls();
            string bom = Path.Combine(Path.GetDirectoryName(xls), "bom.xml");
            doc.Save(bom);
            BomExcel.ToBomExcelCalrorex(bom, xls, "");
            return Read(xls);
        }

        [Fact]
        public void Calrorex_BomSheet_EachRoomListsItsOwnCabinets()
        {
            // A copy of the first cabinet named 衣柜 goes into room 2, and the root's rooms
            // attribute names two rooms. BOM rows 1 to LastRowNum are then read as cell 1 joined
            // to cell 2, and empty joins are dropped.
            var doc = XDocument.Load(Data("bom.xml"));
            var wardrobe = new XElement(doc.Root.Element("ComposeGroup"));
            wardrobe.SetAttributeValue("Name", "衣柜");
            wardrobe.SetAttributeValue("RoomNumber", "2");
            doc.Root.Add(wardrobe);
            doc.Root.SetAttributeValue("rooms", "厨房,卧室");

            ISheet bom = Calrorex(doc).GetSheet("BOM");
            // Each room's name row must be followed only by its own cabinet, giving 厨房, 地柜, 卧室, 衣柜
            // in this order.
            var rooms = Enumerable.Range(1, bom.LastRowNum).Select(r => bom.GetRow(r)).Where(r => r != null)
                .Select(r => r.GetCell(1)?.ToString() + r.GetCell(2)?.ToString()).Where(t => t != "");
            Assert.Equal(new[] { "厨房", "地柜", "卧室", "衣柜" }, rooms);
        }

        [Fact]
        public void Calrorex_TwoEqualPanelsShow2_AndTheirTwoConnectorsAndHandles2()
        {
            // 底板 gets a 三合一 link with Count 1 and is then duplicated, and two identical model 拉手
            // objects are inserted after it. The expected 2s show that each set of equal items
            // shares one row: the fourth cell in 五金清单, the seventh in 柜体清单明细.
            var doc = XDocument.Load(Data("bom.xml"));
            XElement bottom = doc.Descendants("Object").Single(o => (string)o.Attribute("Name") == "底板");
            bottom.Add(new XElement("LinkParts", new XElement("Link", new XAttribute("Name", "三合一"), new XAttribute("Number", "LJ01"), new XAttribute("Count", "1"))));
            bottom.AddAfterSelf(new XElement(bottom));
            var handle = new XElement("Object", new XAttribute("class", "model"), new XAttribute("Name", "拉手"), new XAttribute("ObjType", "五金"), new XAttribute("Count", "1"), new XAttribute("LinkCode", "LS1"),
                new[] { "128", "20", "30" }.Select(v => new XElement("Var", new XAttribute("Value", v))));
            bottom.AddAfterSelf(handle, new XElement(handle));

            var wb = Calrorex(doc);
            Assert.Equal("2", RowWith(wb.GetSheet("五金清单"), "拉手")[3]);
            Assert.Equal("2", RowWith(wb.GetSheet("柜体清单明细"), "底板")[6]);
            Assert.Equal("2", RowWith(wb.GetSheet("五金清单"), "三合一")[3]);
        }

        [Fact]
        public void Cynenor_PartsBrandsEndingInASemicolon_StillListsEveryPanel()
        {
            var doc = XDocument.Load(Data("bom.xml"));
            // PartsBrands ending in a semicolon is the case under test. The 缓冲铰链 link added to 左侧板
            // and the 铰链 row must both carry B1 in cell 49, and 底板 must still be listed.
            doc.Root.SetAttributeValue("PartsBrands", "铰链,B1;");
            doc.Descendants("SingleGroup").First().SetAttributeValue("GoodsType", "掩门");
            XElement side = doc.Descendants("Object").First(o => (string)o.Attribute("Name") == "左侧板");
            side.Add(new XElement("LinkParts", new XElement("Link", new XAttribute("Name", "缓冲铰链"), new XAttribute("Number", "JL01"))));

            ISheet bom = Read(Export("Cynenor", doc)).GetSheet("BOM");
            Assert.Equal("B1", RowWith(bom, "缓冲铰链")[49]);
            Assert.Equal("B1", RowWith(bom, "铰链")[49]);
            Assert.NotNull(RowWith(bom, "底板"));
        }

        [Fact]
        public void EvlaDex_WritesOneSheetPerCabinet()
        {
            string xls = TempXls();
            BomExcel.ToBomExcelEvlaDex(Data("bom.xml"), xls, "");

            var wb = Read(xls);
            // A single cabinet gives exactly three sheets. The per-cabinet sheet is named by the
            // cabinet name plus its ID: 地柜1 here, 地柜100 in the large-order test.
            Assert.Equal(new[] { "BOM", "装饰部件清单", "地柜1" }, SheetNames(wb));
            string[] panel = RowWith(wb.GetSheet("地柜1"), "左侧板");
            Assert.Equal(new[] { "1", "左侧板", "720", "560", "718", "558", "18" }, panel.Take(7).ToArray());
        }

        [Theory]
        [InlineData("Cynenor")]
        [InlineData("Seltetec")]
        [InlineData("Calrorex")]
        [InlineData("EvlaDex")]
        public void ALargeOrderIsStillWritten(string maker)
        {
            // 100 cabinets of 40 panels, no two of one size, give more bordered rows than an .xls
            // file can hold cell styles.
            var doc = XDocument.Load(Data("bom.xml"));
            // The first Object of the first cabinet is copied 39 times, and the cabinet is copied
            // for IDs 2 to 100.
            XElement cabinet = doc.Root.Element("ComposeGroup");
            XElement panel = cabinet.Descendants("Object").First();
            for (int n = 1; n < 40; n++)
                panel.AddAfterSelf(new XElement(panel));
            for (int id = 2; id <= 100; id++)
            {
                var copy = new XElement(cabinet);
                copy.SetAttributeValue("ID", id);
                doc.Root.Add(copy);
            }
            // Every Length var gets a running value 1, 2, 3 and so on across the whole document,
            // so no two panels are equal and no rows merge.
            int length = 0;
            foreach (XElement v in doc.Descendants("Var").Where(e => (string)e.Attribute("NickName") == "Length"))
                v.SetAttributeValue("Value", ++length);

            var wb = Read(Export(maker, doc));
            // This maker writes one sheet per cabinet, so its check uses the last cabinet's sheet.
            Assert.NotNull(RowWith(wb.GetSheet(maker == "EvlaDex" ? "地柜100" : "柜体清单明细"), "左侧板"));
        }

        [Theory]
        [InlineData("Cynenor")]
        [InlineData("Seltetec")]
        [InlineData("Calrorex")]
        [InlineData("EvlaDex")]
        public void AListThatCannotBeSavedIsReported(string maker)
        {
            // The GUID folder is never created, so saving the .xls throws
            // DirectoryNotFoundException, which reflection wraps. The job must let that exception
            // out instead of catching it.
            string xls = Path.Combine(Path.GetTempPath(), "bomexcel_" + Guid.NewGuid().ToString("N"), "物料清单.xls");
            var e = Assert.Throws<System.Reflection.TargetInvocationException>(() =>
                typeof(BomExcel).GetMethod("ToBomExcel" + maker).Invoke(null, new object[] { Data("bom.xml"), xls, "" }));
            Assert.IsType<DirectoryNotFoundException>(e.InnerException);
        }

        [Fact]
        public void CreateTableFormData_WritesOnlyTheVisibleConfiguredColumns()
        {
            string xls = TempXls();
            // colconfig.xml chooses the visible columns and their order. The header must be
            // exactly these four cells, and the 左侧板 row must be exactly four cells.
            ExcelHelperSELTETEC.CreateTableFormData(Data("bom.xml"), Data("colconfig.xml"), xls);

            ISheet sheet = Read(xls).GetSheet("物料清单");
            Assert.Equal(new[] { "部件名称", "开料长", "开料宽", "数量" }, sheet.GetRow(0).Cells.Select(c => c.ToString()).ToArray());
            Assert.Equal(new[] { "左侧板", "718", "558", "1" }, RowWith(sheet, "左侧板"));
        }
    }
}
