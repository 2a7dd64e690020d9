/*
 * Tests Panel_2D with ScenseBase scenes. It covers saving and reopening .cxf files (plain and
 * vendor-encoded), a small-map click and floor hit test, and door drops on a shown form. It also
 * opens a 3D design that asks for each model's download, and unpacks a model archive served by the
 * shared cloud fixture. NewPanel wires a new panel to a given scene, so each fact builds its own
 * scene and panel. Files go to a per-instance temp folder that Dispose deletes.
 */
using CloudService;
using Cynenor_Common;
using Cynenor_Common.Helper;
using CXMTWall;
using GarraVia;
using LorriVo;
using ScenseBase;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WPF3D.Helper;
using Xunit;

namespace Tests.GarraVia
{
    /// <summary>
    /// Panel_2D opening and saving scene files through ScenseBase, and the model download steps
    /// (Scence_Set itself holds WPF types Mono cannot load, so its download loop is not run here).
    /// In the stand-in's collection, as the 009 tests also set AppSettingUser.
    /// </summary>
    [Collection("CloudService")]
    public class Panel2DTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "garravia_" + Guid.NewGuid().ToString("N"));
        private readonly CloudServer server;

        public Panel2DTests(Tests.BririVik.CloudServiceFixture fixture)
        {
            server = fixture.Server;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Initialize2D is given new, unshown controls and a new Panel_3D. The scene is the only
        /// argument the file and map calls here depend on.
        /// </summary>
        private static Panel_2D NewPanel(Scene scene)
        {
            Panel_2D panel = new Panel_2D();
            panel.Initialize2D(new Panel(), scene, new Panel(), new Panel_3D());
            return panel;
        }

        private static Scene SceneWithWall()
        {
            Scene scene = new Scene();
            // A single wall from (0,0) to (3000,0), which is enough for New_TestHaveWallOrGround
            // to be true after a reopen.
            scene.getcurhouse().addObject(new Wall(scene, new PointH(0, 0), new PointH(3000, 0), 240, 2800));
            return scene;
        }

        [Fact]
        public void SaveThenOpen_PlainFile_GivesTheSameHouse()
        {
            Scene saved = SceneWithWall();
            string file = Path.Combine(dir, "plan.cxf");
            NewPanel(saved).New_SaveFile(file);

            Scene opened = new Scene();
            string xml = "";
            bool is2D = false;
            // xml and is2D are filled by the call; is2D starts false, so true shows the plain file
            // was read as a 2D plan.
            bool ok = NewPanel(opened).New_OpenFile(file, ref xml, ref is2D);

            Assert.True(ok);
            Assert.True(is2D);
            Assert.True(opened.New_TestHaveWallOrGround());
            // The whole scene XML must match, not only the presence of a wall.
            Assert.Equal(saved.New_GetXMLString(true), opened.New_GetXMLString(true));
        }

        [Fact]
        public void SmallMapClickAndFloorHitTest_OnA4mRoom()
        {
            Scene scene = new Scene();
            scene.New_LoadXMLString(Tests.ScenseBase.HouseTests.HouseXml);
            Panel_2D panel = NewPanel(scene);
            Bitmap small = scene.getSmallMapBitmap();

            // Clicking the centre of the small map returns the floor under it in "FloorID=n" form.
            string floor = panel.SmallMapClick(new Point(small.Width / 2, small.Height / 2), "0");

            Assert.Equal("FloorID=6", floor);
            // A floor-space point at (2000,1500) must lie inside the ground of the loaded house.
            Assert.True(scene.getcurhouse().New_TestPointInGround(new PointF(2000, 1500)));
        }

        [Fact]
        public void DoorDroppedOnAWall_LandsInThatWall_InEmptySpaceAddsNothing()
        {
            // the plan's middle wall runs through the centre of the view
            Scene scene = new Scene();
            scene.New_LoadXMLString(Tests.ScenseBase.HouseTests.HouseXml);
            scene.getcurhouse().addObject(new Wall(scene, new PointH(2000, 0), new PointH(2000, 3000), 200, 2800));
            // A real shown form is used because the drop is placed at the screen cursor, seen
            // through the main panel. DoEvents lets the form lay out before the scene is attached
            // to it.
            using (Form form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(420, 320) })
            {
                Panel main = new Panel { Dock = DockStyle.Fill };
                form.Controls.Add(main);
                form.Show();
                Application.DoEvents();
                scene.Extern_SetMainFrom(main, null, dir);
                Panel_2D panel = new Panel_2D();
                panel.Initialize2D(main, scene, null, new Panel_3D());

                // The first drop is at view point (100,160). The Point(0,0) arguments are the same
                // for both drops, so the different results come from the cursor position.
                Cursor.Position = main.PointToScreen(new Point(100, 160));
                panel.Send2D_Drop_MouseDownCommand(Drop_Command.Door, new Point(0, 0));
                panel.Send2D_Drop_MouseMoUpCommand(new Point(0, 0));
                int inEmptySpace = scene.getcurhouse().getObjList("door").Count;
                // The second drop is at (210,160), which the test takes to be on the added middle
                // wall at x 2000.
                Cursor.Position = main.PointToScreen(new Point(210, 160));
                panel.Send2D_Drop_MouseDownCommand(Drop_Command.Door, new Point(0, 0));
                panel.Send2D_Drop_MouseMoUpCommand(new Point(0, 0));

                Assert.Equal(0, inEmptySpace);
                RectangleF door = scene.getcurhouse().getObjList("door").Single().getRect();
                // The door is expected to be 200 wide and centred on the wall, so 2000 minus 200/2
                // gives X 1900. Along the wall it is 900 long with its centre at Y + 900/2 = 1500.
                Assert.Equal(1900f, door.X, 1);
                Assert.Equal(200f, door.Width, 1);
                Assert.Equal(900f, door.Height, 1);
                Assert.Equal(1500f, door.Y + door.Height / 2, 1);
            }
        }

        [Fact]
        public void CodedFile_OpensForTheSameVendorOnly()
        {
            string file = Path.Combine(dir, "coded.cxf");
            // The client name in force when the file is saved and encoded is the one the coded
            // file opens for.
            AppSettingUser.ClientName = "PELNERIX";
            Panel_2D panel = NewPanel(SceneWithWall());
            panel.New_SaveFile(file);
            // Source and target are the same path, so the plain file is encoded in place.
            panel.N_SaveFile_EnCode_ByFilePath(file, file);

            Scene opened = new Scene();
            string xml = "";
            bool is2D = false;
            bool sameVendor = NewPanel(opened).New_OpenFile(file, ref xml, ref is2D);
            // Only the client name changes before the second open of the same file, and that open
            // must fail.
            AppSettingUser.ClientName = "ZENRORO";
            bool otherVendor = NewPanel(new Scene()).New_OpenFile(file, ref xml, ref is2D);

            // The encoded file no longer starts with "<", so it is no longer plain XML.
            Assert.False(File.ReadAllText(file).StartsWith("<"));
            Assert.True(sameVendor);
            Assert.True(opened.New_TestHaveWallOrGround());
            Assert.False(otherVendor);
        }

        [Fact]
        public void OpenFile_3DDesign_IsNot2D_AndItsModelsAreAskedForDownload()
        {
            string file = Path.Combine(dir, "design.cxf");
            File.WriteAllText(file,
                "<dxdeco><objects DesignMode=\"1\" CloudDT=\"c1\"><house height=\"2800\" elev=\"0\">" +
                "<object class=\"model\" name=\"沙发\" url=\"http://127.0.0.1/files/sofa.cxp\" pid3d=\"P1\" />" +
                "<object class=\"composegroup\" name=\"衣柜\" url=\"http://127.0.0.1/files/wardrobe.rar\" filetype=\"guiti\" />" +
                "</house></objects></dxdeco>");
            Scene scene = new Scene();
            List<string> asked = new List<string>();
            // Records each model's name, url, pid3d and type. The model with no filetype is
            // expected as "normal", and the composegroup with no pid3d gives an empty field.
            scene.N_Paramets.OnGetDownFilePath += (name, url, pid3d, type) => asked.Add(name + "|" + url + "|" + pid3d + "|" + type);
            string xml = "";
            // is2D starts true, so false shows the file with DesignMode="1" was taken as a 3D
            // design.
            bool is2D = true;

            bool ok = NewPanel(scene).New_OpenFile(file, ref xml, ref is2D);

            Assert.True(ok);
            Assert.False(is2D);
            Assert.Contains("CloudDT=\"c1\"", xml);
            Assert.Equal(new[] { "沙发|http://127.0.0.1/files/sofa.cxp|P1|normal", "衣柜|http://127.0.0.1/files/wardrobe.rar||guiti" }, asked);
        }

        [Fact]
        public void DownloadedModelArchive_UnpacksAndItsGroupNamesTheParts()
        {
            string served = Path.Combine(dir, "served");
            Directory.CreateDirectory(served);
            string grp = "<group><oobjectList><oobject><urlpath>http://127.0.0.1/files/door.cxp</urlpath><modelfile>door.c3d</modelfile></oobject></oobjectList></group>";
            // Builds the served .cxp as a deflate zip holding a mesh file and a group xml that
            // names door.c3d.
            using (ZipArchive zip = ZipArchive.Create())
            {
                zip.AddEntry("sofa.c3d", new MemoryStream(Encoding.UTF8.GetBytes("mesh")));
                zip.AddEntry("sofa.grp", new MemoryStream(Encoding.UTF8.GetBytes(grp)));
                using (FileStream fs = File.Create(Path.Combine(served, "sofa.cxp")))
                    zip.SaveTo(fs, new SharpCompress.Writers.WriterOptions(CompressionType.Deflate));
            }
            string local = Path.Combine(dir, "sofa.cxp");
            string unpacked = Path.Combine(dir, "sofa");
            // The fixture server serves this folder under BaseUrl plus "files/".
            server.FilesDir = served;
            new WebClient().DownloadFile(server.BaseUrl + "files/sofa.cxp", local);

            // Unpacks the downloaded archive into a folder named after the model, which does not
            // exist beforehand.
            UnrarHelper.UnZipFile(local, unpacked, "<archive-password>");
            group g = LocalCacheFactoy.FromFile<group>(Path.Combine(unpacked, "sofa.grp"));
            string mesh = File.ReadAllText(Path.Combine(unpacked, "sofa.c3d"));
            // Both files are read before this recursive delete, which must leave no folder behind.
            FileHelper.DeleteDir(unpacked, true);

            Assert.Equal("mesh", mesh);
            Assert.Equal("door.c3d", g.oobjectList[0].modelfile);
            Assert.False(Directory.Exists(unpacked));
        }
    }
}
