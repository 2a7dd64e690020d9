/*
 * Checks the GenerateDXF program from XML input to saved DXF. Each test writes a small SceneBOM of
 * panels and runs either Main through reflection or the public generateDXF. It then reads back the
 * saved LWPOLYLINE and compares its vertices and bulges with tan(sweep/4). A Shape is a list of
 * entries separated by semicolons: three fields for a straight point, or six for a point that
 * starts an arc (the point, a radius, a centre and a last flag). Main works from the current
 * directory and prints to the console, so its test swaps both and restores them in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using GenerateDXF;
using Xunit;

namespace Tests.GenerateDXFTests
{
    // Main changes the current directory and the console, so these tests run alone.
    [CollectionDefinition("GenerateDXF", DisableParallelization = true)]
    public class GenerateDxfCollection { }

    [Collection("GenerateDXF")]
    public class GenerateDxfTests : IDisposable
    {
        /// <summary>
        /// Outline of a panel with two rounded top corners. At (762.5,468.8) about centre
        /// (713.3,468.8) the start angle is 0°, and the next point (720.3,517.5) lies at
        /// atan2(48.7, 7) ≈ 81.8°. The sweep is therefore 81.8° and the bulge tan(81.8°/4) ≈ 0.373.
        /// The second arc, from 98.2° to 180° about (49.3,468.8), gives the same bulge.
        /// </summary>
        private const string ArcShape = "0.0,0.0,0.0;762.5,0.0,0.0;762.5,468.8,49.3,713.3,468.8,1;720.3,517.5,0.0;42.3,517.5,49.3,49.3,468.8,1;0.0,468.8,0.0";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh folder, which
        /// Dispose deletes with all its content.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dxf_" + Guid.NewGuid().ToString("N"));

        public GenerateDxfTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Wraps the panel Objects in the SceneBOM, ComposeGroup and SingleGroup nesting that the
        /// generator reads.
        /// </summary>
        private static string Bom(string objects)
        {
            return "<SceneBOM><ComposeGroup><SingleGroup>" + objects + "</SingleGroup></ComposeGroup></SceneBOM>";
        }

        /// <summary>
        /// Only objects of ObjType 异形板 become DXF files, as the Main test shows with its 板 object.
        /// id goes to NodeID and code to CncCode. cutShape is inserted raw, so a test can leave it
        /// out or give an empty CutShape.
        /// </summary>
        private static string Panel(string id, string code, string cutShape)
        {
            return "<Object ObjType=\"异形板\" NodeID=\"" + id + "\"><CncCode Code=\"" + code + "\"/>" + cutShape + "</Object>";
        }

        // Reads the LWPOLYLINE of a saved file: (x, y, bulge) per vertex, and the closed flag.
        private static List<double[]> ReadPolyline(string file, out int closed)
        {
            // The file is taken as pairs of lines, a DXF group code and then its value, two lines
            // at a time. An odd last line is ignored.
            string[] lines = File.ReadAllLines(file);
            var vertices = new List<double[]>();
            int count = -1;
            closed = -1;
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
                string value = lines[i + 1].Trim();
                double number;
                // TryParse leaves number at 0 for text values such as entity names, and those
                // lines fall through the codes below.
                double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                // Group code 90 is the vertex count and 70 the flags (1 means closed). 10 and 20
                // are a vertex's x and y, and 42 is the bulge of the segment leaving it. A 20 or
                // 42 fills the vertex begun by the latest 10, so it must come after one.
                if (code == 90) count = (int)number;
                else if (code == 70) closed = (int)number;
                else if (code == 10) vertices.Add(new[] { number, 0, 0 });
                else if (code == 20) vertices[vertices.Count - 1][1] = number;
                else if (code == 42) vertices[vertices.Count - 1][2] = number;
            }
            // The declared count must match the vertices found. With no 90 code, count stays at -1
            // and the assertion fails.
            Assert.Equal(count, vertices.Count);
            return vertices;
        }

        [Fact]
        public void MainWritesShapedPanelsOfBomAsDxf()
        {
            Directory.CreateDirectory(Path.Combine(dir, "CNC", "crm"));
            File.WriteAllText(Path.Combine(dir, "CNC", "crm", "bom.xml"), Bom(
                Panel("N001", "C1", "<CutShape Shape=\"" + ArcShape + "\"/>") +
                Panel("N002", "C2", "") +
                "<Object ObjType=\"板\" NodeID=\"N003\"><CutShape Shape=\"0,0,0;1,0,0;1,1,0\"/></Object>"), Encoding.UTF8);

            // Main runs with the temporary folder as current directory, where CNC/crm/bom.xml was
            // written and where CNC/crm/dxf is expected. The old directory and console streams are
            // kept so finally can restore them even if Main throws.
            string oldDir = Environment.CurrentDirectory;
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                Environment.CurrentDirectory = dir;
                // With an empty reader, any console read in Main meets end of input at once
                // instead of waiting.
                Console.SetIn(new StringReader(""));
                Console.SetOut(output);
                // Main is not public, so it is found by reflection and called with an empty
                // argument array.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }

            // There is one output line per shaped panel: N001 succeeds, and N002, which has no
            // CutShape, is reported with its 失败缺少Shape数据 line. The plain 板 object N003 prints
            // nothing.
            Assert.Equal(new[] { "N001成功", "N002失败缺少Shape数据" },
                output.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            string dxfDir = Path.Combine(dir, "CNC", "crm", "dxf");
            // Main names the file by NodeID, while generateDXF below uses the CncCode. Only
            // N001.dxf is written.
            Assert.Equal(new[] { Path.Combine(dxfDir, "N001.dxf") }, Directory.GetFiles(dxfDir));

            int closed;
            List<double[]> v = ReadPolyline(Path.Combine(dxfDir, "N001.dxf"), out closed);
            Assert.Equal(1, closed);
            double[,] expected =
            {
                { 0, 0, 0 }, { 762.5, 0, 0 }, { 762.5, 468.8, 0.373 },
                { 720.3, 517.5, 0 }, { 42.3, 517.5, 0.373 }, { 0, 468.8, 0 },
            };
            // Six entries give six vertices. The straight ones carry bulge 0 and the two arc
            // starts 0.373, each checked to three decimals.
            Assert.Equal(6, v.Count);
            for (int i = 0; i < 6; i++)
                for (int k = 0; k < 3; k++)
                    Assert.Equal(expected[i, k], v[i][k], 3);
            // The same bulge, computed from its definition: the 81.8° sweep converted to radians
            // and divided by 4.
            Assert.Equal(Math.Tan(81.8 * Math.PI / 180 / 4), v[2][2], 3);
        }

        [Fact]
        public void GenerateDxfNamesFilesByCncCodeAndReturnsCodes()
        {
            string input = Path.Combine(dir, "bom.xml");
            // outDir ends in a separator, so the expected paths are simply outDir + code + ".dxf".
            string outDir = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;
            string good = Panel("N001", "C1", "<CutShape Shape=\"" + ArcShape + "\"/>");

            File.WriteAllText(input, Bom(good), Encoding.UTF8);
            Assert.Equal("0", Program.generateDXF(input, outDir));
            Assert.Equal(new[] { outDir + "C1.dxf" }, Directory.GetFiles(outDir));

            // A panel without CutShape stops the run with "1".
            File.WriteAllText(input, Bom(good + Panel("N002", "C2", "")), Encoding.UTF8);
            Assert.Equal("1", Program.generateDXF(input, outDir));

            // A CutShape without Shape data fails the run: "2".
            File.WriteAllText(input, Bom(Panel("N003", "C3", "<CutShape/>")), Encoding.UTF8);
            Assert.Equal("2", Program.generateDXF(input, outDir));
            Assert.False(File.Exists(outDir + "C3.dxf"));
            // A failed panel before a good one still fails the run.
            File.WriteAllText(input, Bom(Panel("N003", "C3", "<CutShape/>") + good), Encoding.UTF8);
            Assert.Equal("2", Program.generateDXF(input, outDir));

            // An arc on the last entry closes onto the first point: a quarter circle, bulge tan(90°/4).
            File.WriteAllText(input, Bom(Panel("N004", "C4", "<CutShape Shape=\"100,0,0;100,100,0;0,100,100,0,0,1\"/>")), Encoding.UTF8);
            // The third entry (0,100) starts an arc of radius 100 about (0,0) and runs on to the
            // first point (100,0). That is 90° down to 0°, a quarter turn, so |bulge| = tan(π/8) ≈
            // 0.414. The sign is not checked.
            Assert.Equal("0", Program.generateDXF(input, outDir));
            int closed;
            Assert.Equal(Math.Tan(Math.PI / 8), Math.Abs(ReadPolyline(outDir + "C4.dxf", out closed)[2][2]), 3);
        }

        [Fact]
        public void ArcAcross180Degrees_HasTheBulgeOfItsSweep()
        {
            // The corner at the origin rounded with R 100: from (0,100) (180° about (100,100)) to
            // (100,0) (-90°), a 90° counter-clockwise turn on this counter-clockwise outline.
            string input = Path.Combine(dir, "bom.xml");
            string outDir = Path.Combine(dir, "out") + Path.DirectorySeparatorChar;
            // About (100,100), atan2 gives 180° at (0,100) and -90° at (100,0). These are 270°
            // apart as raw numbers, but the counter-clockwise sweep is 90°. So vertex 0 must carry
            // a positive bulge of tan(π/8) ≈ 0.414.
            File.WriteAllText(input, Bom(Panel("N005", "C5", "<CutShape Shape=\"0,100,100,100,100,1;100,0,0;300,0,0;300,300,0;0,300,0\"/>")), Encoding.UTF8);
            Assert.Equal("0", Program.generateDXF(input, outDir));
            int closed;
            Assert.Equal(Math.Tan(Math.PI / 8), ReadPolyline(outDir + "C5.dxf", out closed)[0][2], 3);
        }
    }
}
