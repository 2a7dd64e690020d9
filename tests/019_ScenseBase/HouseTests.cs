/*
 * Checks the house model: loading from XML and saving back, id allocation, layered editing with
 * hit tests, moves, rotation, mirroring and snapping, nearest-point and room-selection queries,
 * and rendering of the main view and small map. Tests that start from XML share HouseXml and the
 * Load helper. The helper creates a house, makes it the scene's current house and only then loads
 * it. The drawing test wraps the same XML in a document envelope and loads it through the scene
 * instead.
 */
using System.Drawing;
using System.Linq;
using System.Xml;
using CXMTGround;
using CXMTWall;
using ScenseBase;
using Xunit;

namespace Tests.ScenseBase
{
    public class HouseTests
    {
        // A 4000 x 3000 room: its floor (with the room inside it), four walls and a cabinet of a class
        // no operator knows; objects come in layer order, as savetoxml writes them.
        internal const string HouseXml =
            "<house height=\"2800\" elev=\"0\" N_HouseGUID=\"g-1\" id=\"1\" name=\"house\">" +
            "<object class=\"floor\" id=\"6\" name=\"living\" floorheight=\"2800\">" +
            "<point x=\"100\" y=\"100\"/><point x=\"3900\" y=\"100\"/><point x=\"3900\" y=\"2900\"/><point x=\"100\" y=\"2900\"/>" +
            "<room id=\"7\" name=\"room\" links=\"6,2,3,4,5\"/></object>" +
            "<object class=\"wall\" id=\"2\" name=\"wall\" thickness=\"200\" height=\"2800\"><point x=\"0\" y=\"0\"/><point x=\"4000\" y=\"0\"/></object>" +
            "<object class=\"wall\" id=\"3\" name=\"wall\" thickness=\"200\" height=\"2800\"><point x=\"4000\" y=\"0\"/><point x=\"4000\" y=\"3000\"/></object>" +
            "<object class=\"wall\" id=\"4\" name=\"wall\" thickness=\"200\" height=\"2800\"><point x=\"4000\" y=\"3000\"/><point x=\"0\" y=\"3000\"/></object>" +
            "<object class=\"wall\" id=\"5\" name=\"wall\" thickness=\"200\" height=\"2800\"><point x=\"0\" y=\"3000\"/><point x=\"0\" y=\"0\"/></object>" +
            "<object class=\"svjCabData\"><CabinetLayout type=\"doorWindow\" /></object>" +
            "</house>";

        /// <summary>
        /// Builds the XmlDocument, registers the new house as the scene's current house before
        /// loading, and asserts that loading succeeds, so every caller gets a populated house in
        /// the same order of calls.
        /// </summary>
        internal static House Load(Scene scene, string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            House house = new House(scene, "house");
            scene.setcurhouse(house);
            Assert.True(house.loadfromxml(doc.DocumentElement));
            return house;
        }

        [Fact]
        public void LoadAndSave_GiveTheSameObjectsBack()
        {
            House house = Load(new Scene(), HouseXml);
            Assert.Equal(4, house.getWallList(false).Count);
            Room room = house.GetRoomList().Single();
            // The room's links list the floor id 6 first and then the four walls 2 to 5, giving
            // ground id 6 and four walls.
            Assert.Equal(6, room.getground().getObjectID());
            Assert.Equal(4, room.getwalls().Count);
            // The cabinet object's class matches no operator, so it is kept as raw text in
            // Y_OtherData rather than becoming an object.
            Assert.Contains("svjCabData", house.Y_OtherData);

            // The house value is changed before saving while the floor keeps its own 2800, so the
            // reload shows the two heights stored separately.
            house.floorheigth = 3000;
            XmlDocument outdoc = new XmlDocument();
            string saved = house.savetoxml(outdoc).OuterXml;
            House again = Load(new Scene(), saved);
            // Comparing class name plus id in sequence checks that both the objects and their
            // order survive the round trip.
            Assert.Equal(house.getObectList().Select(o => o.ClassName + o.getObjectID()),
                again.getObectList().Select(o => o.ClassName + o.getObjectID()));
            // Index 1 is wall id 3 in the XML, which runs from (4000,0) to (4000,3000).
            Assert.Equal(new PointH(4000, 3000), again.getWallList(false)[1].EndPT);
            Assert.Equal(4, again.GetRoomList().Single().getwalls().Count);
            Assert.Equal(2800f, ((Ground)again.getObjList("floor")[0]).N_Floorheight);
            Assert.Contains("<CabinetLayout type=\"doorWindow\" />", again.Y_OtherData);
            Assert.Equal("g-1", again.N_HouseGUID);
            Assert.Equal(3000f, again.floorheigth);
        }

