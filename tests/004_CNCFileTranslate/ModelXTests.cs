using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using CNCFileTranslate.DocumentDataModel;
using ModelX;
using Xunit;

namespace Tests.CNCFileTranslate
{
    public class ModelXTests
    {
        [Fact]
        public void AllXmlData_ReadsPanelsVarsAndDrills_FromTheConfiguredFolder()
        {
            // Each run gets its own folder under the temp path, so parallel or repeated runs never
            // read each other's bom.xml.
            string folder = Path.Combine(Path.GetTempPath(), "biesse_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Xml"));
            File.WriteAllText(Path.Combine(folder, "Xml", "bom.xml"),
                "<SceneBOM><ComposeGroup Name='地柜' GoodsType='柜体' RoomNumber='1' ID='7'><SingleGroup Name='单门地柜' GoodsType='柜体'>" +
                "<Object class='panel' Name='左侧板'><Var Name='长' NickName='Length' Value='720' /><Var Name='宽' NickName='Width' Value='560' />" +
                "<CncCode Code1='N001A' Code2='N001B' /><DrillData Name='孔位'>" +
                "<Drill Name='胶粒孔' Diam='8' Depth='12' Face='0' X='37' Y='100' XA='37' YA='100' ZA='0' />" +
                "<Drill Name='开槽' Diam='6' Depth='8' Face='0' Length='720' X='0' Y='540' XA='0' YA='540' XE='720' YE='540' /></DrillData></Object>" +
                "<Object class='hardware' Name='铰链' />" +
                "<Object class='panel' Name='底板'><Var Name='长' NickName='Length' Value='764' /><CncCode Code2='N002B' /></Object>" +
                "</SingleGroup></ComposeGroup></SceneBOM>");
            // BiesseCNCFolder is static. It is put back in the finally block, so a failing read
            // cannot leave later tests pointing at this temp folder.
            string old = Helper.BiesseCNCFolder;
            Helper.BiesseCNCFolder = folder;
            List<ComposeGroup> groups;
            try
            {
                groups = Helper.AllXmlData("bom.xml");
            }
            finally
            {
                Helper.BiesseCNCFolder = old;
            }

            ComposeGroup group = Assert.Single(groups);
            Assert.Equal(new[] { "地柜", "柜体", "1", "7" }, new[] { group.Name, group.GoodsType, group.RoomNumber, group.ID });
            // the hardware Object is left out, and the panel after it kept
            var panels = Assert.Single(group.SingleGroup).Object;
            Assert.Equal(new[] { "左侧板", "底板" }, panels.Select(o => o.Name));
            Assert.Equal("560", panels[0].getVarString("Width"));
            // Code1 names the CNC file, else Code2
            Assert.Equal(folder + "\\CNC\\N001A", panels[0].CncPath);
            Assert.Equal(folder + "\\CNC\\N002B", panels[1].CncPath);
            var drills = Assert.Single(panels[0].DrillData).SpecialDrill;
            Assert.Equal(new[] { "胶粒孔", "开槽" }, drills.Select(d => d.Name));
            Assert.Equal("0", drills[0].ZA);
            // The slot's Length, XE and YE come back as the raw attribute strings.
            Assert.Equal(new[] { "720", "720", "540" }, new[] { drills[1].Length, drills[1].XE, drills[1].YE });
            // A panel with no DrillData element gets an empty list, not null.
            Assert.Empty(panels[1].DrillData);
        }

        [Fact]
        public void Coordinate_RotationsAndTurnOvers_DependOnTheFace()
        {
            var p = new PointF(100, 50);
            // Face 0 mirrors both axes: (600 - 100, 400 - 50) = (500, 350). Face 2 mirrors only x,
            // giving (500, 50).
            Assert.Equal(new PointF(500, 350), Coordinate.Rotate180(p, 600, 400, 0));
            Assert.Equal(new PointF(500, 50), Coordinate.Rotate180(p, 600, 400, 2));
            // Face 1 swaps the axes: (y, 600 - x) = (50, 500). Face 3 leaves the point as it is.
            Assert.Equal(new PointF(50, 500), Coordinate.Rotate90(p, 600, 400, 1));
            Assert.Equal(p, Coordinate.Rotate90(p, 600, 400, 3));
            Assert.Equal(new PointF(500, 50), Coordinate.Rotate90(p, 600, 400, 4));
            Assert.Equal(new PointF(500, 50), Coordinate.TurnOver_Y(p, 600, 400, 0));
            Assert.Equal(new PointF(100, 350), Coordinate.TurnOver_Y(p, 600, 400, 2));
            Assert.Equal(new PointF(500, 350), Coordinate.TurnOver_Y(p, 600, 400, 5));
            Assert.Equal(new PointF(100, 350), Coordinate.TurnOver_X(p, 600, 400, 4));
            Assert.Equal(new PointF(500, 350), Coordinate.TurnOver_X(p, 600, 400, 3));
            // Face 6 is outside the faces TurnOver_X maps, and the result is the origin.
            Assert.Equal(new PointF(0, 0), Coordinate.TurnOver_X(p, 600, 400, 6));
            // Moving the origin from 0 to 3 mirrors both axes, giving (500, 350). From 1 to 3 it
            // mirrors only y, giving (100, 350). From 0 to 1 the point is unchanged.
            Assert.Equal(new PointF(500, 350), Coordinate.ChangeOrigin(p, 600, 400, 0, 3));
            Assert.Equal(new PointF(100, 350), Coordinate.ChangeOrigin(p, 600, 400, 1, 3));
            Assert.Equal(p, Coordinate.ChangeOrigin(p, 600, 400, 0, 1));
        }
    }
}
