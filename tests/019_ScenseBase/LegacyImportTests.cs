/*
 * Checks ReadOldFile, which loads old floor plan formats into a Scene. It covers the SH text plan
 * and the XML plan read by ReadFile, CAD line text given to Dis_AutoHouse, and a drawing path
 * given to Read_AutoHouse. Each test builds its input in a temporary folder or as a string and
 * loads it into a fresh Scene through the reader's m_sence field. It then reads back the current
 * house: walls and openings through getObjList, rooms and their floors through GetRoomList. The
 * asserts pin down how thickness, width along the wall, the flipped Y axis and raw cabinet XML
 * come through.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using CXML_XMLHelper;
using CXMTGround;
using CXMTWall;
using ScenseBase;
using Xunit;

namespace Tests.ScenseBase
{
    public class LegacyImportTests : IDisposable
    {
        /// <summary>
        /// A per instance folder, deleted with its content in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "scensebase_" + Guid.NewGuid().ToString("N"));

        public LegacyImportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // SH text plan, scale 1: a 4000 x 3000 room of free walls (centre, rotation, thickness "length",
        // wall length "width"), a door in the bottom wall and a window in the right wall (their width along
        // the wall in "width", as for walls), and extra records before the trailer.
        private static string ShPlan(float bottomWallLength = 4000, string extra = "")
        {
            // Records end in '!', fields are key=value pairs joined by '&', and the text after
            // '|||' is the trailer. The window record has no '!', so extra must start with one.
            // Each wall's centre lies on the room's edge: the bottom wall at (2000, 0) spanning
            // 4000, the right one at (4000, 1500) turned 90° and spanning 3000.
            return "scale=1!" +
                "name=自由墙#1&xpos=2000&ypos=0&zpos=0&rot=0&length=200&width=" + bottomWallLength + "&zheight=2800!" +
                "name=自由墙#2&xpos=4000&ypos=1500&zpos=0&rot=90&length=200&width=3000&zheight=2800!" +
                "name=自由墙#3&xpos=2000&ypos=3000&zpos=0&rot=180&length=200&width=4000&zheight=2800!" +
                "name=自由墙#4&xpos=0&ypos=1500&zpos=0&rot=-90&length=200&width=3000&zheight=2800!" +
                "name=单开门#d1&xpos=2000&ypos=0&zpos=0&rot=0&length=200&width=900&zheight=2100!" +
                "name=推拉窗#w1&xpos=4000&ypos=1500&zpos=900&rot=90&length=200&width=1500&zheight=1500" +
                extra + "|||trailer";
        }

        [Fact]
        public void ShPlanAnd3WJ_GiveWallsDoorsAndWindows()
        {
            Scene scene = new Scene();
            string sh = Path.Combine(dir, "plan.txt");
            File.WriteAllText(sh, ShPlan());
            // The reader writes into the scene set through m_sence, and OldSH selects the text
            // plan.
            new ReadOldFile { m_sence = scene }.ReadFile(sh, Old_DataSours_TP.OldSH);
            House house = scene.getcurhouse();
            Assert.Equal(4, house.getWallList(false).Count);
            // The plan's length=200 on the walls becomes the scene's wall thickness.
            Assert.Equal(200f, scene.N_Paramets.N_WallThickness);
            DrawObject door = house.getObjList("door").Single();
            // The door in the rot 0 wall lies along X, so its 900 is the rect width. The window in
            // the rot 90 wall lies along Y, so its 1500 is the rect height.
            Assert.Equal(900f, door.getRect().Width, 1);
            DrawObject window = house.getObjList("window").Single();
            Assert.Equal(1500f, window.getRect().Height, 1);
            // the walls close a room, whose floor lies inside the walls
            Room room = house.GetRoomList().Single();
            // The floor area is 3800 x 2800: half of the 200 thickness comes off each side of 4000
            // x 3000, giving 4000 - 2 x 100 by 3000 - 2 x 100.
            Assert.Equal(3800f * 2800f, room.getground().getRect().Width * room.getground().getRect().Height, 0);

            Scene scene3 = new Scene();
            string wj = Path.Combine(dir, "plan.xml");
            File.WriteAllText(wj, "<Root>" +
                "<WallData StartX=\"0\" StartY=\"0\" EndX=\"4000\" EndY=\"0\" Thickness=\"240\" Height=\"2800\"/>" +
                "<WallData StartX=\"4000\" StartY=\"0\" EndX=\"4000\" EndY=\"3000\" Thickness=\"240\" Height=\"2800\"/>" +
                "<InWallData Type=\"DOOR\" PosX=\"2000\" PosY=\"0\" Length=\"240\" Width=\"900\" Height=\"2100\" RotateZ=\"0\"/>" +
                "<InWallData Type=\"Window\" PosX=\"4000\" PosY=\"1500\" Length=\"240\" Width=\"1200\" Height=\"1500\" RotateZ=\"90\"/>" +
                "<CabinetLayout type=\"doorWindow\"><Part type=\"SingleDoor\" uid=\"u1\"><Values PX=\"3000\" PY=\"0\" D=\"240\" W=\"800\" H=\"2000\"/></Part></CabinetLayout>" +
                "</Root>");
            new ReadOldFile { m_sence = scene3 }.ReadFile(wj, Old_DataSours_TP.OldSvj);
            House house3 = scene3.getcurhouse();
            // The second wall ends at (4000, 3000) in the file but at (4000, -3000) in the house,
            // because Y is flipped on import.
            Assert.Equal(new PointH(4000, -3000), house3.getWallList(false)[1].EndPT);
            // One door comes from InWallData, and one is made for the SingleDoor part of the
            // cabinet layout.
            Assert.Equal(2, house3.getObjList("door").Count);
            Assert.Single(house3.getObjList("window"));
            // the cabinet is kept as raw XML, its door part carrying the id of the opening made for it
            long partDoorId = house3.getObjList("door").Single(d => d.getRect().X > 2500).getObjectID();
            Assert.Contains("<object class=\"svjCabData\">", house3.Y_OtherData);
            Assert.Contains("id=\"" + partDoorId + "\"", house3.Y_OtherData);
        }

        [Fact]
        public void Svj_WindowsAndBalconiesLandOnTheirWalls()
        {
            Scene scene = new Scene();
            string wj = Path.Combine(dir, "wall.xml");
            File.WriteAllText(wj, "<Root>" +
                "<WallData StartX=\"0\" StartY=\"0\" EndX=\"0\" EndY=\"4000\" Thickness=\"240\" Height=\"2800\"/>" +
                "<InWallData Type=\"Window\" PosX=\"0\" PosY=\"1000\" Length=\"240\" Width=\"1200\" Height=\"1500\" RotateZ=\"90\"/>" +
                "<InWallData Type=\"Balcony\" PosX=\"0\" PosY=\"3000\" Length=\"240\" Width=\"1500\" Height=\"2400\" RotateZ=\"90\"/>" +
                "</Root>");
            new ReadOldFile { m_sence = scene }.ReadFile(wj, Old_DataSours_TP.OldSvj);
            RectangleF window = scene.getcurhouse().getObjList("window").Single().getRect();
            RectangleF balcony = scene.getcurhouse().getObjList("balcony").Single().getRect();
            // PosY 1000 and 3000 give centres at -1000 and -3000, the same Y flip, so both
            // openings sit on the wall running from (0,0) to (0,-4000).
            Assert.Equal(-1000f, window.Y + window.Height / 2, 1);
            Assert.Equal(-3000f, balcony.Y + balcony.Height / 2, 1);
        }

        [Fact]
        public void ImportedOpening_TakesItsWidthAlongTheWall()
        {
            Scene scene = new Scene();
            // Each record is "thickness;x1,y1;x2,y2;kind" ending in '!'. Here kind 0 is a wall and
            // kind 2 the window.
            new ReadOldFile { m_sence = scene }.Dis_AutoHouse("240;0,0;4000,0;0!240;2500,0;3700,0;2!");
            RectangleF window = scene.getcurhouse().getObjList("window").Single().getRect();
            // The window spans 2500 to 3700, so its width is 1200, and its height in the plan is
            // the wall's 240 thickness.
            Assert.Equal(1200f, window.Width, 1);
            Assert.Equal(240f, window.Height, 1);
        }

        [Fact]
        public void ShPlan_FloorNameAndHeightReachItsRoom()
        {
            Scene scene = new Scene();
            string sh = Path.Combine(dir, "floor.txt");
            // A floor record whose outline is in array. It has no zheight; the 2800 asserted below
            // matches the walls' zheight.
            File.WriteAllText(sh, ShPlan(extra: "!name=地面#客厅&xpos=0&ypos=0&zpos=0&rot=0&length=0&width=0&array=100,100;L;3800,0;3800,2800;0,2800"));
            new ReadOldFile { m_sence = scene }.ReadFile(sh, Old_DataSours_TP.OldSH);
            Ground floor = scene.getcurhouse().GetRoomList().Single().getground();
            Assert.Equal("地面#客厅", floor.N_Cx2dName);
            Assert.Equal(2800f, floor.N_Floorheight);
        }

        [Fact]
        public void ShPlan_AnItemKnownOnlyByItsPSType_IsLoadedAsASwingWindow()
        {
            Scene scene = new Scene();
            string sh = Path.Combine(dir, "pstype.txt");
            // The name 豪华单扇 is not one of the plan's kinds. The info field's PSTypeName=平开窗 makes
            // it a window, listed beside the plan's 推拉窗.
            File.WriteAllText(sh, ShPlan(extra: "!name=豪华单扇#p1&xpos=2000&ypos=3000&zpos=900&rot=0&length=200&width=1200&zheight=1500&info=PSTypeName=平开窗;Image3D=29-1003;PSGroup=开启窗;"));
            new ReadOldFile { m_sence = scene }.ReadFile(sh, Old_DataSours_TP.OldSH);
            Assert.Equal(new[] { "平开窗", "推拉窗" }, scene.getcurhouse().getObjList("window").Select(w => w.m_name).OrderBy(n => n));
        }

        [Fact]
        public void ReadFile_ParsesEachFileAfresh()
        {
            Scene scene = new Scene();
            ReadOldFile reader = new ReadOldFile { m_sence = scene };
            string first = Path.Combine(dir, "a.txt"), second = Path.Combine(dir, "b.txt");
            File.WriteAllText(first, ShPlan(4000));
            File.WriteAllText(second, ShPlan(2000));
            reader.ReadFile(first, Old_DataSours_TP.OldSH);
            // The second plan's bottom wall is 2000 long. Reading it after the first must replace
            // the first plan's walls, so YYF_OldWalls[0] is 2000 long, not 4000.
            reader.ReadFile(second, Old_DataSours_TP.OldSH);
            Wall bottom = scene.YYF_OldWalls[0];
            Assert.Equal(2000.0, CalTool.GetLineLength(bottom.StartPT, bottom.EndPT), 1);
        }

        [Fact]
        public void CadText_GivesWallsDoorsAndWindows_AndNoCadDataLoadsNothing()
        {
            Scene scene = new Scene();
            new ReadOldFile { m_sence = scene }.Dis_AutoHouse(
                "240;0,0;4000,0;0!240;1000,0;1900,0;1!240;2500,0;3700,0;2!120;0,0;0,800;3!");
            House house = scene.getcurhouse();
            Assert.Single(house.getWallList(false));
            Assert.Equal(new[] { "平开门", "推拉门" }, house.getObjList("door").Select(d => d.m_name).OrderBy(n => n));
            Assert.Equal("平开窗", house.getObjList("window").Single().m_name);

            // the CAD reader stand-in reads no house: the scene stays empty
            Scene empty = new Scene();
            // This reader has no m_sence; the scene is passed in. No file exists at plan.dwg, and
            // the scene must end with neither walls nor ground.
            new ReadOldFile().Read_AutoHouse(empty, Path.Combine(dir, "plan.dwg"), 1);
            Assert.False(empty.New_TestHaveWallOrGround());
        }
    }
}