        [Fact]
        public void NewId_AfterLoadingAKeptObject_IsPastItsId()
        {
            Scene scene = new Scene();
            House house = Load(scene, HouseXml.Replace("<object class=\"svjCabData\">", "<object class=\"svjCabData\" id=\"20\">"));
            // The loaded ids go up to 20 on the kept object, so the next object added must get 21,
            // not a value after the highest wall id.
            Assert.Equal(21, house.addObject(new Wall(scene, new PointH(0, 0), new PointH(0, 1000), 200, 2800)));
        }

        [Fact]
        public void Editing_KeepsLayerOrder_SelectsMovesRotatesMirrorsAndSnaps()
        {
            Scene scene = new Scene();
            House house = scene.getcurhouse();
            DrawObject door = scene.getOperateror(scene.getOpClassName("door")).instanceobject();
            door.GetOutline().AddRange(new[] { new PointH(1000, -100), new PointH(1900, -100), new PointH(1900, 100), new PointH(1000, 100) });
            Wall wall = new Wall(scene, new PointH(0, 0), new PointH(4000, 0), 200, 2800);
            Ground floor = new Ground(scene, "floor");
            floor.Points.AddRange(new[] { new PointH(0, 0), new PointH(4000, 0), new PointH(4000, 3000), new PointH(0, 3000) });
            house.addObject(door);
            house.addObject(wall);
            house.addObject(floor);
            // Objects were added as door, wall, floor but are listed as floor, wall, door, so the
            // list follows class layer order, not insertion order.
            Assert.Equal(new[] { "floor", "wall", "door" }, house.getObectList().Select(o => o.ClassName));

            // the topmost object under the point is hit and selected
            Hitinfo hit = house.isHit(new PointH(3000, 50));
            Assert.Same(wall, hit.m_hitobject);
            Assert.Same(wall, house.GetCurSelectObj());

            // In this state the move by (0,500) shifts the wall, and the test expects the floor to
            // stay at y 0.
            scene.OpState = OP_STATE.OBJ_EIDT_HOUSEROOM;
            house.Move(new PointH(0, 0), new PointH(0, 500));
            Assert.Equal(new PointH(0, 500), wall.StartPT);
            Assert.Equal(0f, floor.Points[0].Y);

            // rotating the house about a point leaves the floor where it is
            house.rotatebypos(new PointH(0, 500), 90);
            // Rotating the end (4000,500) by 90 degrees about (0,500) gives (0,4500): X is 0 and Y
            // is 4000 above the pivot.
            Assert.Equal(4000f, wall.EndPT.Y - 500, 2);
            Assert.Equal(0f, wall.EndPT.X, 2);
            Assert.Equal(new PointH(4000, 0), floor.Points[1]);

            house.mirror(new PointH(1000, 0), Mirror_Type.Mirror_X);
            Assert.Equal(2000f, wall.StartPT.X, 2);
            // Mirroring about x=1000 sends both the wall start and floor point 0 from x 0 to x
            // 2000, so mirroring moves the floor, unlike rotation.
            Assert.Equal(2000f, floor.Points[0].X, 2);

            // snapping: a point near a wall corner goes to the corner and sets the guide lines
            PointH corner = wall.YYF_GetWallPoint_SidePT()[0];
            // The query is offset (30,-20) from the corner, inside the 100 tolerance, so it is
            // pulled onto the corner and the scene's guide lines take the snapped coordinates.
            PointH snapped = house.New_CatchWall_SidePoint(new PointH(corner.X + 30, corner.Y - 20), 100);
            Assert.Equal(corner.X, snapped.X, 2);
            Assert.Equal(corner.Y, snapped.Y, 2);
            Assert.Equal(snapped.X, scene.XLine);
            Assert.Equal(snapped.Y, scene.YLine);
        }

