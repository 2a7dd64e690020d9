/*
 * Keeps one house's drawable objects in a single list ordered by layer, together with a separate
 * list of rooms, the current room, and the selected objects and their combined bounds. Objects
 * added through addObject or addObjectBack get a fresh ID from the scene and are inserted by layer
 * rank. Loading from XML appends objects in file order. Drawing walks the list from first to last,
 * and hit tests walk it from last to first, so the object drawn on top is tested first. Move,
 * rotate and scale act on every object or only on the selection, depending on the scene's
 * operation state. The class also gathers wall points for snapping, tests points against floors
 * and ceilings, and reads and writes the house as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CXML_XMLHelper;

using CXMT_Platform;
using CXMTFurniture;
using CXMT_SuspendedCeiling;
using CXMT_CeilingHole;
using CXMTWall;
using CXMTGround;
namespace ScenseBase
{
    /// <summary>
    /// 子房间
    /// </summary>
    public class House : DrawObject
    {
        /// <summary>
        /// Returns the first object whose CloneFatherObject is fater. When fater is null the second
        /// check fails for every object, so the result is null.
        /// </summary>
        public DrawObject FindCloneByFater(DrawObject fater)
        {
            foreach (DrawObject d in m_objs)
            {
                if (d.CloneFatherObject == fater && d.CloneFatherObject != null)
                {
                    return d;
                }
            }
            return null;
        }
        /// <summary>
        /// True when the house holds at least one object of any kind, hidden ones included. Rooms
        /// are not counted.
        /// </summary>
        public bool havedata()
        {
            if (m_objs.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first selected object, which is the earliest one still in the selection, or
        /// null when nothing is selected.
        /// </summary>
        public DrawObject GetCurSelectObj()
        {
            DrawObject obj = null;
            if (m_Selectedobjs.Count < 1)
            {
                return obj;
            }
            obj = m_Selectedobjs[0]; ;
            return obj;
        }
        /// <summary>
        /// Switches the scene's current house to the copy before the children are cloned, so the
        /// copy stays the current house afterwards. Objects and rooms are cloned one by one.
        /// Objects pass through addObject, so each clone gets a new scene ID and is inserted by
        /// layer rank. AllWallRect is computed from this house's walls, which also refreshes this
        /// house's own m_allwallRect.
        /// </summary>
        public override DrawObject clone()
        {
            House henew = new House(m_scene, m_name);
            CopyBase(henew);
            m_scene.setcurhouse(henew);
            foreach (DrawObject doj in m_objs)
            {
                henew.addObject(doj.clone());
            }
            foreach (DrawObject doj in m_rooms)
            {
                henew.AddRoom(doj.clone());
            }
            henew.floorheigth = floorheigth;
            henew.elev = elev;
            henew.AllWallRect = CalAllWallRect();
            return henew;
        }
        public float elev
        {
            get { return m_elev; }
            set { m_elev = value; }
        }
        /// <summary>
        /// Forwards to the scene's OpState. OBJ_HOUSE_ALL makes Move, rotate and scale act on all
        /// objects, OBJ_EIDT_HOUSEROOM makes them act on the selection only, and any other state
        /// makes them do nothing.
        /// </summary>
        public OP_STATE m_opstate
        {
            get { return m_scene.OpState; }
            set { m_scene.OpState = value; }
        }
        public bool m_isDuplex
        {
            get { return m_scene.getDuplexCheck(); }
        }
        /// <summary>
        /// Combines the rectangle of every object, hidden ones included, using cal.tworectoOne, and
        /// starts from the first object's rectangle. When the house is empty, the value kept from
        /// the previous call is returned unchanged.
        /// </summary>
        public override RectangleF getRect()
        {
            bool bFirst = true;
            RectangleF rect;
            foreach (DrawObject doj in m_objs)
            {
                rect = doj.getRect();
                if (bFirst)
                {
                    m_rect = rect;
                    bFirst = false;
                }
                else
                {
                    m_rect = cal.tworectoOne(m_rect, rect);
                }
            }
            return m_rect;
        }
        /// <summary>
        /// Built like getRect but only from walls. getWallList(false) returns every wall, hidden
        /// ones included, whatever its WallType. The result is stored in m_allwallRect, and with no
        /// walls that field keeps its old value.
        /// </summary>
        public RectangleF CalAllWallRect()
        {
            List<Wall> wallpc = getWallList(false);
            RectangleF rect;
            bool bFirst = true;
            foreach (Wall doj in wallpc)
            {
                rect = doj.getRect();
                if (bFirst)
                {
                    m_allwallRect = rect;
                    bFirst = false;
                }
                else
                {
                    m_allwallRect = cal.tworectoOne(m_allwallRect, rect);
                }
            }
            return m_allwallRect;
        }
        public RectangleF AllWallRect
        {
            get { return m_allwallRect; }
            set { m_allwallRect = value; }
        }
        public string m_houseStyle
        {
            get { return m_scene.gethouseStyle(); }
        }
        public float floorheigth
        {
            get { return m_floorheigth; }
            set { m_floorheigth = value; }
        }
        public void setfloorheigth(float floorheigth)
        {
            m_floorheigth = floorheigth;
        }

        public float getfloorheigth()
        {
            return m_floorheigth;
        }
        public DrawObject getCurRoom()
        {
            return m_curRoom;
        }
        public void setCurRoom(DrawObject curRoom)
        {
            m_curRoom = curRoom;
        }
        /// <summary>
        /// The current room is set even when room is null, which clears it. Only non-null rooms are
        /// added to m_rooms, and the same room can be added twice.
        /// </summary>
        public void AddRoom(DrawObject room)
        {
            m_curRoom = room;
            if (m_curRoom == null)
            {
                
            }
            else
            m_rooms.Add(room);
        }
        /// <summary>
        /// Searches visible objects, optionally of one type, for the one whose perpendicular point
        /// is closest and within checkdistangce. A negative distance means no point was found.
        /// Because the test uses &gt;=, a later object wins a tie. nearPoint is overwritten by each
        /// object's call, so it is reset at the end to the winner's point, or to a new default
        /// PointH when no object qualified, in which case null is returned.
        /// </summary>
        public DrawObject GetNearObject(PointH inPoint, ref PointH  nearPoint, float checkdistangce = 10.0f, Object_Type objtype = Object_Type.OBJ_All)
        {
            DrawObject outobj = null;
            float mindistance = 0;
            bool bFirst = true;
            PointH _nearPoint = new PointH();
            foreach (DrawObject doj in m_objs)
            {
                if (!doj.isShow_2D)
                {
                    continue;
                }
                if (objtype != Object_Type.OBJ_All && doj.gettype() != objtype)
                {
                    continue;
                }
               float d  = doj.getNearverticalPoint(inPoint, ref nearPoint);
               if (d >= 0 && d <= checkdistangce)
               {
                   if (bFirst)
                   {
                       outobj = doj;
                       mindistance = d;
                       _nearPoint = nearPoint;
                       bFirst = false;
                   }
                   else if (mindistance >= d)
                   {
                       outobj = doj;
                       _nearPoint = nearPoint;
                       mindistance = d;
                   }
               }
            }
            nearPoint = _nearPoint;
            return outobj;
        }
        /// <summary>
        /// Returns the smallest non-negative distance over all objects, hidden ones included, or -1
        /// when none gives one. The first object's nearPoint is kept as a fallback even if its
        /// distance is negative, so nearPoint is always replaced when the list is not empty.
        /// </summary>
        public override float getNearverticalPoint(PointH inpoint, ref PointH nearPoint)
        {
            float mindistance = -1;
            PointH _nearPoint = new PointH();
            bool bFirst = true;
            foreach (DrawObject doj in m_objs)
            {
                float jl = doj.getNearverticalPoint(inpoint, ref nearPoint);
                if (bFirst)
                {
                    _nearPoint = nearPoint;
                    bFirst = false;
                }
                if (jl >= 0)
                {
                    if (mindistance < 0 || mindistance > jl)
                    {
                        _nearPoint = nearPoint;
                        mindistance = jl;
                    }
                }
            }
            nearPoint = _nearPoint;
            return mindistance;

        }
        /// <summary>
        /// Clears the current room when it is the room being removed, so getCurRoom never returns a
        /// room that is no longer in the list. A null room is ignored.
        /// </summary>
        public void DelRoom(DrawObject inroom)
        {
          
            if (inroom == null)
            {
                return;
            }
            if (m_curRoom != null && m_curRoom.Equals(inroom))
            {
                m_curRoom = null;
            }
            m_rooms.Remove(inroom);
        }
        private DrawObject FindRoom(DrawObject inroom)
        {
            DrawObject outroom = null;

            foreach (DrawObject doj in m_rooms)
            {
                if (inroom.Equals(doj))
                {
                    return inroom;
                }
            }
            return outroom;
        }
        public List<DrawObject> getRoomList()
        {
            return m_rooms;
        }
        /// <summary>
        /// Casts every entry to Room, so every entry in m_rooms must be a Room or an
        /// InvalidCastException is thrown.
        /// </summary>
        public List<Room> GetRoomList()
        {
            List<Room> listRoom = new List<Room>();
            foreach (DrawObject doj in m_rooms)
            {
                listRoom.Add((Room)doj);
            }
            return listRoom;
        }
        /// <summary>
        /// 查找单个房间
        /// </summary>
        /// <param name="curPT"></param>
        /// <returns></returns>
        public PointH YYF_CatchRoomInWallPoint(PointH curPT)
        {
            // Snaps curPT to the first point of a room that lies within 200 units, and resets the
            // scene's XLine and YLine when it snaps. break leaves only the inner loop, so later
            // rooms are still tested, against the point already snapped. A point of a later room
            // within 200 can then replace it.
            foreach (DrawObject roomDraw in m_rooms)
            {
                Room room = (Room)roomDraw;
                List<PointH> listPoint = room.YYF_GetRoomIn_Point();
                foreach (PointH point in listPoint)
                {
                    double length = CalTool.GetLineLength(point, curPT);
                    if (length <= 200)
                    {
                        curPT = point;
                        m_scene.XLine = 0f;
                        m_scene.YLine = 0f;
                        break; 
                    }
                }
            }
            return curPT;
        }
        /// <summary>
        /// Collects the points of every room with duplicates left out. Duplicates are judged by
        /// PointH's Equals through List.Contains, and the order is the order in which the rooms are
        /// met.
        /// </summary>
        public List<PointH> YYF_GetAllRoomInPT()
        {
            List<PointH> listPoint = new List<PointH>();
            foreach (DrawObject roomDraw in m_rooms)
            {
                Room room = (Room)roomDraw;
                List<PointH> listRoomPoint = room.YYF_GetRoomIn_Point();
                foreach (PointH roomPoint in listRoomPoint)
                {
                    if (!listPoint.Contains(roomPoint))
                    {
                        listPoint.Add(roomPoint);
                    }
                }
            }
            return listPoint;
        }
        /// <summary>
        /// 判断是否在房间内
        /// </summary>
        /// <param name="curPT"></param>
        /// <returns></returns>
        public DrawObject YYF_CalIsRoomIn(PointH curPT)
        {
            // Returns the first room, in list order, whose polygon from GetRoomIn_Point contains
            // curPT, or null.
            foreach (DrawObject roomDraw in m_rooms)
            {
                Room room = (Room)roomDraw;
                List<PointH> listPoint = room.GetRoomIn_Point();
                bool isIn = CalTool.TestPointInGraph(listPoint, curPT);
                if (isIn)
                {
                    return roomDraw;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断是否在房间内 找到房间对应
        /// </summary>
        /// <param name="curPT"></param>
        /// <returns></returns>
        public bool YYF_CalIsRoomIn(PointH curPT, ref Room roominpt)
        {
            // Same test as the overload above, but roominpt is assigned before each test. When
            // false is returned it still holds the last room tested, and it is left as passed in
            // only when m_rooms is empty.
            foreach (DrawObject roomDraw in m_rooms)
            {
                roominpt = (Room)roomDraw;
                List<PointH> listPoint = roominpt.GetRoomIn_Point();
                bool isIn = CalTool.TestPointInGraph(listPoint, curPT);
                if (isIn)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns every wall, hidden ones included, that is not in nolists, in list order. nolists
        /// must not be null.
        /// </summary>
        public List<Wall> getNoSelfWallList(List<Wall> nolists)
        {
            List<Wall> listwall = new List<Wall>();
            foreach (DrawObject doj in m_objs)
            {
                if (doj.gettype() == Object_Type.OBJ_WALL)
                {
                    if (nolists.Contains((Wall)doj))
                        continue;
                    listwall.Add((Wall)doj);
                }
            }
            return listwall;
        }
        /// <summary>
        /// By default only walls whose N_WallType is alone are returned. Passing false returns all
        /// walls. Hidden walls are included either way.
        /// </summary>
        public List<Wall> getWallList(bool notaloe = true)
        {
            List<Wall> listwall = new List<Wall>();
            foreach (DrawObject doj in m_objs)
            {
                if (doj.gettype() == Object_Type.OBJ_WALL)
                {
                    Wall _wall = (Wall)doj;             
                    if (notaloe)
                    {
                        if (_wall.N_WallType != WallType.alone)
                            continue;
                    }
                    listwall.Add(_wall);
                }
            }
            return listwall;
        }
        /// <summary>
        /// Returns all walls except those whose N_WallType is createRect.
        /// </summary>
        public List<Wall> N_GetCalWallList()
        {
            List<Wall> listwall = new List<Wall>();
            foreach (DrawObject doj in m_objs)
            {
                if (doj.gettype() == Object_Type.OBJ_WALL)
                {
                    Wall _wall = (Wall)doj;
                    if (_wall.N_WallType == WallType.createRect)
                        continue;
                    listwall.Add(_wall);
                }
            }
            return listwall;
        }
        public List<DrawObject> getTextLineList()
        {
            return getObjList(Object_Type.OBJ_TEXTLINE);
        }
        /// <summary>
        /// Every object except those of class model gets the new style.
        /// </summary>
        public override void ChangeStyle(HouseStyle hStyle)
        {
            foreach (DrawObject doj in m_objs)
            {
                if (doj.ClassName == "model")
                {
                    continue;
                }
                doj.ChangeStyle(hStyle);
            }
        }
        /// <summary>
        /// Uses the class-name lookup, which skips hidden objects, so a house whose only text lines
        /// are hidden reports false. clearTextLine, by contrast, matches by type and removes hidden
        /// text lines too.
        /// </summary>
        public bool isHaveTextLine()
        {
             List<DrawObject> listTextLstgr = getObjList("textline");
             if (listTextLstgr.Count > 0)  return true;
             
             return false;
        }
        /// <summary>
        /// Removes one text line per pass and restarts the scan at the removed index. Later items
        /// shift down into that slot, so none is skipped and earlier items are not scanned again.
        /// The loop ends after a pass that finds no text line.
        /// </summary>
        public void clearTextLine()
        {
            int index = 0;
            bool bNomoreTextLine = false;
            while (!bNomoreTextLine)
            {
                bNomoreTextLine = true;
                for (int i = index; i < m_objs.Count; i++)
                {
                    DrawObject doj = m_objs[i];
                    if (doj.gettype() == Object_Type.OBJ_TEXTLINE)
                    {
                        bNomoreTextLine = false;
                        m_objs.Remove(doj);
                        index = i;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the largest DOORWINDOW_STATE value reported by any wall, starting from
        /// noDOORnoWINDOW, so the result depends on the order of the enum's values.
        /// </summary>
        public DOORWINDOW_STATE checkWindowndDooor()
        {
            DOORWINDOW_STATE outstate = DOORWINDOW_STATE.noDOORnoWINDOW;
            foreach (DrawObject doj in m_objs)
            {
                if (doj.ClassName == "wall")
                {
                    Wall _wall = (Wall)doj;
                    DOORWINDOW_STATE hasstate = _wall.DOORWINDOWstate();
                    if (hasstate > outstate)
                    {
                        outstate = hasstate;
                    }
                }
            }
            return outstate;
        }
        /// <summary>
        /// Marks each visible floor that p2 hits as selected on the small map and unmarks the
        /// others. More than one floor can end up marked. Returns true if any floor was hit.
        /// </summary>
        public bool New_HitGround(float X, float Y)
        {
            bool hascal = false;
            PointH  p2 = new PointH(X, Y);
            List<DrawObject> FloorList = getObjList("floor");
            foreach (DrawObject floor in FloorList)
            {
                Ground NowFloor = (Ground)floor;
                Hitinfo hit = NowFloor.isHit(p2, 0f, false);
                if (hit.m_hitobject != null)
                {
                    NowFloor.N_SmallMapIsSelect = true;
                    hascal = true;
                }
                else
                {
                    NowFloor.N_SmallMapIsSelect = false;
                }
            }
            return hascal;
        }

        /// <summary>
        /// Resets the room grounds first through New_ClearSmallMap, then marks each visible floor
        /// whose outline region contains testPT. For a floor with ID 12 and Cx2dName A the text is
        /// FloorID=12&amp;Cx2dName=A. Several matching floors are concatenated with no separator
        /// between them.
        /// </summary>
        public string New_HitGround(PointF  testPT)
        {
            New_ClearSmallMap();
            string outstr = "";
            long floorid = 0;
            List<DrawObject> FloorList = getObjList("floor");
            foreach (DrawObject floor in FloorList)
            {
                Ground NowFloor = (Ground)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.New_Lock_GetAllPoints());
                if (r != null)  if (r.IsVisible(testPT))
                {
                    floorid = floor.getObjectID();
                    outstr += "FloorID=" + floorid.ToString();
                    if (floor.N_Cx2dName != "")
                    {
                        outstr += "&Cx2dName=" + floor.N_Cx2dName;
                    }
                    NowFloor.N_SmallMapIsSelect = true;
                }
            }
            return outstr;
        }
        /// <summary>
        /// Marks the ground whose ID equals id and unmarks all others. Every item in grounds must
        /// be a Ground.
        /// </summary>
        public void New_SetGroundColor(List<DrawObject> grounds,long id)
        {
            foreach (DrawObject grounddraw in grounds)
            {
                Ground ground = (Ground)grounddraw;
                if (ground.getObjectID() == id)
                {
                    ground.N_SmallMapIsSelect = true;
                }
                else
                {
                    ground.N_SmallMapIsSelect = false;
                }
            }
        }
        /// <summary>
        /// Walks the rooms, not the object list. A room's ground is marked when its GroundName
        /// equals roomname and unmarked otherwise. Rooms without a ground are skipped.
        /// </summary>
        public void New_ClearSmallMap(string  roomname = "")
        {
            List<DrawObject> roomlist = getRoomList();
            foreach (DrawObject dojroom in roomlist)
            {
                Room room = (Room)dojroom;
                if (room.getground() != null)
                {
                    Ground ground = room.getground();
                    if (ground.GroundName == roomname)
                    {
                        ground.N_SmallMapIsSelect = true;
                    }
                    else
                    {
                        ground.N_SmallMapIsSelect = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns only visible objects of that class, in reverse list order, so the topmost layer
        /// comes first. Lookups that stop at the first match therefore prefer the topmost object.
        /// </summary>
        public List<DrawObject> getObjList(string classname)
        {
            List<DrawObject> outlist = new List<DrawObject>();
            foreach (DrawObject doj in m_objs)
            {
                if (!doj.isShow_2D)
                {
                    continue;
                }
                if (doj.ClassName == classname)
                {
                    outlist.Add(doj);
                }
            }
            outlist.Reverse();
            return outlist;
        }
        public List<SuspendedCeiling> get_All_Suspendedceiling()
        {
            List<SuspendedCeiling> list_hole = new List<SuspendedCeiling>();
            List<DrawObject> allhole = getObjList("suspendedceiling");
            foreach (DrawObject doj in allhole)
            {
                list_hole.Add((SuspendedCeiling)doj);
            }
            return list_hole;
        }
        public List<CeilingHole> get_All_Hole()
        {
            List<CeilingHole> list_hole = new List<CeilingHole>();
            List<DrawObject> allhole = getObjList("ceilinghole");
            foreach (DrawObject doj in allhole)
            {
                list_hole.Add((CeilingHole)doj);
            }
            return list_hole;
        }



        /// <summary>
        /// Like the single-name overload, with the test done through List.Contains, so the match is
        /// exact and case-sensitive.
        /// </summary>
        public List<DrawObject> getObjList(List<string> classnames)
        {
            List<DrawObject> outlist = new List<DrawObject>();
            foreach (DrawObject doj in m_objs)
            {
                if (!doj.isShow_2D)
                {
                    continue;
                }
                if (classnames.Contains(doj.ClassName))
                {
                    outlist.Add(doj);
                }
            }
            outlist.Reverse();
            return outlist;
        }
        /// <summary>
        /// Unlike the class-name overloads, this one includes hidden objects and keeps list order.
        /// </summary>
        public List<DrawObject> getObjList(Object_Type objtype)
        {
            List<DrawObject> outlist = new List<DrawObject>();
            foreach (DrawObject doj in m_objs)
            {
                if (doj.gettype() == objtype)
                {
                    outlist.Add(doj);
                }
            }
            return outlist;
        }
        
        /// <summary>
        /// Every object in the house, kept in layer order. Index order is drawing order, and hit
        /// tests scan from the end so that the topmost object is found first.
        /// </summary>
        private List<DrawObject> m_objs = new List<DrawObject>();
        /// <summary>
        /// Objects picked by hit tests or by rectangle selection. Edit-mode moves, rotations and
        /// scaling apply only to these.
        /// </summary>
        private List<DrawObject> m_Selectedobjs = new List<DrawObject>();
        /// <summary>
        /// 选择房间范围 
        /// </summary>
        public List<DrawObject> m_SelectedRooms = new List<DrawObject>();
        private List<DrawObject> m_rooms = new List<DrawObject>(); //只拆成一个房间的范围 拖拽用 开启时候 后期取消 用于未来虚拆

        protected DrawObject m_curObject = null;
        private DrawObject m_curRoom = null;
        /// <summary>
        /// Starts at 3000 but is replaced in the constructor by the scene's floor height.
        /// </summary>
        private float m_floorheigth = 3000.0f;
        /// <summary>
        /// Holds the last result of CalAllWallRect. Methods that move, mirror or rotate the whole
        /// house recompute it.
        /// </summary>
        public RectangleF m_allwallRect = new RectangleF();
        /// <summary>
        /// Combined rectangle of the selection. It is grown by addSelectObj and reset by
        /// cancelSelect.
        /// </summary>
        private RectangleF m_selectRect = new RectangleF();
        private RectangleF m_rect = new RectangleF();
        /// <summary>
        /// Midpoint of the selection rectangle, set by addSelectObj. Edit-mode Move uses it as the
        /// start of each drag step and then moves it to the new point.
        /// </summary>
        private PointH m_selectcenter = null;
        private float m_elev = 0;
        /// <summary>
        /// Identifier written to XML. It is empty until loaded or until Set_N_HouseGUID creates
        /// one.
        /// </summary>
        public string N_HouseGUID = "";
        /// <summary>
        /// Raw XML of loaded objects whose class has no operator. savetoxml appends it unchanged
        /// after the saved objects.
        /// </summary>
        public string Y_OtherData = "";
        public House(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "House";
            settype(Object_Type.OBJ_HOUSE);
            m_floorheigth = m_scene.getfloorheigth();
        }
        public override DrawObject instance(Scene sc, string name)
        {
            DrawObject _house = new House(sc, name);
            return _house;
        }
        public override void onProperty()
        {
            
        }
      
        /// <summary>
        /// Draws onto the window graphics from the scene and disposes them afterwards. draw, by
        /// contrast, uses the scene graphics and leaves them open.
        /// </summary>
        public void DrawWin()
        {
            m_g = m_scene.getWinGraphics();
            inDraw();
            m_g.Dispose();

        }
        /// <summary>
        /// Used while loading. The object is appended at the end with its loaded ID kept, with no
        /// new ID and no layer sorting, so the file order becomes the drawing order. Returns -1 for
        /// null.
        /// </summary>
        public long LoadAddObjec(DrawObject obj)
        {
            long objid = -1;
            if (obj == null)
            {
                return objid;
            }            
            m_objs.Add(obj);
            CalAllWallRect();
            objid = obj.getObjectID();
            return objid;
        }
        /// <summary>
        /// An object already present keeps its ID and position and is not inserted again. A new
        /// object gets a fresh scene ID and a layer position from N_GetCengJi. The wall rectangle
        /// is not recomputed here.
        /// </summary>
        public long addObject(DrawObject obj)
        {
            if (obj == null)
            {
                return -1;
            }            
            if (!m_objs.Contains(obj))
            {
                long id = m_scene.getNewID();
                obj.setObjID(id);
                Add_OrderbyObj(obj);
            }
            return obj.getObjectID();
        }
		/// <summary>
		/// 当前添加对象ID
		/// </summary>
        public long m_nAddObject
        {
            get { return m_scene.m_nAddObject; }
            set { m_scene.m_nAddObject = value; }
        }
        /// <summary>
        /// Returns the index of the last object of that class, hidden ones included, or -1 when
        /// there is none.
        /// </summary>
        public int getlastGroundIndex(string classname)
        {
            for (int i = m_objs.Count - 1; i >= 0; i--)
            {
                DrawObject doj = m_objs[i];
                if (doj.ClassName == classname)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Unlike addObject, this always assigns a new ID, does not check for an existing entry,
        /// and recomputes the wall rectangle afterwards.
        /// </summary>
        public void addObjectBack(DrawObject obj)
        {
            if (obj == null)
            {
                return ;
            }
            //加入队列         
            //加入一个ID
            long id = m_scene.getNewID();
            obj.setObjID(id);
            Add_OrderbyObj(obj);
            CalAllWallRect();
           
        }
        /// <summary>
        /// When the class name is not a member of ObjType_Sort, or the index is out of range, the
        /// exception is caught, a message box is shown and the object is not added, though it has
        /// already received an ID.
        /// </summary>
        private void Add_OrderbyObj(DrawObject obj)
        {
            try
            {
                int index = N_GetCengJi(obj.ClassName);
                m_objs.Insert(index, obj);
            }
            catch (Exception)
            {

                System.Windows.Forms.MessageBox.Show("添加层次遇到问题");
            }
           
        }
        /// <summary>
        /// 根据类型返回 应该放的位置
        /// </summary>
        /// <param name="classname"></param>
        /// <returns></returns>
        public int N_GetCengJi(string classname)
        {
            int curIndex = (int)Enum.Parse(typeof(ObjType_Sort), classname);
            int count = 0;
            foreach (DrawObject doj in m_objs)
            {
                int tempIndex = (int)Enum.Parse(typeof(ObjType_Sort), doj.ClassName);
                if (tempIndex <= curIndex)
                {
                    count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Takes the scene's current graphics into m_g before drawing, because every draw path
        /// draws through that field.
        /// </summary>
        public override void draw()
        {
            m_g = m_scene.getGraphics();
            inDraw();
        }
        /// <summary>
        /// Draws in list order, so later objects cover earlier ones. An object is skipped when it
        /// is hidden, or when the scene's checkboxes turn off its category: text lines, furniture
        /// or ground.
        /// </summary>
        private void inDraw()
        {
            for (int i = 0; i < m_objs.Count(); i++)
            {
                if (!m_objs[i].isShow_2D)
                {
                    continue;
                }
                DrawObject doj = m_objs[i];
                if (m_scene.checkBoxTextLine == false)
                {
                    if (doj.gettype() == Object_Type.OBJ_TEXTLINE)
                    {
                        continue;
                    }
                }
                if (m_scene.checkBoxFruniture == false)
                {
                    if (doj.gettype() == Object_Type.OBJ_FURNITURE)
                    {
                        continue;
                    }
                }
                if (m_scene.isShowGround == false)
                {
                    if (doj.gettype() == Object_Type.OBJ_GROUND)
                    {
                        continue;
                    }
                }
                doj.draw();

            }
            if (isSelected() == true)
            {
                Pen p = new Pen(m_selectcolor, 1.0f);
            }
        }
        /// <summary>
        /// Draws every object on the small map, hidden ones included, with the caller's center.
        /// </summary>
        public override void New_DrawSmallMap(Graphics smallgrap, PointH center)
        {
            RectangleF smallRect = CalAllWallRect();
            PointH pTemp = new PointH(smallRect.X + smallRect.Width / 2, smallRect.Y + smallRect.Height / 2);

            for (int i = 0; i < m_objs.Count(); i++)
            {
                DrawObject doj = m_objs[i];
                doj.New_DrawSmallMap(smallgrap, center);
            }
        }
        /// <summary>
        /// Returns a copy, so callers cannot shift the stored center. Returns null before any
        /// addSelectObj.
        /// </summary>
        public PointH SelectCenter
        {
            get
            {
                if (m_selectcenter == null)
                {
                    return null;
                }
                else return m_selectcenter.Clone();
            }
        }
        /// <summary>
        /// In whole-house mode each object is moved by p, and the wall rectangle is refreshed. In
        /// edit mode each selected object is moved from the stored selection center to p, and the
        /// center then becomes p, so successive calls move by the step between mouse points. In
        /// edit mode m_selectcenter must not be null, which addSelectObj ensures and
        /// addSelectObjNoRect does not.
        /// </summary>
        public override void Move(PointH p)
        {
            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    obj.Move(p);
                }

                CalAllWallRect();
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                // 多选 不吸附
                int oldAdsorptionWall = 0;
                // With more than one object selected, wall snapping is turned off for the move, so
                // the selected objects are not pulled apart, and the old setting is restored
                // afterwards.
                if (m_Selectedobjs.Count > 1)
                {
                  oldAdsorptionWall = m_scene.AdsorptionWall;
                  m_scene.AdsorptionWall = 0;
                }
                foreach (DrawObject doj in m_Selectedobjs)
                {
                     DrawObject obj = doj;
                     obj.Move(m_selectcenter.Clone(), p.Clone());
                }
                // 多选 不吸附
                if (m_Selectedobjs.Count > 1)
                {
                    m_scene.AdsorptionWall = oldAdsorptionWall;
                }
                m_selectcenter = p.Clone();
            }
        }
        /// <summary>
        /// In whole-house mode each object's isMove is forced to true for the call and then put
        /// back to its own value. In edit mode the selection is moved and p becomes the new
        /// selection center. The same p instance is stored here, unlike in the single-point
        /// overload, which stores a clone.
        /// </summary>
        public override void Move(PointH center, PointH p)
        {
            PointH p1 = new PointH(p.X - center.X, p.Y - center.Y);
            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    // 家具不吸附
                    bool oldmove = obj.isMove;
                    obj.isMove = true;
                     obj.Move(center, p);
                     obj.isMove = oldmove;
                }
                CalAllWallRect();
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                foreach (DrawObject doj in m_Selectedobjs)
                {
                    DrawObject obj = doj;
                    obj.Move(center, p);
                }
                m_selectcenter = p;
            }
        }
        /// <summary>
        /// 一些 组合对象的位移
        /// </summary>
        /// <param name="startPT"></param>
        /// <param name="endPT"></param>
        public override void YYF_MoveAll(PointH startPT, PointH endPT)
        {
            foreach (DrawObject doj in m_objs)
            {
                DrawObject obj = doj;
                // 家具不吸附
                bool oldmove = obj.isMove;
                obj.isMove = true;
                obj.Move(startPT, endPT);
                obj.isMove = oldmove;
            }
            CalAllWallRect();
        }
        /// <summary>
        /// Rotates all objects or only the selection, depending on the operation state. Unlike
        /// Move, it does not refresh the wall rectangle.
        /// </summary>
        public override void rotate(PointH center, float angle)
        {
            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    obj.rotate(center, angle);
                }
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                foreach (DrawObject doj in m_Selectedobjs)
                {
                    DrawObject obj = doj;
                    obj.rotate(center, angle);
                }
            }
        }
        /// <summary>
        /// Reads height, elev and the base data first. float.Parse throws when either attribute is
        /// missing or not a number. Objects are then created through the scene operator for their
        /// class and added in file order. Rooms come next, and init is sent to every room and then
        /// to every object, so objects are initialised after all objects and rooms exist.
        /// GetElementsByTagName returns every descendant element with that tag, not only direct
        /// children.
        /// </summary>
        public override bool loadfromxml(XmlNode Module)
        {
            Y_OtherData = "";
            XmlElement ele = (XmlElement)Module;
            m_floorheigth = float.Parse(ele.GetAttribute("height"));
            m_elev = float.Parse(ele.GetAttribute("elev"));
            LoadBaseXml(ele);
            XMLHelper.New_GetXmlAttract(ele, "N_HouseGUID", ref N_HouseGUID);
            XmlNodeList doborlist = ele.GetElementsByTagName("object");
            if (doborlist == null)
            {
                return false;
            }
            for (int i = 0; i < doborlist.Count; i++)
            {
                XmlElement dobele = (XmlElement)doborlist[i];
                string objclassname = dobele.GetAttribute("class");
                // Objects whose class has no operator are kept as raw XML in Y_OtherData, so
                // savetoxml can write them back unchanged; their IDs count as used.
                BaseOperate _operator = m_scene.getOperateror(this.m_scene.getOpClassName(objclassname));
                if (_operator == null)
                {
                    Y_OtherData += dobele.OuterXml;
                    long keptid;
                    if (long.TryParse(dobele.GetAttribute("id"), out keptid) && m_nAddObject < keptid)
                    {
                        m_nAddObject = keptid;
                    }
                    continue;
                }
                DrawObject aattobj = _operator.instanceobject();
                bool result = aattobj.loadfromxml(dobele);
                if (result)
                {
                    LoadAddObjec(aattobj);
                }
                // Raises the scene counter even when loading the object failed, so its ID is still
                // treated as used.
                if (m_nAddObject < aattobj.getObjectID())
                {
                    m_nAddObject = aattobj.getObjectID();
                }
            }
            XmlNodeList roomlist = ele.GetElementsByTagName("room");
            // Rooms are created with RoomOperater and read only through LoadBaseXml. They are
            // placed in m_rooms directly, so the current room does not change.
            BaseOperate roomoper = m_scene.getOperateror("RoomOperater");
            for (int i = 0; i < roomlist.Count; i++)
            {
                XmlElement roomele = (XmlElement)roomlist[i];
                DrawObject aroom = roomoper.instanceobject();
                aroom.LoadBaseXml(roomele);
                m_rooms.Add(aroom);
                aroom.ActCommand("init");
            }
            foreach (DrawObject doj in m_objs)
            {
                doj.ActCommand("init");
            }
            return true;
        }
        /// <summary>
        /// Writes height, elev, the GUID and the base data, then each object that returns XML.
        /// Assigning InnerXml re-parses the whole content with the kept raw objects appended, so
        /// Y_OtherData must be well-formed XML.
        /// </summary>
        public override XmlNode savetoxml(XmlDocument outdoc)
        {
            XmlElement ele = (XmlElement)outdoc.CreateNode(XmlNodeType.Element, "house", "");
            ele.SetAttribute("height", m_floorheigth.ToString());
            ele.SetAttribute("elev", m_elev.ToString());
            XMLHelper.New_SetAttrucute(ele, "N_HouseGUID", N_HouseGUID);
            SavetBaseXml(ele);
            foreach (DrawObject doj in m_objs)
            {
                XmlNode dobxml = doj.savetoxml(outdoc);
                if (dobxml != null)
                {
                    ele.AppendChild(dobxml);
                }
            }
            ele.InnerXml += Y_OtherData;
            return ele;
        }
        /// <summary>
        /// Passes each object its own copy of center, so no object can change the point the next
        /// one receives.
        /// </summary>
        public override void mirror(PointH center, Mirror_Type mirrortype = Mirror_Type.Mirror_X)
        {

            foreach (DrawObject doj in m_objs)
            {
                doj.mirror(center.Clone(), mirrortype);
            }
            CalAllWallRect();
        }

        /// <summary>
        /// 绕中心点旋转 地面不旋转
        /// </summary>
        /// <param name="centerPos"></param>
        /// <param name="angle"></param>
        public void rotatebypos(PointH centerPos, float angle)
        {
            foreach (DrawObject doj in m_objs)
            {
                if (doj.ClassName == "floor")
                {
                    continue;
                }
                doj.rotate(centerPos.Clone(),angle);
            }
            CalAllWallRect();

        }
        /// <summary>
        /// Rotation about each object's own reference, dispatched by operation state like the other
        /// transforms.
        /// </summary>
        public override void rotate(float angle)
        {

            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    obj.rotate(angle);
                }
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                foreach (DrawObject doj in m_Selectedobjs)
                {
                    DrawObject obj = doj;
                    obj.rotate(angle);
                }
            }
        }
        /// <summary>
        /// Does nothing unless the state is OBJ_HOUSE_ALL or OBJ_EIDT_HOUSEROOM.
        /// </summary>
        public override void scale(float scale)
        {
            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    obj.scale(scale);
                }
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                foreach (DrawObject doj in m_Selectedobjs)
                {
                    DrawObject obj = doj;
                    obj.scale(scale);
                }
            }
        }
        public override void scale(PointH center, float scale)
        {
            if (m_opstate == OP_STATE.OBJ_HOUSE_ALL)
            {
                foreach (DrawObject doj in m_objs)
                {
                    DrawObject obj = doj;
                    obj.scale(center, scale);
                }
            }
            else if (m_opstate == OP_STATE.OBJ_EIDT_HOUSEROOM)
            {
                foreach (DrawObject doj in m_Selectedobjs)
                {
                    DrawObject obj = doj;
                    obj.scale(center, scale);
                }
            }
        }
        /// <summary>
        /// Returns the live list, so changes made by callers affect drawing order and layering
        /// directly.
        /// </summary>
        public List<DrawObject> getObectList()
        {
            return m_objs;
        }
        public List<DrawObject> getSelectObectList()
        {
            return m_Selectedobjs;
        }
        /// <summary>
        /// Clears this house's own selected flag and then unselects and forgets every selected
        /// object.
        /// </summary>
        public override void unSelected()
        {
            base.unSelected();
            cancelSelect();
        }
        /// <summary>
        /// Calls unSelected on each object before clearing the list and resetting the selection
        /// rectangle. The selection center is left as it was.
        /// </summary>
        public void cancelSelect()
        {
            foreach (DrawObject doj in m_Selectedobjs)
            {
                doj.unSelected();
            }
            m_Selectedobjs.Clear();
            m_selectRect = new RectangleF();
        }
        public bool isInSelect(DrawObject inone)
        {
            foreach (DrawObject doj in m_Selectedobjs)
            {
                if (doj.Equals(inone))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Adds to the selection without calling Selected, without growing the selection rectangle
        /// and without setting the center, then redraws.
        /// </summary>
        public void addSelectObjNoRect(DrawObject one)
        {
            if (isInSelect(one))
            {
                return;
            }
            m_Selectedobjs.Add(one);
            draw();
        }
        /// <summary>
        /// The first object's rectangle starts the selection rectangle and later ones are combined
        /// into it with tworectoOne. The center is the middle of the result, so a combined
        /// rectangle at X=0, Y=0, width 300, height 50 gives a center of (150, 25). Objects already
        /// selected are ignored.
        /// </summary>
        public void addSelectObj(DrawObject one)
        {
            if (isInSelect(one))
            {
                return;
            }
            if (m_Selectedobjs.Count == 0)
            {

                m_selectRect = one.getRect();
            }
            else
            {
                m_selectRect = cal.tworectoOne(m_selectRect, one.getRect());
            }
            m_selectcenter = new PointH(m_selectRect.X + m_selectRect.Width / 2, m_selectRect.Y + m_selectRect.Height / 2);
            one.Selected();
            m_Selectedobjs.Add(one);
        }
        public DrawObject  GetObjectByID(long id)
        {
          DrawObject  outobj = null;
          foreach (DrawObject doj in m_objs)
          {
              if (doj.getObjectID() == id)
              {
                  return doj;
              }
          }
          return outobj;
        }
        /// <summary>
        /// Removes the object from the list only. It does not call Delete, does not touch the
        /// selection and does not refresh the wall rectangle.
        /// </summary>
        public void delObject(DrawObject obj)
        {
            if (m_objs.Contains(obj))
                m_objs.Remove(obj);
        }

        /// <summary>
        /// 测试用
        /// </summary>
        public void New_HiddenSelectObject()
        {
            foreach (DrawObject item in m_Selectedobjs)
            {
                foreach (DrawObject doj in m_objs)
                {
                    if (item == doj)
                    {
                        doj.isShow_2D = false;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// With showALl set, every object becomes visible. Otherwise only objects whose class
        /// matches exactly are made visible, and nothing is hidden.
        /// </summary>
        public void New_ShowHouseObject(string objname, bool showALl)
        {
            foreach (DrawObject doj in m_objs)
            {
                if (showALl)
                {
                    doj.isShow_2D = true;
                }
                else
                {
                    if (doj.ClassName == objname)
                    {
                        doj.isShow_2D = true;
                    }
                }
            }
        }
        /// <summary>
        /// Compares class names case-insensitively and sets visibility to isShow.
        /// </summary>
        public void New_ShowHiddenHouseObject(string objname, bool isShow)
        {
            foreach (DrawObject doj in m_objs)
            {
                if (doj.ClassName.ToLower() == objname.ToLower())
                {
                    doj.isShow_2D = isShow;
                }
            }
        }
        /// <summary>
        /// Behaves the same as New_ShowHiddenHouseObject, with showALl as the visibility value.
        /// </summary>
        public void New_Lock_HouseObject(string objname, bool showALl)
        {
            foreach (DrawObject doj in m_objs)
            {
                if (doj.ClassName.ToLower() == objname.ToLower())
                {
                    doj.isShow_2D = showALl;
                }
            }
        }
        #region 房间操作
        /// <summary>
        /// Unselects each selected room object and empties the list. m_Selectedobjs is not cleared
        /// here.
        /// </summary>
        public void clearSelectRooms()
        {
            for (int i = 0; i < m_SelectedRooms.Count; i++)
            {
                m_SelectedRooms[i].unSelected();
            }
            m_SelectedRooms.Clear();
        }
        #endregion
        /// <summary>
        /// Always starts from an empty selection. In room-select mode, text lines, walls, doors,
        /// windows and balconies are skipped, and hidden objects are tested too. A hit ground also
        /// adds the walls of its room to both selections, and the mode flag is then cleared so it
        /// lasts for one rectangle only. In the normal mode every visible object that reports a hit
        /// is selected. The house is redrawn and true is returned in both cases.
        /// </summary>
        public override bool onhitrect(RectangleF selectrec)
        {
            cancelSelect();
            DrawObject doj;
            // 选择虚拆房间
            if(m_scene.m_isRoomSelect)
            {
                clearSelectRooms();
                for (int i = 0; i < m_objs.Count; i++)
                {
                    doj = m_objs[i];
                    // 过滤模型物体就行
                    if (doj.ClassName == "textline" || doj.ClassName == "wall" || doj.ClassName == "door"
                        || doj.ClassName == "window" || doj.ClassName == "balcony")
                    {
                        continue;
                    }
                    if (doj.onhitrect(selectrec))
                    {
                        m_scene.setcurhouse(this);
                        addSelectObj(doj);
                        m_SelectedRooms.Add(doj);
                        if (doj.gettype() == Object_Type.OBJ_GROUND)
                        {
                            Ground ground = (Ground)doj;
                            Room room = ground.GetGroundRoom();
                            foreach (Wall item in room.getwalls())
                            {
                                if (m_SelectedRooms.Contains(item))
                                {
                                    continue;
                                }
                                else
                                {
                                    m_SelectedRooms.Add(item);
                                    addSelectObj(item);
                                }
                            }
                        }
                    }
                }
                m_scene.m_isRoomSelect = false;
            }
            else
            {
                for (int i = 0; i < m_objs.Count; i++)
                {
                    doj = m_objs[i];
                    if (!doj.isShow_2D)    // 影藏的不选择
                    {
                        continue;
                    }
                    if (doj.onhitrect(selectrec))
                    {
                        m_scene.setcurhouse(this);
                        addSelectObj(doj);
                    }
                }
            }
            draw();
            return true;
        }
        /// <summary>
        /// Groups of class composegroup stay in the house. A suspended ceiling also takes out the
        /// ceiling holes whose Y_Suspend_Id equals its ID; those holes are removed from the list
        /// without Delete being called. The loop changes m_objs, not the selection list it walks,
        /// and the selection is cleared afterwards.
        /// </summary>
        public void delSeleted()
        {
            foreach (DrawObject doj in m_Selectedobjs)
            {
                if (doj.ClassName == "composegroup")
                {
                    continue;
                }
                if (doj.ClassName == "suspendedceiling")
                {
                    List<DrawObject> listObj = getObjList("ceilinghole");
                    foreach (DrawObject dojhole in listObj)
                    {
                        CeilingHole ceilie = (CeilingHole)dojhole;
                        if (ceilie.Y_Suspend_Id == doj.getObjectID())
                        {
                            delObject(dojhole);
                        }
                    }
                }
                delObject(doj);
                doj.Delete();
            }
            cancelSelect();
            draw();
        }
        /// <summary>
        /// Hit test with selection turned off, so the selection is not changed.
        /// </summary>
        public Hitinfo isTestHot(PointH p, float w = 10.0f)
        {
            return isHit(p, w, false);
        }
        /// <summary>
        /// 判断是否选中墙
        /// </summary>
        /// <param name="p"></param>
        public Hitinfo isHitWall(PointH p, float w = 10.0f, bool bAddSelect = true)
        {
            Hitinfo minparmt = null;
            Hitinfo rtn = minparmt;
            if (bAddSelect)cancelSelect();
            if (m_objs.Count <= 0)
            {
                return minparmt;
            }
            for (int i = m_objs.Count - 1; i >= 0; i--)
            {
                DrawObject _doj = m_objs[i];

                if (_doj.ClassName != "wall")
                {
                    continue;
                }
                Hitinfo parmt = _doj.isHit(p, w, bAddSelect);
                if (parmt != null)
                {
                    if (parmt.m_hitstate != HIT_STATE.OBJ_UNHIT)
                    {
                        m_scene.setcurhouse(this);
                        parmt.m_hithouse = this;
                        if (minparmt == null)
                        {
                            rtn = minparmt = parmt;
                        }
                        else
                        {
                            minparmt.m_next = parmt;
                            minparmt = parmt;
                        }
                        if (bAddSelect)
                        {
                            if (_doj.ClassName == "wall")
                            {
                                addSelectObj(_doj);
                            }
                        }
                        if (m_opstate != OP_STATE.OBJ_EIDT_HOUSEROOM)
                        {
                            return rtn;
                        }
                    }
                    else
                    { }
                }
                else
                { }
            }
            return rtn;
        }
        public List<DrawObject> getSelectRooms()
        {
            return m_SelectedRooms;
        }
        /// <summary>
        /// True when the point hits any object in the room selection. The house then becomes the
        /// scene's current house.
        /// </summary>
        public bool isInselectRoom(PointH  p,float w = 10.0f,bool bAddSelect = true)
        {
            bool bIn = false;
            for (int i = 0; i < m_SelectedRooms.Count; i++)
            {
                DrawObject _doj = m_SelectedRooms[i];
                Hitinfo parmt = _doj.isHit(p, w, bAddSelect);
                if (parmt != null)
                {
                    if (parmt.m_hitobject != null)
                    {
                        m_scene.setcurhouse(this);
                        bIn = true;
                        break;
                    }
                }
            }
            return bIn;
        }
        /// <summary>
        /// Scans visible objects from top to bottom. On the first real hit, another current house
        /// is unselected, and this house is selected and becomes current. With bAddSelect the old
        /// selection is replaced by the hit object and the result returns at once. Without it, edit
        /// mode links every hit into the m_next chain, while other modes return the first hit.
        /// Returns null for a null point or an empty house.
        /// </summary>
        public override Hitinfo isHit(PointH p,float w = 10.0f,bool bAddSelect = true)
        {
            
            Hitinfo minparmt = null;
            Hitinfo rtn = minparmt;
            if (p == null || m_objs.Count <= 0)
            {
                return minparmt;
            }
            bool bFirst = true;
            for (int i = m_objs.Count - 1; i >= 0; i--)
            {
                if (!m_objs[i].isShow_2D)
                {
                    continue;
                }
                DrawObject _doj = m_objs[i];
                Hitinfo parmt = _doj.isHit(p, w, bAddSelect);
                if (parmt != null)
                {
                    if (parmt.m_hitstate != HIT_STATE.OBJ_UNHIT)
                    {
                        if (m_scene.getcurhouse() != this)
                        {
                            if (m_scene.getcurhouse() != null)
                            {
                                m_scene.getcurhouse().unSelected();
                            }
                        }
                        Selected();
                        m_scene.setcurhouse(this);
                        parmt.m_hithouse = this;
                        if (minparmt == null)
                        {
                            rtn = minparmt = parmt;
                        }
                        else
                        {
                            minparmt.m_next = parmt;
                            minparmt = parmt;
                        }
                        if (bAddSelect)
                        {
                            if (bFirst)
                            {
                                cancelSelect();
                            }
                            addSelectObj(_doj);
                            bFirst = false;
                            return rtn;
                        }
                        if (m_opstate != OP_STATE.OBJ_EIDT_HOUSEROOM)
                        {
                            return rtn;
                        }
                    }
                    else
                    { }
                }
                else
                { }
            }
            return rtn;
        }
        /// <summary>
        /// 重新生成家具
        /// </summary>
        public void N_ReLoadModelImg()
        {
            List<DrawObject> listFur = getObjList("model");
            foreach (DrawObject doj in listFur)
            {
                Furniture furobj = (Furniture)doj;
                furobj.New_ReLoadImg();
            }
            List<DrawObject> groundList = getObjList("floor");
            foreach (DrawObject doj in groundList)
            {
                Ground furobj = (Ground)doj;
                furobj.New_ReLoadImg();
            }
        }
        /// <summary>
        /// 根据 pid3d重新生成家具
        /// </summary>
        public void N_ReLoadModelImg(string pid3d)
        {
            List<DrawObject> listFur = getObjList("model");
            foreach (DrawObject doj in listFur)
            {
                Furniture furobj = (Furniture)doj;
                if (furobj.getpid3D() == pid3d)
                {
                    furobj.New_ReLoadImg();
                }
            }
        }
        /// <summary>
        /// 判断云计算终端是否允许吸顶
        ///  true 允许
        /// </summary>
        public bool New_AllowJinXiang()
        {
            bool isAllow = true;
            List<DrawObject> Objects = getObectList();
            foreach (DrawObject doj in Objects)
            {
                if (doj.ClassName.Contains("model") || doj.ClassName.Contains("composegroup"))
                {
                    isAllow = false;
                }
            }
            return isAllow;
        }
        /// <summary>
        /// 所有墙体户型修改高度用
        /// </summary>
        public void Y_ReSetAllWallHeight()
        {
            List<DrawObject> listWall = getObjList("wall");
            foreach (DrawObject doj in listWall)
            {
                Wall wall = (Wall)doj;
                wall.wallheight = m_floorheigth;
            }
            List<Room> listRoom = GetRoomList();
            foreach (Room item in listRoom)
            {
                if (item.getground() != null)
                {
                    item.getground().N_Floorheight = item.GetRoomHeight();
                }
            }
        
        }
        /// <summary>
        /// 将所有墙体 踢脚线状态改成实测需要的状态
        /// </summary>
        public void Y_ReSetAllWall_Skb_Height()
        {
            List<DrawObject> listWall = getObjList("wall");
            foreach (DrawObject doj in listWall)
            {
                Wall wall = (Wall)doj;
                wall.Cal_Skb(m_scene.m_SkbHeight);
            }
        }
        /// <summary>
        /// 吸附功能 包括所有的点和中心点
        /// </summary>
        /// <param name="otherPTs"></param>
        /// <param name="needcatchPT"></param>
        /// <param name="PaiChuPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_AllPoint(List<PointH> otherPTs, PointH needcatchPT, PointH PaiChuPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_SidePT();
            if (otherPTs != null)
            {
                foreach (PointH pointt in otherPTs)
                {
                    if (!pointsAll.Contains(pointt) && pointt != PaiChuPT)
                    {
                        pointsAll.Add(pointt);
                    }
                }
            }
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// 获取所有吊顶洞口点
        /// </summary>
        /// <returns></returns>
        public List<PointH> New_GetCeilingHole_AllPoint(List<PointH> allPT = null)
        {
            List<PointH> pointsAll = new List<PointH>();
            if (allPT != null)
                pointsAll.AddRange(allPT);
            List<DrawObject> walls = getObjList("ceilinghole");
            foreach (DrawObject wallpc in walls)
            {
                CeilingHole _wall = (CeilingHole)wallpc;
                foreach (PointH point in _wall.Points)
                {
                    pointsAll.Add(point);
                }
            }
            return pointsAll;
        }
        /// <summary>
        /// 吸附 功能 只包括墙体两边 临边线这是点 吸附数据
        /// </summary>
        /// <param name="otherPTs"></param>
        /// <param name="needcatchPT"></param>
        /// <param name="PaiChuPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_SidePoint(List<PointH> otherPTs, PointH needcatchPT, PointH PaiChuPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_SidePT();
            if (otherPTs != null)
            {
                foreach (PointH pointt in otherPTs)
                {
                    if (!pointsAll.Contains(pointt) && pointt != PaiChuPT)
                    {
                        pointsAll.Add(pointt);
                    }
                }
            }
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// 吸附 功能 只包括墙体两边 临边线这是点 吸附数据
        /// </summary>
        /// <param name="needcatchPT"></param>
        /// <param name="PaiChuPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_SidePoint(PointH needcatchPT, List<PointH> PaiChuPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_SidePT();
            if (PaiChuPT != null)
            {
                foreach (PointH pointt in PaiChuPT)
                {
                    pointsAll.Remove(pointt);
                }
            }
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// 吸附功能 包括所有的点和中心点
        /// </summary>
        /// <param name="needcatchPT"></param>
        /// <param name="PaiChuPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_AllPoint(PointH needcatchPT, List<PointH> PaiChuPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_AllPT();
            if (PaiChuPT != null)
            {
                foreach (PointH pointt in PaiChuPT)
                {
                    pointsAll.Remove(pointt);
                }
            }
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// 吸附 功能 只包括墙体两边 临边线这是点 吸附数据
        /// </summary>
        /// <param name="needcatchPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_SidePoint(PointH needcatchPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_SidePT();
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// 吸附功能 包括所有的点和中心点
        /// </summary>
        /// <param name="needcatchPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public PointH New_CatchWall_AllPoint(PointH needcatchPT, double length = 100)
        {
            List<PointH> pointsAll = New_GetAllWall_AllPT();
            return New_CatchPoint(pointsAll, needcatchPT, length);
        }
        /// <summary>
        /// Writes the snap guide into XLine and YLine, which start at 0. Within length, the nearest
        /// point wins and is returned as a copy. Otherwise an X or Y coordinate lying within length
        /// on that axis is snapped alone. Example: with length 100, needcatchPT (105,52) and point
        /// (100,50) the distance is about 5.4, so (100,50) is returned. With length 10 and only
        /// point (300,55), Y 55 lies in the band 45 to 65 and X does not, so (105,55) is returned.
        /// </summary>
        public PointH New_CatchPoint(List<PointH> allPT, PointH needcatchPT, double length = 100)
        {
            m_scene.XLine = 0;
            m_scene.YLine = 0;
            PointH newpointtrtun = null;
            float newXX = 0;
            float newYY = 0;
            PointH rtnNewwallPT = needcatchPT.Clone();
            foreach (PointH point in allPT)
            {
                double d = CalTool.GetLineLength(needcatchPT, point);
                if (d < length)
                {
                    newpointtrtun = point.Clone();
                    // Shrinking length narrows both the distance test and the axis bands for the
                    // remaining points, so after a close hit only nearer points or tighter
                    // alignments can replace it.
                    length = d;
                }
                if (point.X - length <= needcatchPT.X && point.X + length >= needcatchPT.X)
                {
                    newXX = point.X;
                }
                if (point.Y - length <= needcatchPT.Y && point.Y + length >= needcatchPT.Y)
                {
                    newYY = point.Y;
                }
            }
            // 0 in newXX or newYY means no alignment was found, so an alignment to coordinate 0 is
            // never applied. When nothing snaps, the original needcatchPT instance is returned
            // with both guides at 0.
            if (newpointtrtun != null)
            {
                m_scene.XLine = newpointtrtun.X;
                m_scene.YLine = newpointtrtun.Y;
                return newpointtrtun;
            }
            else if (newXX != 0 && newYY != 0)
            {
                m_scene.XLine = newXX;
                m_scene.YLine = newYY;
                rtnNewwallPT.X = newXX;
                rtnNewwallPT.Y = newYY;
                return rtnNewwallPT;
            }
            else if (newXX != 0)
            {
                m_scene.XLine = newXX;
                rtnNewwallPT.X = newXX;
                return rtnNewwallPT;
            }
            else if (newYY != 0)
            {
                m_scene.YLine = newYY;
                rtnNewwallPT.Y = newYY;
                return rtnNewwallPT;
            }
            return needcatchPT;
        }
        /// <summary>
        /// 吸附功能 包括所有的点和中心点
        /// </summary>
        /// <returns></returns>
        public List<PointH> New_GetAllWall_AllPT()
        {
            List<PointH> outallPT = new List<PointH>();
            List<Wall> walls = getWallList(false);
            foreach (Wall wallpc in walls)
            {
                
                List<PointH> wallallPT = wallpc.YYF_GetAllPoint();
                foreach (PointH point in wallallPT)
                {
                    if (!outallPT.Contains(point))
                    {
                        outallPT.Add(point.Clone());
                    }
                }

            }
            return outallPT;
        }

        /// <summary>
        /// Builds the same kind of copied and de-duplicated list from each wall's
        /// N_GetWallCenterPT, then removes the first point equal to exPT.
        /// </summary>
        public List<PointH> New_GetAllWall_CenterPT(PointH  exPT = null)
        {
            List<PointH> outallPT = new List<PointH>();
            List<Wall> walls = getWallList(false);
            foreach (Wall wallpc in walls)
            {

                List<PointH> wallallPT = wallpc.N_GetWallCenterPT();
                foreach (PointH point in wallallPT)
                {
                    if (!outallPT.Contains(point))
                    {
                        outallPT.Add(point.Clone());
                    }
                }

            }
            outallPT.Remove(exPT);
            return outallPT;
        }
        /// <summary>
        /// 吸附 功能 只包括墙体两边 临边线这是点 吸附数据
        /// </summary>
        /// <returns></returns>
        public List<PointH> New_GetAllWall_SidePT()
        {
            List<PointH> outallPT = new List<PointH>();
            List<Wall> walls = getWallList(false);
            foreach (Wall wallpc in walls)
            {
                List<PointH> wallallPT = wallpc.YYF_GetWallPoint_SidePT();
                foreach (PointH point in wallallPT)
                {
                    if (!outallPT.Contains(point))
                    {
                        outallPT.Add(point.Clone());
                    }
                }
            }
            return outallPT;
        }
        /// <summary>
        /// 处理异常对象
        /// </summary>
        /// <param name="allobject"></param>
        public void DisPoseExceptionObject(List<DrawObject> allobject)
        {
            if (allobject != null)
            {
                foreach (DrawObject every in allobject)
                {
                    delObject(every);
                }
                //撤销不到位，我就删一次很干净了
                m_scene.setcuroperate("WallOperate");
                m_scene.ActCommand("recal");
                cancelSelect();
                //获取墙体内部数据
                m_scene.finshEnd();
            }

        }
        /// <summary>
        /// 判断点是否在 地面范围内部 相机移动用
        /// </summary>
        /// <param name="testPT"></param>
        /// <param name="inPTs"></param>
        /// <returns></returns>
        public bool New_TestPointInGround(PointF testPT, ref List<PointH> inPTs)
        {
            List<DrawObject> FloorList = getObjList("floor");
            foreach (DrawObject floor in FloorList)
            {
                Ground NowFloor = (Ground)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)
                {
                    if (r.IsVisible(testPT))
                    {
                        inPTs = NowFloor.Clone_Points();
                        return true;
                    }
                }
                r?.Dispose();
            }
            return false;
        }
        /// <summary>
        /// Same test as the floor version, run over visible objects of class platform.
        /// </summary>
        public bool New_TestPointInPlatform(PointF testPT, ref List<PointH> inPTs)
        {
            List<DrawObject> FloorList = getObjList("platform");
            foreach (DrawObject floor in FloorList)
            {
                Platform NowFloor = (Platform)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)
                {
                    if (r.IsVisible(testPT))
                    {
                        inPTs = NowFloor.Clone_Points();
                        return true;
                    }
                }
                r?.Dispose();
            }
            return false;
        }
        /// <summary>
        /// 判断点是否在 地面范围内部
        /// </summary>
        /// <param name="testPT"></param>
        /// <returns></returns>
        public bool New_TestPointInGround(PointF testPT)
        {
            List<DrawObject> FloorList = getObjList("floor");
            foreach (DrawObject floor in FloorList)
            {
                Ground NowFloor = (Ground)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)
                    if (r.IsVisible(testPT))
                    {
                        return true;
                    }
                r?.Dispose();
            }
            return false;
        }
        /// <summary>
        /// 判断点是否在 吊顶范围内部
        /// </summary>
        /// <param name="testPT"></param>
        /// <param name="inPTs"></param>
        /// <returns></returns>
        public bool New_TestPointIn_Suspendedceiling(PointF testPT, ref List<PointH> inPTs, ref float elev)
        {
            List<DrawObject> FloorList = getObjList("suspendedceiling");
            foreach (DrawObject floor in FloorList)
            {
                SuspendedCeiling NowFloor = (SuspendedCeiling)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)
                {
                    if (r.IsVisible(testPT))
                    {
                        inPTs = NowFloor.Clone_Points();
                        elev = NowFloor.Y_elev;
                        return true;
                    }
                }
                r?.Dispose();
            }
            return false;
        }
        /// <summary>
        /// 判断点是否在 吊顶范围内部
        /// </summary>
        /// <param name="testPT"></param>
        /// <returns></returns>
        public SuspendedCeiling New_TestPointIn_Suspendedceiling(PointF testPT)
        {
            List<DrawObject> FloorList = getObjList("suspendedceiling");
            foreach (DrawObject floor in FloorList)
            {
                SuspendedCeiling NowFloor = (SuspendedCeiling)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)  if (r.IsVisible(testPT))
                {
                    return NowFloor;
                }
                r?.Dispose();
            }
            return null;
        }
        /// <summary>
        /// 判断点是否在 吊顶洞口范围内部
        /// </summary>
        /// <param name="testPT"></param>
        /// <param name="inPTs"></param>
        /// <returns></returns>
        public bool New_TestPointIn_CeilingHole(PointF testPT, ref List<PointH> inPTs, ref float elev)
        {
            List<DrawObject> FloorList = getObjList("ceilinghole");
            foreach (DrawObject floor in FloorList)
            {
                CeilingHole NowFloor = (CeilingHole)floor;
                PointsRegion r = CalTool.GetPointsRegion(NowFloor.Points);
                if (r != null)
                    if (r.IsVisible(testPT))
                    {
                        inPTs = NowFloor.Clone_Points();
                        DrawObject obj = GetObjectByID(NowFloor.Y_Suspend_Id);
                        if (obj != null)
                        {
                            elev = (obj as SuspendedCeiling).Y_elev;
                        }
                        return true;
                    }
                r?.Dispose();
            }
            return false;
        }
        /// <summary>
        /// 设置房间层次
        /// </summary>
        /// <param name="optObj"></param>
        public void New_Set_CengJi(DrawObject optObj)
        {

            if (optObj.ClassName == "floor" || optObj.ClassName == "wall")
            {
                return;
            }

            int zz = m_objs.FindIndex(x => x == optObj);
            int zhong = m_objs.FindLastIndex(x => x.ClassName == optObj.ClassName);

            if (zz != -1 && zhong != -1 && zz != zhong)
            {
                m_objs.RemoveAt(zz);
                m_objs.Insert(zhong, optObj);
            }
        }
		
		/// <summary>
		///  设置层级
		/// </summary>
		/// <param name="optObj">物体</param>
		public void New_Set_CengJi_Xia(DrawObject optObj)
        {
            ObjType_Sort enumSort;
            if(Enum.TryParse(optObj.ClassName,out enumSort))
            {
                int zz = m_objs.FindIndex(x => x == optObj);
                if (zz != -1)
                {
                    m_objs.RemoveAt(zz);
                    m_objs.Insert(0, optObj);
                }
            }
        }
        /// <summary>
        /// 返回 或者先设置一个新的contentguid 然后返回
        /// </summary>
        public void Set_N_HouseGUID()
        {
            if (string.IsNullOrWhiteSpace(N_HouseGUID))
            {
                N_HouseGUID = Guid.NewGuid().ToString();
            }
        }
        /// <summary>
        /// Ensures a GUID exists before returning it, so the result is never empty.
        /// </summary>
        public string Get_N_HouseGUID()
        {
            Set_N_HouseGUID();
            return N_HouseGUID;
        }
    }
}
