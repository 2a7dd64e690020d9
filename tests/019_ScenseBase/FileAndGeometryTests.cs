/*
 * Checks three independent parts of the scene library with xUnit facts: the per-label encoding and
 * decoding of saved scene text, the arc and fillet geometry helpers that turn marked corner points
 * into curved outlines and bands, and the change events raised by a scene's parameter object. Each
 * fact builds its own inputs. The encoding fact shares one temporary file across all its steps and
 * always deletes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using ScenseBase;
using Xunit;

namespace Tests.ScenseBase
{
    public class FileAndGeometryTests
    {
        [Fact]
        public void EncryptionData_RoundTripsPerManufacturer_RefusesOtherKeys_ReadsPlainXml()
        {
            string xml = "<dxdeco><objects DesignMode=\"0\" /></dxdeco>";
            string path = Path.GetTempFileName();
            try
            {
                // Every label encodes and decodes the same text through the same file, overwriting
                // it each pass, so after the loop the file holds the last label's encoding.
                foreach (string maker in new[] { "Normal", "ZENRORO", "ZENLENOR", "PELNERIX", "LANDALIA", "VELRALIA", "ZZTHZQ", "ZZTHFQ" })
                {
                    File.WriteAllText(path, EncryptionData.N_EnCodeData(maker, xml));
                    string plain = "";
                    Assert.True(EncryptionData.N_DeCodeData(maker, path, ref plain), maker);
                    Assert.Equal(xml, plain);
                }
                string other = "";
                // The file still holds the last label's encoding, so decoding it under a different
                // label must report false.
                Assert.False(EncryptionData.N_DeCodeData("PELNERIX", path, ref other));

                // Unencoded XML written straight to the file must still decode as true. The test
                // only checks containment, so the text read back need not match the file exactly.
                File.WriteAllText(path, xml);
                string read = "";
                Assert.True(EncryptionData.N_DeCodeData("ZENRORO", path, ref read));
                Assert.Contains("<objects DesignMode=\"0\" />", read);
            }
            finally
            {
                // Runs even when an assertion fails, so no temporary file is left behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void Arcs_FilletThreePointArcAndPaths()
        {
            // a 100 fillet in the right-angle corner at the origin
            PointH corner = CalToolArc.SetInCirCleArc(new PointH(0, 0), new PointH(1000, 0), new PointH(0, 1000), 100);
            Assert.Equal(100f, corner.N_Radius);
            Assert.Equal(100f, corner.N_RCenterPT.X, 1);
            Assert.Equal(100f, corner.N_RCenterPT.Y, 1);
            // The legs run along +x and +y, so the tangent points are (100,0) and (0,100), and the
            // larger X of the two cut points is 100.
            Assert.Equal(100f, Math.Max(corner.N_CutStartPT.X, corner.N_CutEndPT.X), 1);

            // the circle through (0,0), (1000,1000) and (2000,0) has centre (1000,0) and radius 1000
            PointH top = CalToolArc.SetOutCricle(new PointH(1000, 1000), new PointH(0, 0), new PointH(2000, 0));
            Assert.Equal(1000f, top.N_Radius, 1);
            Assert.Equal(1000f, top.N_RCenterPT.X, 1);
            Assert.Equal(0f, top.N_RCenterPT.Y, 1);

            // a 200 wide band along a line, and along the arc of a rounded square
            RectangleF band = Helper_DrawGraph.N_PathIsLine(new PointF(0, 0), new PointF(1000, 0), 200).GetBounds();
            // A width of 200 extends 100 to each side of the segment, giving bounds from y -100 to
            // y 100.
            Assert.Equal(new RectangleF(0, -100, 1000, 200), band);
            List<PointH> square = new List<PointH> { new PointH(0, 0), new PointH(1000, 0), new PointH(1000, 1000), new PointH(0, 1000) };
            // The corner at (1000,1000) with radius 300 gets its centre at (700,700).
            square[2].N_Type = PointHType.InCricle;
            square[2].N_Radius = 300;
            // Runs before the outline is built, as in the flat case below.
            Helper_DrawGraph.N_SetPointsIsArc(square);
            GraphicsPath outline = Helper_DrawGraph.N_GetClosePath(square);
            // (990,990) is about 410 from the centre at (700,700), beyond the radius of 300, so
            // the rounded corner cuts it off. (900,900) is about 283 away, so it stays inside.
            Assert.False(outline.IsVisible(990, 990));
            Assert.True(outline.IsVisible(900, 900));
            // a bulge point within 100 of its chord keeps radius 0 and adds no arc to the outline
            List<PointH> flat = new List<PointH> { new PointH(0, 0), new PointH(500, 10), new PointH(1000, 0), new PointH(1000, 1000), new PointH(0, 1000) };
            flat[1].N_Type = PointHType.OutCricle;
            Helper_DrawGraph.N_SetPointsIsArc(flat);
            Assert.True(Helper_DrawGraph.N_GetClosePath(flat).IsVisible(500, 500));
            RectangleF arcBand = Helper_DrawGraph.N_PathIsArc(square[2], 100).GetBounds();
            // Arc radius 300 plus half the 100 band width, from the centre x of 700, gives a right
            // edge of 1050.
            Assert.Equal(700f + 350f, arcBand.Right, 0);
        }

        [Fact]
        public void Parameter_RaisesItsChangeEvents()
        {
            Parameter p = new Scene().N_Paramets;
            List<string> seen = new List<string>();
            p.OnSetWallHeight += () => seen.Add("height " + p.N_WallHeight);
            p.OnWallThickness += () => seen.Add("thickness " + p.N_WallThickness);
            p.OnGetDownFilePath += (name, url, pid, type) => seen.Add(name + " " + url + " " + type);
            p.N_WallHeight = 2600;
            p.N_WallThickness = 180;
            p.SetDownFilePath("sofa", "http://127.0.0.1/sofa.cxp", "p1", "normal");
            // Comparing the whole sequence checks that each setter raises exactly one event, in
            // call order, with the new value already stored. The pid argument is not recorded.
            Assert.Equal(new[] { "height 2600", "thickness 180", "sofa http://127.0.0.1/sofa.cxp normal" }, seen);
        }
    }
}
