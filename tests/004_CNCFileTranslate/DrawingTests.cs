/*
 * Tests DrawingHelper's panel drawings by drawing onto white bitmaps and sampling pixels near
 * expected points, so the assertions check where outlines and holes land, not exact images. In
 * every test, scale 1 and origin (0,0) put the first view's corner at (100,100): a part point (x,
 * y) is drawn at (x + 100, y + 100). A second view lies the panel's drawn height plus a gap below
 * the first. The face drawings also save a picture in the current directory. Saved deletes that
 * file first, so its existence afterwards shows the drawing wrote it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using BomExcelDLL.DataModel;
using CNCFileTranslate.ComponentGallery;
using CNCFileTranslate.DataModel;
using CNCFileTranslate.Drawing;
using Xunit;

namespace Tests.CNCFileTranslate
{
    /// <summary>The face and PTP160 pictures are saved to the current directory under fixed names.</summary>
    public class DrawingTests
    {
        /// <summary>
        /// The panel has 胶粒孔 and a slot on face 0, 大柄孔 on face 1, and two CNC codes; the one-view
        /// test removes Code2.
        /// </summary>
        const string Panel =
            "<Object class='panel' Name='左侧板' NodeID='N001'>" +
            "<Var Name='长' NickName='Length' Value='720' /><Var Name='宽' NickName='Width' Value='560' /><Var Name='厚' NickName='Thickness' Value='18' />" +
            "<CncCode Code1='N001A' Code2='N001B' /><Transform Shape='' />" +
            "<DrillData Name='孔位'>" +
            "<Drill Name='胶粒孔' Diam='8' Depth='12' Face='0' FaceSide='0' X='37' Y='100' XA='37' YA='100' ZA='0' />" +
            "<Drill Name='大柄孔' Diam='15' Depth='13' Face='1' FaceSide='0' X='37' Y='460' XA='37' YA='460' ZA='0' />" +
            "<Drill Name='开槽' Diam='6' Depth='8' Face='0' FaceSide='0' Length='720' X='0' Y='540' XA='0' YA='540' XE='720' YE='540' />" +
            "</DrillData></Object>";

        /// <summary>
        /// File.Delete does nothing when the file is absent, so this is safe to call before the
        /// first run.
        /// </summary>
        static string Saved(string name)
        {
            string path = Path.Combine(Environment.CurrentDirectory, name);
            File.Delete(path);
            return path;
        }

        static XmlNode Node(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        /// <summary>
        /// A new Bitmap starts fully transparent, so it is cleared to white; this way only the
        /// drawn pixels count as ink.
        /// </summary>
        static Bitmap White(int w, int h)
        {
            var bmp = new Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp)) g.Clear(Color.White);
            return bmp;
        }

        /// <summary>Whether anything but white (or transparent) lies within r pixels of (x, y).</summary>
        static bool Ink(Bitmap bmp, int x, int y, int r = 5)
        {
            // The square has 2r + 1 pixels a side, for example 11 by 11 when r is 5. A pixel
            // counts if it is not fully transparent and any channel is below 200, so faint
            // anti-aliasing is ignored. GetPixel throws if the square reaches past the bitmap
            // edge.
            for (int i = x - r; i <= x + r; i++)
                for (int j = y - r; j <= y + r; j++)
                {
                    Color c = bmp.GetPixel(i, j);
                    if (c.A != 0 && (c.R < 200 || c.G < 200 || c.B < 200)) return true;
                }
            return false;
        }

        static bool Red(Bitmap bmp, int x, int y, int r = 5)
        {
            // Same square as Ink, but a pixel counts only if red is above 150 and both green and
            // blue are below 80.
            for (int i = x - r; i <= x + r; i++)
                for (int j = y - r; j <= y + r; j++)
                {
                    Color c = bmp.GetPixel(i, j);
                    if (c.A != 0 && c.R > 150 && c.G < 80 && c.B < 80) return true;
                }
            return false;
        }

        /// <summary>
        /// Each call builds a new node holding the panel XML as both its own and its parent node.
        /// It also holds a 720 by 560 face model with the two face 0 drills and marks 胶粒孔 as the
        /// selected drill.
        /// </summary>
        static CustomTreeNode FaceNode()
        {
            var node = new CustomTreeNode("左侧板");
            node.CurrentNode = Node(Panel);
            node.XmlParent = node.CurrentNode;
            var drills = new List<DrillDataMode>
            {
                new DrillDataMode { Name = "胶粒孔", Diam = "8", Depth = "12", Face = "0", X = "37", Y = "100", XA = "37", YA = "100", ZA = "0" },
                new DrillDataMode { Name = "开槽", Diam = "6", Depth = "8", Face = "0", Length = "720", X = "0", Y = "540", XA = "0", YA = "540", XE = "720", YE = "540" },
            };
            node.FaceModel = new FaceDataModel { Width = "720", Height = "560", DrillDataList = drills };
            node.DrillMode = drills[0];
            return node;
        }

        [Fact]
        public void DrawingPanel_DrawsTopAndBottomViews_WithEachFacesHoles_AndOverallDimensions()
        {
            // Worked layout: the top view spans x 100 to 820 and y 100 to 660. The bottom view
            // starts at 660 + 120 = 780, so its side midpoint is at 780 + 280 = 1060. The face 0
            // hole would sit at (137, 880) in it, and the face 1 hole sits at 780 + 460 = 1240.
            using (Bitmap bmp = White(1000, 1500))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel(g, Node(Panel), new PointF(0, 0), new Rectangle(0, 0, 1000, 1500), 1f);

                // top view at (100,100), bottom view 560 + 120 further down, both 720 x 560
                Assert.True(Ink(bmp, 100, 380, 1) && Ink(bmp, 820, 380, 1) && Ink(bmp, 460, 660, 1));
                Assert.True(Ink(bmp, 100, 1060, 1) && Ink(bmp, 820, 1060, 1));
                // face 0 hole (37,100) in the top view only, face 1 hole (37,460) in the bottom view only
                Assert.True(Ink(bmp, 137, 200));
                Assert.False(Ink(bmp, 137, 880));
                Assert.True(Ink(bmp, 137, 1240));
                Assert.False(Ink(bmp, 137, 560));
                // overall length above each view, overall width left of it
                Assert.True(Ink(bmp, 300, 20, 1) && Ink(bmp, 300, 700, 1));
                Assert.True(Ink(bmp, 20, 300, 1) && Ink(bmp, 20, 980, 1));
            }
        }

        [Fact]
        public void PanelFace_DrawsTheFaceHoles_FaceDrillMarksTheSelectedOneRed_AndBothSaveTheirPicture()
        {
            string mirolin = Saved("mirolin.jpg"), jdoe = Saved("jdoe.jpg");
            using (Bitmap face = DrawingHelper.DrawingPTP160PanelFace(FaceNode()))
            using (Bitmap drill = DrawingHelper.DrawingPTP160PanelFaceDrill(FaceNode()))
            using (Bitmap onGraphics = White(1000, 1000))
            {
                using (Graphics g = Graphics.FromImage(onGraphics))
                    DrawingHelper.DrawingPTP160PanelFace(g, FaceNode());

                // The returned face picture is the 720 by 560 face plus 200 pixels in each
                // direction. All three pictures put the face at (100,100).
                Assert.Equal(new Size(920, 760), face.Size);
                foreach (Bitmap b in new[] { face, drill, onGraphics })
                {
                    Assert.True(Ink(b, 100, 380, 1) && Ink(b, 820, 380, 1));
                    Assert.True(Ink(b, 137, 200));
                }
                // Only the Drill picture colours the selected hole red; the plain face picture
                // draws it in another colour.
                Assert.False(Red(face, 137, 200));
                Assert.True(Red(drill, 137, 200));
                Assert.True(File.Exists(mirolin));
                Assert.True(File.Exists(jdoe));
            }

            // a bar with 横纹 grain mirrors Y: the selected hole at YA 100 is drawn red at 560 - 100
            CustomTreeNode barNode = FaceNode();
            // Only XmlParent changes; the face model and the selected drill stay as FaceNode built
            // them.
            barNode.XmlParent = Node("<Object class='hbar'><Material MapDir='横纹' /><Transform Shape='' /></Object>");
            using (Bitmap drill = DrawingHelper.DrawingPTP160PanelFaceDrill(barNode))
                Assert.True(Red(drill, 137, 560));
        }

        [Fact]
        public void PTP160Panel_OnGraphics_ReturnsAndSavesTheTwoViewPicture()
        {
            string mirolin = Saved("mirolin.jpg");
            using (Bitmap target = White(1000, 1600))
            {
                Bitmap result;
                // The Graphics overload draws on target and also returns its own bitmap, which the
                // caller must dispose.
                using (Graphics g = Graphics.FromImage(target))
                    result = DrawingHelper.DrawingPTP160Panel(g, FaceNode());

                Assert.NotNull(result);
                Assert.True(File.Exists(mirolin));
                // a Face 1 drill gives a second view 560 + 200 below the first
                foreach (Bitmap b in new[] { target, result })
                {
                    Assert.True(Ink(b, 100, 380, 1) && Ink(b, 820, 380, 1));
                    // The second view starts at 660 + 200 = 860, so its side midpoint is at 860 +
                    // 280 = 1140.
                    Assert.True(Ink(b, 100, 1140, 1) && Ink(b, 820, 1140, 1));
                }
                result.Dispose();
            }
        }

        [Fact]
        public void ShapedBar_IsDrawnFromItsShape_WithTheRoundedCorner()
        {
            // The shape's points are separated by semicolons. Their first three comma fields are
            // x, y and radius, and the 50 on the third point rounds the corner at (400,300).
            string bar = "<Object class='hbar' Name='异形条'><Var NickName='Length' Value='400' /><Var NickName='Width' Value='300' /><Var NickName='Thickness' Value='18' />" +
                "<Material MapDir='横纹' /><CncCode Code1='X1' /><Transform Shape='0,0,0,0,0,0;400,0,0,0,0,0;400,300,50,0,0,0;0,300,0,0,0,0' /></Object>";
            using (Bitmap bmp = White(700, 1000))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel(g, Node(bar), new PointF(0, 0), new Rectangle(0, 0, 700, 1000), 1f);

                // outline from (100,100) to (500,400), the corner at (500,400) rounded with R 50
                Assert.True(Ink(bmp, 100, 250, 1) && Ink(bmp, 500, 250, 1) && Ink(bmp, 300, 400, 1));
                // The arc centred at (450,350) leaves the corner region blank. The point (485,385)
                // is about 49.5 from that centre, so it lies on the arc.
                Assert.False(Ink(bmp, 498, 398, 3));
                Assert.True(Ink(bmp, 485, 385, 2));
            }

            // rounded at the top right instead: the fillet centred at (450,150) bulges up and right
            using (Bitmap bmp = White(700, 1000))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel(g, Node(bar.Replace("400,0,0,0,0,0;400,300,50", "400,0,50,0,0,0;400,300,0")), new PointF(0, 0), new Rectangle(0, 0, 700, 1000), 1f);

                // Both sample points are about 49.5 from (450,150), so together they show which
                // quarter of the circle is drawn.
                Assert.True(Ink(bmp, 485, 115, 2));
                Assert.False(Ink(bmp, 485, 185, 2));
            }
        }

        [Fact]
        public void DrawingPanel111_WithOneCode_DrawsTheBackHolesOnTheOneView()
        {
            using (Bitmap bmp = White(1000, 1000))
            {
                // With Code2 removed, only one CNC code remains, and the face 1 hole must be drawn
                // on the single view.
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel111(g, Node(Panel.Replace(" Code2='N001B'", "")), new PointF(0, 0), new Rectangle(0, 0, 1000, 1000), 1f);

                // the face 1 hole (37,460) lies on the view at (100,100), not off the board
                Assert.True(Ink(bmp, 137, 560));
                Assert.False(Ink(bmp, 37, 460));
            }
        }

        [Fact]
        public void BarWithVerticalGrain_HasItsBottomViewBelowTheDrawnLength()
        {
            string bar = "<Object class='hbar' Name='竖纹条'><Var NickName='Length' Value='800' /><Var NickName='Width' Value='300' /><Var NickName='Thickness' Value='18' />" +
                "<Material MapDir='竖纹' /><Transform Shape='0,0,0,0,0,0;800,0,0,0,0,0;800,300,0,0,0,0;0,300,0,0,0,0' /></Object>";
            using (Bitmap old = White(600, 2000))
            using (Bitmap bmp = White(600, 2000))
            {
                // x 250 is the middle of the 100 to 400 view, so the ink marks the views' bottom
                // edges. For the old method that is 100 + 800 + 200 + 800 = 1900; for the current
                // one, 100 + 800 + 120 + 800 = 1820. The points at y 1400 and 1320 lie inside the
                // lower view, away from any line.
                using (Graphics g = Graphics.FromImage(old))
                    DrawingHelper.DrawingPanel_Old(g, Node(bar), new PointF(0, 0), new Rectangle(0, 0, 600, 2000), 1f);
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel(g, Node(bar), new PointF(0, 0), new Rectangle(0, 0, 600, 2000), 1f);

                // the top view is 300 wide and 800 high, from y 100 to 900; the bottom view starts 800 + 200 (or 120) below it
                Assert.True(Ink(old, 250, 900, 1) && Ink(old, 250, 1900, 1));
                Assert.False(Ink(old, 250, 1400, 1));
                Assert.True(Ink(bmp, 250, 900, 1) && Ink(bmp, 250, 1820, 1));
                Assert.False(Ink(bmp, 250, 1320, 1));
            }
        }

        [Fact]
        public void DrawingPanel111_BoardWiderThanLong_IsDrawnAndLabelledLikeTheTurnedBoard()
        {
            // The boards differ only in which of Length and Width is 600. Every pixel of the two
            // 800 by 600 images is compared, so outline, hole and text must all match exactly.
            string board = "<Object Name='背板'><Var NickName='Length' Value='{0}' /><Var NickName='Width' Value='{1}' /><Var NickName='Thickness' Value='18' />" +
                "<CncCode Code1='B1' /><DrillData><Drill Name='胶粒孔' Diam='8' Depth='12' Face='0' X='37' Y='300' XA='37' YA='300' ZA='0' /></DrillData></Object>";
            using (Bitmap turned = White(800, 600))
            using (Bitmap bmp = White(800, 600))
            {
                using (Graphics g = Graphics.FromImage(turned))
                    DrawingHelper.DrawingPanel111(g, Node(string.Format(board, 600, 400)), new PointF(0, 0), new Rectangle(0, 0, 800, 600), 1f);
                using (Graphics g = Graphics.FromImage(bmp))
                    DrawingHelper.DrawingPanel111(g, Node(string.Format(board, 400, 600)), new PointF(0, 0), new Rectangle(0, 0, 800, 600), 1f);

                // both are a 600 x 400 outline; the lower-half hole is labelled 400 - 300 from the bottom edge
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        Assert.Equal(turned.GetPixel(x, y), bmp.GetPixel(x, y));
            }
        }

        [Fact]
        public void PointArray_ScalesAndOffsetsPoints_AndReadsArcFields()
        {
            // With offset (100,50) and scale 0.5, the point (400,300) becomes (300,200) and the
            // radius 50 becomes 25. The sixth field is kept as the text A.
            List<Position> scaled = DrawingHelper.PointArray("0,0,0,0,0,0;400,300,50,10,20,A", new PointF(100, 50), "", "panel", 0.5f);
            Assert.Equal(new[] { 300.0, 200.0, 25.0 }, new[] { scaled[1].X, scaled[1].Y, scaled[1].R });
            Assert.Equal("A", scaled[1].A);

            // a bar with 竖纹 grain swaps the first two fields
            List<Position> swapped = DrawingHelper.PointArray("400,300,0,0,0,0", new PointF(0, 0), "竖纹", "hbar", 1f);
            Assert.Equal(new[] { 300.0, 400.0 }, new[] { swapped[0].X, swapped[0].Y });

            // Without offset or scale, values come through unchanged. Fields four and five become
            // the arc centre CX, CY and the sixth becomes ArcCW, which stays null for a point with
            // only three fields.
            List<Position> plain = DrawingHelper.PointArray("0,0,0;400,300,50,350,250,1");
            Assert.Null(plain[0].ArcCW);
            Assert.Equal(new[] { 400.0, 300.0, 50.0, 350.0, 250.0 }, new[] { plain[1].X, plain[1].Y, plain[1].R, plain[1].CX, plain[1].CY });
            Assert.Equal("1", plain[1].ArcCW);
        }
    }
}
