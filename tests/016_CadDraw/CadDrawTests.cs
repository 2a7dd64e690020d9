/*
 * Drives the CadInfo drawing jobs on scenes built from XML strings: ServerCADdraw,
 * DrawHoleSiteNew, CADThreeViews, MesaDrawCad and RunBatch. Part and Cabinet compose groups, Scene
 * writes them as a SceneBOM file, and Config writes a config.xml whose Epath points into the
 * test's temporary folder. Each job gets an AcadApplication, and the drawings it writes are text
 * files of tab separated entity lines, which Entities splits and MinCorner measures. The tests
 * check the entity kinds, counts, positions, sizes and operation chains, and the names and folders
 * of the files written. CadInfo.DoorPath is static, so the class runs in a collection with
 * parallelization off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using AutoCAD;
using CadDraw;
using Xunit;

namespace Tests.CadDraw
{
    /// <summary>
    /// The drawing jobs run against the recording AutoCAD stand-in; each test reads the drawing
    /// the stand-in wrote at the path given to SaveAs or PlotToFile.
    /// Under Mono run with MONO_IOMAP=all: the jobs take Windows style "\Config\config.xml" paths.
    /// </summary>
    [Collection("CadDraw statics")]
    public class CadDrawTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance. The constructor adds the Config subfolder that Config
        /// writes into, and Dispose ignores any error from the recursive delete.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cad016_" + Guid.NewGuid().ToString("N"));

        public CadDrawTests() { Directory.CreateDirectory(Path.Combine(dir, "Config")); }

        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        /// <summary>The shipped config.xml exporting into this test's folder, with one setting changed if given; returns the path as the jobs take it.</summary>
        private string Config(string setting = null, string value = null)
        {
            var doc = new XmlDocument();
            // The shipped file is loaded from 016_CadDraw/Config under the test's base directory.
            // Only Epath and the optional setting are changed, so every other option keeps its
            // shipped value.
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "016_CadDraw", "Config", "config.xml"));
            doc.SelectSingleNode("RootNode/Epath").InnerText = Path.Combine(dir, "export");
            // setting names a child of RootNode, such as DoorRemark or IsGroup, and value replaces
            // its text.
            if (setting != null) doc.SelectSingleNode("RootNode/" + setting).InnerText = value;
            doc.Save(Path.Combine(dir, "Config", "config.xml"));
            // The path is returned with backslashes, as the jobs take Windows style paths. The
            // views tests call Config only to write the file and pass dir itself.
            return dir + "\\Config\\config.xml";
        }

        /// <summary>
        /// Format string for one panel: {0} is the name, {1} the CNC code, {2} to {4} width, length
        /// and height, {5} to {7} the position, and {8} an optional DrillData block. Rotations are
        /// fixed at 0.
        /// </summary>
        private const string Panel = "<Object Name=\"{0}\" class=\"panel\"><CncCode Code=\"{1}\" /><Material ColorName=\"白\" MapDir=\"横纹\" />" +
            "<Transform width=\"{2}\" length=\"{3}\" height=\"{4}\" x=\"{5}\" y=\"{6}\" z=\"{7}\" ax=\"0\" ay=\"0\" az=\"0\" />{8}</Object>";

        private static string Part(string name, string code, double w, double l, double h, double x, double y, double z, string drills = "")
        {
            // The invariant culture keeps decimal points as dots on any machine. The DrillData
            // wrapper is left out when there are no drills.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, Panel, name, code, w, l, h, x, y, z,
                drills == "" ? "" : "<DrillData>" + drills + "</DrillData>");
        }

        /// <summary>A cabinet: two sides, a bottom and a top, placed at x.</summary>
        private static string Cabinet(string name, double x, string drills = "", string groupId = "1", string extra = "")
        {
            // Every cabinet is 800 x 560 x 2000. The side boards are 18 thick at x 0 and x 782
            // (800 - 18). The bottom and top are 764 wide (800 - 2 x 18) from x 18, with the top
            // at z 1982 (2000 - 18). Only the left side gets the drills. extra goes inside the
            // ComposeGroup after the carcass, where tests put doors and VarLists.
            return "<ComposeGroup Name=\"" + name + "\" GoodsType=\"衣柜\" GroupID=\"" + groupId + "\" NodeID=\"" + groupId + "\">" +
                "<Transform width=\"800\" length=\"560\" height=\"2000\" x=\"" + x + "\" y=\"0\" z=\"0\" az=\"0\" />" +
                "<SingleGroup Name=\"柜体\" GoodsType=\"柜体\" ColorName=\"白\" BaseName=\"颗粒板\"><Transform width=\"800\" length=\"560\" height=\"2000\" x=\"0\" y=\"0\" z=\"0\" />" +
                Part("左侧板", name + "01", 18, 560, 2000, 0, 0, 0, drills) +
                Part("右侧板", name + "02", 18, 560, 2000, 782, 0, 0) +
                Part("底板", name + "03", 764, 560, 18, 18, 0, 0) +
                Part("顶板", name + "04", 764, 560, 18, 18, 0, 1982) +
                "</SingleGroup>" + extra + "</ComposeGroup>";
        }

        private string Scene(string name, params string[] groups)
        {
            string path = Path.Combine(dir, name + ".xml");
            // The OrderCode is left empty, and the outputs in these tests carry the file name
            // (order, A, B).
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><SceneBOM OrderCode=\"\">" + string.Concat(groups) + "</SceneBOM>");
            return path;
        }

        /// <summary>The entity lines of a recorded drawing, split into their tab separated fields.</summary>
        private static List<string[]> Entities(string file)
        {
            Assert.True(File.Exists(file), file + " was not written");
            // Lines starting with # and blank lines are skipped. As the assertions read the rest,
            // field 0 is the entity kind and field 5 the points. Fields 6 and 7 hold properties
            // such as Size= or Radius= and the chain of operations applied.
            return File.ReadAllLines(file).Where(l => !l.StartsWith("#") && l != "").Select(l => l.Split('\t')).ToList();
        }

        private static double[] MinCorner(string[] e)
        {
            // Points are "x,y,z" separated by ';'. The corner taken is the minimum on each axis
            // over all points, which for a box is its lowest corner whatever order the vertices
            // come in.
            var pts = e[5].Split(';').Select(p => p.Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToList();
            return new[] { pts.Min(p => p[0]), pts.Min(p => p[1]), pts.Min(p => p[2]) };
        }

        [Fact]
        public void ServerCADdraw_DrawsPanelsAsBoxesAtTheirPlaces_WithDimensions_AndSaves()
        {
            // Two cabinets, the second at x 1000 with GroupID 2, so 2 x 4 = 8 boxes.
            string xml = Scene("order", Cabinet("A", 0), Cabinet("B", 1000, "", "2"));
            Directory.CreateDirectory(Path.Combine(dir, "out"));

            // The save path has no extension, and the job writes order.dwg and order.pdf beside
            // it.
            CadInfo.ServerCADdraw(xml, new AcadApplication(), Path.Combine(dir, "out", "order"), false, false, Config());

            var ents = Entities(Path.Combine(dir, "out", "order.dwg"));
            var boxes = ents.Where(e => e[0] == "Box").ToList();
            Assert.Equal(8, boxes.Count);
            // the right side board of the second cabinet: cabinet x 1000 + own x 782
            Assert.Contains(boxes, b => MinCorner(b).SequenceEqual(new double[] { 1782, 0, 0 }) && b[6].Contains("Size=18x560x2000"));
            // An aligned dimension reading 800, the cabinet's width.
            Assert.Contains(ents, e => e[0] == "DimAligned" && e[4] == "800");
            Assert.True(File.Exists(Path.Combine(dir, "out", "order.pdf")));
        }

        [Fact]
        public void ServerCADdraw_ThatCannotSave_FailsAndClosesTheDrawing()
        {
            string xml = Scene("order", Cabinet("A", 0));
            // the save path is taken by a folder
            Directory.CreateDirectory(Path.Combine(dir, "out", "order.dwg"));
            var acad = new AcadApplication();

            // Saving onto a folder throws. The exception must reach the caller, and the document
            // opened for the job must already be closed, leaving the application with no
            // documents.
            Assert.ThrowsAny<Exception>(() => CadInfo.ServerCADdraw(xml, acad, Path.Combine(dir, "out", "order"), false, false, Config()));
            Assert.Equal(0, acad.Documents.Count);
        }

        [Fact]
        public void ServerCADdraw_WithDoorLabels_DrawsADoorGroupWithoutTransform()
        {
            // The door SingleGroup has no Transform of its own; only its leaf sits at y -18, in
            // front of the carcass. With DoorRemark on it is still drawn, giving 4 + 1 = 5 boxes.
            string door = "<SingleGroup Name=\"掩门\" GoodsType=\"掩门\" OpenDir=\"左开\">" + Part("门板", "D01", 400, 18, 2000, 0, -18, 0) + "</SingleGroup>";
            string xml = Scene("order", Cabinet("A", 0, "", "1", door));
            Directory.CreateDirectory(Path.Combine(dir, "out"));

            CadInfo.ServerCADdraw(xml, new AcadApplication(), Path.Combine(dir, "out", "order"), false, false, Config("DoorRemark", "true"));

            Assert.Equal(5, Entities(Path.Combine(dir, "out", "order.dwg")).Count(e => e[0] == "Box"));
        }

        /// <summary>
        /// A hole of diameter 15 and depth 12 on face 0 at y 37, z 100. It is drawn as a cylinder
        /// of radius 7.5.
        /// </summary>
        private const string Hole = "<Drill Name=\"三合一\" Diam=\"15\" Depth=\"12\"><Transform x=\"0\" y=\"37\" z=\"100\" x0=\"0\" y0=\"37\" z0=\"100\" face=\"0\" /></Drill>";

        [Fact]
        public void DrawHoleSiteNew_WithDxf_DrawsHolesAndWritesOneDxfPerPanel()
        {
            // A slot 6 wide and 8 deep on face 2, running 500 along z from z 100 to z 600.
            string slot = "<Drill Name=\"开槽\" Diam=\"6\" Depth=\"8\" Length=\"500\"><Transform x0=\"0\" y0=\"30\" z0=\"100\" face=\"2\" " +
                "x01=\"0\" y01=\"30\" z01=\"100\" x02=\"0\" y02=\"30\" z02=\"600\" /></Drill>";
            string xml = Scene("order", Cabinet("A", 0, Hole + slot));

            // The last argument 2 is the one both DXF tests pass. order.dwg is searched for
            // anywhere under out, and Single requires exactly one match.
            CadInfo.DrawHoleSiteNew(xml, new AcadApplication(), Path.Combine(dir, "out"), false, false, Config(), null, 2);

            string main = Directory.GetFiles(Path.Combine(dir, "out"), "order.dwg", SearchOption.AllDirectories).Single();
            Assert.Single(Entities(main), e => e[0] == "Cylinder" && e[6].Contains("Radius=7.5"));
            // the slot is cut out of the side board before the board is put in place
            Assert.Single(Entities(main), e => e[0] == "Box" && e[7].StartsWith("acSubtraction:") && e[7].EndsWith(",TransformBy"));
            // panel number 0 (no PanelNo variable): <out>\<xml name>\0\<xml name><CNC code>.dxf
            string[] dxf = Directory.GetFiles(Path.Combine(dir, "out", "order", "0"), "*.dxf").Select(Path.GetFileName).OrderBy(f => f).ToArray();
            // One DXF per carcass panel, named by the XML name followed by the panel's CNC code.
            Assert.Equal(new[] { "orderA01.dxf", "orderA02.dxf", "orderA03.dxf", "orderA04.dxf" }, dxf);
            var side = Entities(Path.Combine(dir, "out", "order", "0", "orderA01.dxf"));
            Assert.Contains(side, e => e[0] == "LWPolyline" && e[2] == "PANEL0");
            // the side board stands across (X thinnest): its outline is its 2000x560 face, the hole at (z, y)
            Assert.Contains(side, e => e[0] == "Circle" && e[2] == "DRILL" && e[5] == "100,37,0");
        }

        [Fact]
        public void DrawHoleSiteNew_WithDxf_WritesTheDxfsOfAComposeList()
        {
            // a compose list carries no order code: the DXFs are named by the XML name
            string xml = Scene("order", Cabinet("A", 0, Hole));
            // The root is swapped from SceneBOM to ComposeList with the same groups inside.
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<SceneBOM OrderCode=\"\">", "<ComposeList>").Replace("</SceneBOM>", "</ComposeList>"));

            CadInfo.DrawHoleSiteNew(xml, new AcadApplication(), Path.Combine(dir, "out"), false, false, Config(), null, 2);

            Assert.Equal(4, Directory.GetFiles(Path.Combine(dir, "out", "order", "0"), "order*.dxf").Length);
        }

        [Fact]
        public void CADThreeViews_WritesOneDrawingPerGroup()
        {
            string xml = Scene("order", Cabinet("A", 0), Cabinet("B", 1000, "", "2"));
            // CADThreeViews takes the folder rather than a config path, so Config is called only
            // to write dir\Config\config.xml.
            Config();

            bool ok;
            // Success is reported through the out parameter.
            CadInfo.CADThreeViews(xml, new AcadApplication(), out ok, dir);

            Assert.True(ok);
            // with AutoSaveCad the views go to a folder of the file name and time under the export folder
            var views = Directory.GetFiles(Path.Combine(dir, "export"), "order-*.dwg", SearchOption.AllDirectories).OrderBy(f => f).ToList();
            // One view per ComposeGroup, each named by its GroupID.
            Assert.Equal(new[] { "order-1.dwg", "order-2.dwg" }, views.Select(Path.GetFileName));
            // The folder holding the views is named by the file name followed by 14 digits.
            Assert.Matches(@"^order\d{14}$", Path.GetFileName(Path.GetDirectoryName(views[0])));
            // order-2 holds cabinet B alone: its 4 boxes, with the left side's lowest corner at
            // the cabinet's x of 1000.
            Assert.Equal(4, Entities(views[1]).Count(e => e[0] == "Box"));
            Assert.Contains(Entities(views[1]), e => e[0] == "Box" && MinCorner(e).SequenceEqual(new double[] { 1000, 0, 0 }));
        }

        [Fact]
        public void CADThreeViews_ByHeads_AddsTzlxCabinetToEveryFreeGroup()
        {
            // Builds a VarList carrying a Tzlx value, which goes into each cabinet's ComposeGroup
            // through extra.
            Func<string, string> tzlx = v => "<VarList><Var NickName=\"Tzlx\" Value=\"" + v + "\" /></VarList>";
            string xml = Scene("order", Cabinet("A", 0, "", "1", tzlx("0")), Cabinet("B", 1000, "", "2", tzlx("0")), Cabinet("C", 2000, "", "3", tzlx("1")));
            // With IsGroup at 2, the three cabinets give only two files.
            Config("IsGroup", "2");

            bool ok;
            CadInfo.CADThreeViews(xml, new AcadApplication(), out ok, dir);

            Assert.True(ok);
            // C (Tzlx 1) is drawn with each of A and B, not alone
            var views = Directory.GetFiles(Path.Combine(dir, "export"), "order-*.dwg", SearchOption.AllDirectories).OrderBy(f => f).ToList();
            Assert.Equal(new[] { "order-1.dwg", "order-2.dwg" }, views.Select(Path.GetFileName));
            // Each file holds C's left side at x 2000, and order-2 also holds B's at x 1000.
            Assert.All(views, v => Assert.Contains(Entities(v), e => e[0] == "Box" && MinCorner(e).SequenceEqual(new double[] { 2000, 0, 0 })));
            Assert.Contains(Entities(views[1]), e => e[0] == "Box" && MinCorner(e).SequenceEqual(new double[] { 1000, 0, 0 }));
        }

        [Fact]
        public void CADdrawDoors_AndMesaDrawCad_DrawDoorsAndCountertop()
        {
            // A hinge hole of diameter 35 on face 1 of the door leaf, at x 20, z 100.
            string hinge = "<Drill Name=\"门铰孔\" Diam=\"35\" Depth=\"12\"><Transform x=\"20\" y=\"0\" z=\"100\" x0=\"20\" y0=\"0\" z0=\"100\" face=\"1\" /></Drill>";
            // A group holding only a door: a 左开 SingleGroup with LinkCode M1 and one 400 x 18 x
            // 2000 leaf.
            string door = "<ComposeGroup Name=\"D\" GoodsType=\"衣柜\"><Transform width=\"800\" length=\"20\" height=\"2000\" x=\"0\" y=\"0\" z=\"0\" az=\"0\" />" +
                "<SingleGroup Name=\"掩门\" GoodsType=\"掩门\" OpenDir=\"左开\" LinkCode=\"M1\"><Transform width=\"400\" length=\"18\" height=\"2000\" x=\"0\" y=\"0\" z=\"0\" />" +
                Part("门板", "D01", 400, 18, 2000, 0, 0, 0, hinge) + "</SingleGroup></ComposeGroup>";
            // A countertop group at z 800. Its 1200 x 600 x 40 slab has a sink of diameter 400 on
            // face 5 at its centre (600, 300).
            string top = "<ComposeGroup Name=\"T\" GoodsType=\"橱柜\"><Transform width=\"1200\" length=\"600\" height=\"40\" x=\"0\" y=\"0\" z=\"800\" az=\"0\" />" +
                "<SingleGroup Name=\"台面\" GoodsType=\"台面\"><Transform width=\"1200\" length=\"600\" height=\"40\" x=\"0\" y=\"0\" z=\"0\" />" +
                Part("台面", "T01", 1200, 600, 40, 0, 0, 0, "<Drill Name=\"水槽\" Diam=\"400\" Depth=\"40\"><Transform x0=\"600\" y0=\"300\" z0=\"0\" face=\"5\" /></Drill>") +
                "</SingleGroup></ComposeGroup>";
            string xml = Scene("order", door, top);
            string config = Config();

            // the hole-site job draws the door sheets (<name>-1-门.dwg) with CADdrawDoors
            CadInfo.DrawHoleSiteNew(xml, new AcadApplication(), Path.Combine(dir, "out"), false, false, config, null, 0);
            // MesaDrawCad writes mesa.dwg from the path given without extension.
            CadInfo.MesaDrawCad(xml, new AcadApplication(), Path.Combine(dir, "mesa"), false, false, config);

            string doors = Directory.GetFiles(Path.Combine(dir, "out"), "order-1-门.dwg", SearchOption.AllDirectories).Single();
            // the door leaf with its hinge hole cut, put in place
            Assert.Contains(Entities(doors), e => e[0] == "Box" && e[6].Contains("Size=400x18x2000") && e[7].StartsWith("acSubtraction:") && e[7].EndsWith("TransformBy"));
            Assert.True(File.Exists(Path.ChangeExtension(doors, ".pdf")));
            var mesa = Entities(Path.Combine(dir, "mesa.dwg"));
            // the slab at the countertop's height, with the sink cut out of it
            Assert.Contains(mesa, e => e[0] == "Box" && e[6].Contains("Size=1200x600x40") && e[7].Contains("acSubtraction") && MinCorner(e)[2] == 800);
        }

        [Fact]
        public void DrawHoleSiteNew_TatamiLeftOpenDoorWithTwoHinges_TurnsItsHingeDimensionsAboutOnePoint()
        {
            // Hinges sit on face 4 at y 200 and y 450 of the flap, so the second dimension is 450
            // - 200 = 250.
            Func<double, string> hinge = y => "<Drill Name=\"门铰孔\" Diam=\"35\" Depth=\"12\"><Transform x=\"0\" y=\"" + y + "\" z=\"0\" x0=\"0\" y0=\"" + y + "\" z0=\"0\" face=\"4\" /></Drill>";
            // The tatami group is turned az 90, so the hinge dimensions turn with it. Its flap
            // sits at y 100 and z 400.
            string tatami = "<ComposeGroup Name=\"TT\" GoodsType=\"榻榻米\"><Transform width=\"1000\" length=\"1000\" height=\"400\" x=\"0\" y=\"0\" z=\"0\" az=\"90\" />" +
                "<SingleGroup Name=\"翻门\" GoodsType=\"榻榻米翻门\" OpenDir=\"左开\"><Transform width=\"1000\" length=\"500\" height=\"18\" x=\"0\" y=\"100\" z=\"400\" />" +
                Part("门板", "D01", 1000, 500, 18, 0, 100, 400, hinge(200) + hinge(450)) + "</SingleGroup></ComposeGroup>";
            string xml = Scene("order", tatami);

            CadInfo.DrawHoleSiteNew(xml, new AcadApplication(), Path.Combine(dir, "out"), false, false, Config(), null, 0);

            string doors = Directory.GetFiles(Path.Combine(dir, "out"), "order-1*.dwg", SearchOption.AllDirectories).Single();
            // the chain from the group's edge to the first hinge (100) and on to the second (250) is turned with the group as one line
            var dims = Entities(doors).Where(e => e[0] == "DimAligned").ToList();
            // Each DimAligned keeps its two points in field 5 as start;end. The end of the 100
            // dimension must equal the start of the 250 one, which holds only if both were turned
            // about the same point.
            Assert.Equal(dims.Single(e => e[4] == "100")[5].Split(';')[1], dims.Single(e => e[4] == "250")[5].Split(';')[0]);
        }

        [Fact]
        public void Batch_DrawsEveryJobOfTwoScenes_EachIntoItsOwnFolders()
        {
            // read holds the input scenes and export the main drawings and views. door is the
            // DoorPath root for hole site sheets and DXFs.
            string read = Path.Combine(dir, "read"), export = Path.Combine(dir, "export"), door = Path.Combine(dir, "door");
            Directory.CreateDirectory(read);
            // A second three-in-one hole near the top, at z 1800, with no x0, y0 or z0.
            string high = "<Drill Name=\"三合一\" Diam=\"15\" Depth=\"12\"><Transform x=\"0\" y=\"37\" z=\"1800\" face=\"0\" /></Drill>";
            // A door group with its own Transform at y -18, placed inside cabinet A through extra.
            string doorGroup = "<SingleGroup Name=\"掩门\" GoodsType=\"掩门\" OpenDir=\"左开\"><Transform width=\"400\" length=\"18\" height=\"2000\" x=\"0\" y=\"-18\" z=\"0\" />" +
                Part("门板", "D01", 400, 18, 2000, 0, 0, 0) + "</SingleGroup>";
            string top = "<ComposeGroup Name=\"T\" GoodsType=\"橱柜\" GroupID=\"2\"><Transform width=\"1200\" length=\"600\" height=\"40\" x=\"1000\" y=\"0\" z=\"800\" az=\"0\" />" +
                "<SingleGroup Name=\"台面\" GoodsType=\"台面\"><Transform width=\"1200\" length=\"600\" height=\"40\" x=\"0\" y=\"0\" z=\"0\" />" +
                Part("台面", "T01", 1200, 600, 40, 0, 0, 0) + "</SingleGroup></ComposeGroup>";
            // Scene writes into dir, and each file is then moved into read, so the batch sees only
            // A.xml and B.xml. Scene A holds cabinet A with two holes and a door, plus cabinet C
            // at 1000. Scene B holds cabinet B and a countertop at x 1000, z 800.
            File.Move(Scene("A", Cabinet("A", 0, Hole + high, "1", doorGroup), Cabinet("C", 1000, "", "2")), Path.Combine(read, "A.xml"));
            File.Move(Scene("B", Cabinet("B", 0), top), Path.Combine(read, "B.xml"));
            // DoorPath is static, so finally resets it even when the assertion fails. RunBatch
            // returns 2, one per scene.
            CadInfo.DoorPath = door;
            try { Assert.Equal(2, CadInfo.RunBatch(read, export, Config(), CancellationToken.None)); }
            finally { CadInfo.DoorPath = null; }

            // Parses "x,y" or "x,y,z" into doubles.
            Func<string, double[]> pt = p => p.Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            foreach (string s in new[] { "A", "B" })
            {
                // Each processed scene is moved into read\done.
                Assert.True(File.Exists(Path.Combine(read, "done", s + ".xml")));
                // A has 4 + 4 carcass boxes plus 1 door, which makes 9. B has 4 carcass boxes plus
                // 1 countertop, which makes 5.
                Assert.Equal(s == "A" ? 9 : 5, Entities(Path.Combine(export, s + ".dwg")).Count(e => e[0] == "Box"));
                Assert.True(File.Exists(Path.Combine(export, s + ".pdf")));
                // hole sites, door sheets and views in folders of the scene's name and time: under Epath (views job) and DoorPath (DXF job)
                Func<string, string[]> own = root => Directory.GetDirectories(root).Where(d => System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileName(d), "^" + s + @"\d{14}$"))
                    .SelectMany(d => Directory.GetFiles(d)).Select(Path.GetFileName).ToArray();
                Assert.Contains(s + ".dwg", own(door));
                Assert.Superset(new HashSet<string> { s + ".dwg", s + "-1.dwg", s + "-2.dwg" }, new HashSet<string>(own(export)));
                // Only A has a door, so only A has door sheets, and it has them under both roots.
                Assert.Equal(s == "A", own(export).Any(f => f.EndsWith("-门.dwg")) && own(door).Any(f => f.EndsWith("-门.dwg")));
                // Only B has a countertop, drawn to <export>\B-台面.dwg.
                Assert.Equal(s == "B", File.Exists(Path.Combine(export, s + "-台面.dwg")));
                // one DXF per carcass panel (not the door), each hole inside the panel's outline
                foreach (string code in s == "A" ? new[] { "A01", "A02", "A03", "A04", "C01", "C02", "C03", "C04" } : new[] { "B01", "B02", "B03", "B04" })
                {
                    var ents = Entities(Path.Combine(door, s, "0", s + code + ".dxf"));
                    // max holds the largest x and y over the outline's vertices. Each circle
                    // centre must lie strictly between 0 and those values.
                    double[] max = ents.Single(e => e[0] == "LWPolyline")[5].Split(';').Select(pt)
                        .Aggregate((m, p) => new[] { Math.Max(m[0], p[0]), Math.Max(m[1], p[1]) });
                    Assert.All(ents.Where(e => e[0] == "Circle").Select(e => pt(e[5])),
                        c => Assert.True(c[0] > 0 && c[0] < max[0] && c[1] > 0 && c[1] < max[1], string.Join(",", c)));
                }
                // The door leaf gets no DXF.
                Assert.False(File.Exists(Path.Combine(door, s, "0", s + "D01.dxf")));
            }
            // A01 carries both holes, the one at z 100 and the one at z 1800.
            Assert.Equal(2, Entities(Path.Combine(door, "A", "0", "AA01.dxf")).Count(e => e[0] == "Circle"));
            Assert.Contains(Entities(Path.Combine(export, "B-台面.dwg")), e => e[0] == "Box" && e[6].Contains("Size=1200x600x40"));
        }
    }

    [CollectionDefinition("CadDraw statics", DisableParallelization = true)]
    public class CadDrawStatics { }
}