        [Fact]
        public void NearestPoint_RoomSelectFilter_AndEmptyRegions()
        {
            Scene scene = new Scene();
            House house = scene.getcurhouse();
            Wall far = new Wall(scene, new PointH(0, 0), new PointH(4000, 0), 200, 2800);
            Wall near = new Wall(scene, new PointH(0, 1000), new PointH(4000, 1000), 200, 2800);
            house.addObject(far);
            house.addObject(near);
            PointH nearPoint = null;
            // From (2000,900) the perpendicular foot on the wall at y 1000 is 100 away, against
            // 900 to the wall at y 0. The distance is returned and the foot is written to
            // nearPoint.
            Assert.Equal(100f, house.getNearverticalPoint(new PointH(2000, 900), ref nearPoint), 2);
            Assert.Equal(new PointH(2000, 1000), nearPoint);

            // selecting rooms by rectangle leaves windows out (class names are lowercase)
            DrawObject window = scene.getOperateror("windowoperate").instanceobject();
            window.GetOutline().AddRange(new[] { new PointH(100, 900), new PointH(900, 900), new PointH(900, 1100), new PointH(100, 1100) });
            house.addObject(window);
            scene.m_isRoomSelect = true;
            // The rectangle covers both walls and the window, yet with room selection on, the
            // window must not be selected.
            house.onhitrect(new RectangleF(-500, -500, 6000, 3000));
            Assert.DoesNotContain(window, house.getSelectObectList());

            // a floor with too few points has no region: the test is false instead of a crash
            Ground line = new Ground(scene, "");
            line.Points.AddRange(new[] { new PointH(0, 0), new PointH(10, 10) });
            house.addObject(line);
            Assert.False(house.New_TestPointInGround(new PointF(5, 5)));
        }

        [Fact]
        public void Draw_PaintsTheHouseAndItsSmallMap()
        {
            Scene scene = new Scene();
            // Goes through the scene's own string loader instead of the Load helper.
            scene.New_LoadXMLString("<dxdeco><objects DesignMode=\"0\">" + HouseXml + "</objects></dxdeco>");
            scene.resize(420, 320);
            scene.draw();
            Bitmap bmp = scene.getBitmap();
            // the view fits the house in with a 20 px margin: walls on the border, the floor inside
            Color wall = bmp.GetPixel(210, 20);
            Color floor = bmp.GetPixel(210, 160);
            // 3000 units take 280 of the 320 rows, so the wall line at y 0 lands on row 20. The
            // centre pixel (210,160) falls inside the floor, which spans 100 to 2900.
            Assert.True(wall.R < 120 && wall.G < 120 && wall.B < 120, wall.ToString());
            Assert.Equal(Color.FromArgb(240, 228, 200).ToArgb(), floor.ToArgb());

            scene.New_SetSmallMapSize(110, 85);
            ((Ground)scene.getcurhouse().getObjList("floor")[0]).N_SmallMapIsSelect = true;
            scene.Draw_SmallMap();
            // Pixel (55,42) is the centre of the 110 x 85 small map, which lies on the floor, so
            // it is expected in the selection colour once the floor is flagged as selected.
            Assert.Equal(Color.FromArgb(120, 170, 255).ToArgb(), scene.getSmallMapBitmap().GetPixel(55, 42).ToArgb());
        }
    }
}
