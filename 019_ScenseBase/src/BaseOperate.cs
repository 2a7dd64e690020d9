/*
 * Builds the scene's operators and turns the scene's old-file data into objects of the current
 * house. Each operator carries a name, the class name of the objects it creates and an object
 * type. ActCommand receives string commands, and "ReadOldFile" hands the scene's YYF_OldObjData to
 * the subclass override. WallOperate adds walls, then rebuilds rooms by tracing the faces of the
 * graph formed by wall centre lines and shrinking each face by half a wall thickness to form a
 * ground. InWallOperate places doors, windows, balconies and groups as rectangles aligned to a
 * nearby wall, and it only aligns to walls already in the house when it runs; CeilingOperate picks
 * its own kind out of the shared ceiling entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CXMTWall;
using CXMTGround;
using CXMTFurniture;
using CXMT_CeilingHole;
using CXMT_SuspendedCeiling;
using CXMT_Platform;

namespace ScenseBase
{
    /// <summary>
    /// 操作器：按名称登记在场景里，生成自己类名的对象，执行场景转来的命令
    /// （"ReadOldFile"：从 Scene.YYF_OldObjData 生成对象加入当前户型）
    /// </summary>
    public class BaseOperate
    {
        public Scene m_scene;
        /// <summary>操作器名称（Scene.getOperateror 用）</summary>
        public string N_Name;
        /// <summary>生成对象的类名</summary>
        public string N_ObjClassName;
        /// <summary>
        /// This type is applied only to the plain DrawObjects made by NewObject; classes with their
        /// own constructor there do not receive it.
        /// </summary>
        protected Object_Type m_objtype;

        public BaseOperate(Scene sc, string name, string classname, Object_Type objtype)
        {
            m_scene = sc;
            N_Name = name;
            N_ObjClassName = classname;
            m_objtype = objtype;
        }

        /// <summary>新建一个本操作器的对象</summary>
        public virtual DrawObject instanceobject()
        {
            return NewObject();
        }

        public virtual void ActCommand(string command, object data)
        {
            // Nothing happens when the scene has no old-file data. The base ReadOldFile is empty,
            // so the ground, furniture, text line and room operators import nothing.
            if (command == "ReadOldFile" && m_scene.YYF_OldObjData != null)
            {
                ReadOldFile(m_scene.YYF_OldObjData);
            }
        }

        protected virtual void ReadOldFile(OldObject old)
        {
        }

        /// <summary>场景的全部操作器</summary>
        public static List<BaseOperate> CreateAll(Scene sc)
        {
            // Thirteen operators in all. Doors, windows, balconies and groups share InWallOperate,
            // and the four ceiling kinds share CeilingOperate; instances of the same class are
            // told apart by their class name.
            return new List<BaseOperate>()
            {
                new WallOperate(sc),
                new InWallOperate(sc, "DoorOperate", "door", Object_Type.OBJ_DOOR),
                new InWallOperate(sc, "windowoperate", "window", Object_Type.OBJ_WINDOW),
                new InWallOperate(sc, "BalconyOpreate", "balcony", Object_Type.OBJ_BALCONY),
                new CeilingOperate(sc, "DecorativeRibOperate", "decorativerib", Object_Type.OBJ_DecorativeRib),
                new CeilingOperate(sc, "SuspendedCeilingOperate", "suspendedceiling", Object_Type.OBJ_SuspendedCeiling),
                new CeilingOperate(sc, "CeilingHoleOperate", "ceilinghole", Object_Type.OBJ_Hold),
                new CeilingOperate(sc, "PlatformOperate", "platform", Object_Type.OBJ_Platform),
                new InWallOperate(sc, "ComposeGroupOperate", "composegroup", Object_Type.OBJ_ComposeGroup),
                new BaseOperate(sc, "GroundOperate", "floor", Object_Type.OBJ_GROUND),
                new BaseOperate(sc, "FurnitureOperate", "model", Object_Type.OBJ_FURNITURE),
                new BaseOperate(sc, "TextLineOperate", "textline", Object_Type.OBJ_TEXTLINE),
                new BaseOperate(sc, "RoomOperater", "room", Object_Type.OBJ_ROOM),
            };
        }

        /// <summary>按类名生成对象：墙、地面、家具、洞口、吊顶、平台、房间有自己的类，其余是 DrawObject</summary>
        protected DrawObject NewObject()
        {
            // Specialised classes get their own constructor and no settype call. Any other class
            // name, such as door, window, balcony, decorativerib or composegroup, becomes a plain
            // DrawObject tagged with that class name and with m_objtype.
            switch (N_ObjClassName)
            {
                case "wall": return new Wall(m_scene, "wall");
                // The ground is constructed with an empty name, unlike the other classes.
                case "floor": return new Ground(m_scene, "");
                case "model": return new Furniture(m_scene, "model");
                case "ceilinghole": return new CeilingHole(m_scene, "ceilinghole");
                case "suspendedceiling": return new SuspendedCeiling(m_scene, "suspendedceiling");
                case "platform": return new Platform(m_scene, "platform");
                case "room": return new Room(m_scene, "room");
            }
            DrawObject obj = new DrawObject(m_scene, N_ObjClassName);
            obj.ClassName = N_ObjClassName;
            obj.settype(m_objtype);
            return obj;
        }

        /// <summary>以 center 为中心、沿 angle 方向长 length、宽 width 的矩形</summary>
        protected static List<PointH> MakeRect(PointF center, float length, float width, float angle)
        {
            List<PointH> pts = new List<PointH>();
            // The angle is in degrees. (ux, uy) is the length direction and (-uy, ux) is the width
            // direction.
            double a = angle * Math.PI / 180;
            float ux = (float)Math.Cos(a), uy = (float)Math.Sin(a);
            // Corners follow these sign pairs in order. For example, centre (0,0), length 900,
            // width 240 and angle 0 give (-450,-120), (450,-120), (450,120), (-450,120).
            float[,] k = { { -1, -1 }, { 1, -1 }, { 1, 1 }, { -1, 1 } };
            for (int i = 0; i < 4; i++)
            {
                float l = k[i, 0] * length / 2, w = k[i, 1] * width / 2;
                pts.Add(new PointH(center.X + l * ux - w * uy, center.Y + l * uy + w * ux));
            }
            return pts;
        }
    }

    /// <summary>
    /// 墙：旧版墙数据生成墙；"recal" 由闭合的墙重新生成房间和地面
    /// </summary>
    public class WallOperate : BaseOperate
    {
        /// <summary>墙端点看作同一点的距离</summary>
        public float N_JoinDistance = 10;

        public WallOperate(Scene sc)
            : base(sc, "WallOperate", "wall", Object_Type.OBJ_WALL)
        {
        }

        public override void ActCommand(string command, object data)
        {
            // The base call runs first, so ReadOldFile is handled before "recal" is checked.
            // "recal" can also be sent on its own to rebuild rooms from the current walls.
            base.ActCommand(command, data);
            if (command == "recal")
            {
                ReCalRooms();
            }
        }

        protected override void ReadOldFile(OldObject old)
        {
            House house = m_scene.getcurhouse();
            foreach (OldWallDT dt in old.Walls)
            {
                Wall wall = new Wall(m_scene, dt.StartPT, dt.EndtPT, dt.WallWidth, dt.WallHeight);
                wall.N_Cx2dName = dt.ClassName ?? "";
                house.addObject(wall);
                // Besides joining the house, each new wall is also recorded in the scene's
                // YYF_OldWalls.
                m_scene.YYF_OldWalls.Add(wall);
            }
            // Rooms are rebuilt once, after all old-file walls are in place.
            ReCalRooms();
        }

        /// <summary>
        /// 墙中线组成平面图，逐个找出内部的面（正面积），每个面生成一个房间和它的地面（中线向内缩半个墙厚）。
        /// 已有地面中包含新面内部点的，沿用这个地面（保留名称和属性）。
        /// </summary>
        public void ReCalRooms()
        {
            House house = m_scene.getcurhouse();
            List<Wall> walls = house.N_GetCalWallList();
            // Captured before rooms are removed, so the grounds of deleted rooms can still be
            // matched and reused by MakeRoom.
            List<DrawObject> oldGrounds = house.getObjList(Object_Type.OBJ_GROUND);
            List<Ground> roomGrounds = new List<Ground>();
            // Every existing room is dropped and its ground remembered. Grounds reused below
            // survive, and the rest are deleted at the end.
            foreach (Room r in house.GetRoomList())
            {
                roomGrounds.Add(r.getground());
                house.DelRoom(r);
            }
            // 节点
            List<PointH> nodes = new List<PointH>();
            // Snaps a point to the first node within N_JoinDistance, or else adds a copy as a new
            // node. With the default of 10, (0,0) and (6,8) are exactly 10 apart and share a node.
            // Matching takes the first node found, so the result can depend on wall order.
            Func<PointH, int> nodeOf = p =>
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (CalTool.GetLineLength(nodes[i], p) <= N_JoinDistance) return i;
                }
                nodes.Add(p.Clone());
                return nodes.Count - 1;
            };
            List<int[]> edges = new List<int[]>();
            List<Wall> edgeWall = new List<Wall>();
            foreach (Wall w in walls)
            {
                int a = nodeOf(w.StartPT), b = nodeOf(w.EndPT);
                // A wall whose two ends snap to the same node forms no edge and belongs to no
                // room.
                if (a != b)
                {
                    edges.Add(new[] { a, b });
                    edgeWall.Add(w);
                }
            }
            // 每个节点的出边按角度排序
            Dictionary<int, List<int>> outs = new Dictionary<int, List<int>>();
            // Direction from u to v in radians, within (-π, π].
            Func<int, int, double> ang = (u, v) => Math.Atan2(nodes[v].Y - nodes[u].Y, nodes[v].X - nodes[u].X);
            foreach (int[] e in edges)
            {
                // Both directions are recorded, so every node reached during the face walk has an
                // outs entry.
                for (int k = 0; k < 2; k++)
                {
                    int u = e[k], v = e[1 - k];
                    if (!outs.ContainsKey(u)) outs[u] = new List<int>();
                    outs[u].Add(v);
                }
            }
            foreach (int u in outs.Keys.ToList())
            {
                // Neighbours are sorted by ascending angle, and the face walk below depends on
                // this order.
                outs[u] = outs[u].OrderBy(v => ang(u, v)).ToList();
            }
            HashSet<long> used = new HashSet<long>();
            List<DrawObject> keptGrounds = new List<DrawObject>();
            foreach (int[] e in edges)
            {
                for (int k = 0; k < 2; k++)
                {
                    int u0 = e[k], v0 = e[1 - k];
                    // A directed edge u→v is keyed as u*100000+v; the keys are unique for node
                    // indices below 100000.
                    if (used.Contains((long)u0 * 100000 + v0)) continue;
                    List<int> face = new List<int>();
                    int u = u0, v = v0;
                    // Walks one face. On arriving at v from u, the next node is the neighbour just
                    // before u in v's angle order. Each directed edge is used once, and the size
                    // cap ends a walk that never meets a used edge.
                    while (!used.Contains((long)u * 100000 + v) && face.Count <= edges.Count * 2)
                    {
                        used.Add((long)u * 100000 + v);
                        face.Add(u);
                        List<int> list = outs[v];
                        int idx = list.IndexOf(u);
                        // Take the square 0(0,0), 1(10,0), 2(10,10), 3(0,10). At node 1 the sorted
                        // neighbours are 2 (90°) then 0 (180°). Node 0 sits at index 1, so the
                        // walk takes 2, and the traced face is 0,1,2,3.
                        int w = list[(idx - 1 + list.Count) % list.Count];
                        u = v;
                        v = w;
                    }
                    // The shoelace sum gives twice the signed area. For the square above, the
                    // inner face 0,1,2,3 sums to +200, while the outer boundary is walked as
                    // 1,0,3,2 and sums to -200, so only the inner face becomes a room.
                    double area = 0;
                    for (int i = 0; i < face.Count; i++)
                    {
                        PointH p = nodes[face[i]], q = nodes[face[(i + 1) % face.Count]];
                        area += (double)p.X * q.Y - (double)q.X * p.Y;
                    }
                    // A face needs a signed area above 1 and at least three nodes. The ground
                    // MakeRoom returns is recorded as kept.
                    if (area / 2 > 1 && face.Count > 2)
                    {
                        keptGrounds.Add(MakeRoom(house, face, nodes, edges, edgeWall, oldGrounds));
                    }
                }
            }
            // 原来属于房间、现在没有房间的地面删除
            foreach (DrawObject g in roomGrounds)
            {
                // Only grounds that belonged to a removed room and were not reused are deleted;
                // grounds that never belonged to a room are left alone.
                if (g != null && !keptGrounds.Contains(g))
                {
                    house.delObject(g);
                }
            }
        }

        /// <summary>
        /// Builds one room from a traced face. It collects the face's walls, offsets the face
        /// inward to form the ground outline, reuses an old ground that contains a point of that
        /// outline or adds a new one, then registers a new Room and returns the ground.
        /// </summary>
        private DrawObject MakeRoom(House house, List<int> face, List<PointH> nodes, List<int[]> edges, List<Wall> edgeWall, List<DrawObject> oldGrounds)
        {
            List<Wall> roomWalls = new List<Wall>();
            List<PointH> inner = new List<PointH>();
            int n = face.Count;
            // 每条边向左（内）平移半个墙厚，相邻两条平移线求交
            List<PointH[]> lines = new List<PointH[]>();
            for (int i = 0; i < n; i++)
            {
                int a = face[i], b = face[(i + 1) % n];
                // Takes the first edge joining the two nodes in either direction. If two walls
                // join the same nodes, the first one supplies the wall and its thickness.
                int ei = edges.FindIndex(x => (x[0] == a && x[1] == b) || (x[0] == b && x[1] == a));
                Wall wall = edgeWall[ei];
                if (!roomWalls.Contains(wall)) roomWalls.Add(wall);
                PointH p = nodes[a], q = nodes[b];
                float len = (float)CalTool.GetLineLength(p, q);
                float off = wall.Thickness / 2;
                // The normal (-dy, dx) is scaled to half the wall thickness and points into the
                // positive-area face. For example, edge (0,0)→(4000,0) with thickness 240 shifts
                // to y = 120.
                float nx = -(q.Y - p.Y) / len * off, ny = (q.X - p.X) / len * off;
                lines.Add(new[] { new PointH(p.X + nx, p.Y + ny), new PointH(q.X + nx, q.Y + ny) });
            }
            for (int i = 0; i < n; i++)
            {
                PointH[] l1 = lines[(i - 1 + n) % n], l2 = lines[i];
                // Corner i is where the offset lines of edges i-1 and i cross, and the start of
                // offset line i is used when they are parallel. A 4000 square of 240-thick walls
                // gives corners at 120 and 3880 on each axis.
                inner.Add(Intersect(l1[0], l1[1], l2[0], l2[1]) ?? l2[0]);
            }
            Ground ground = null;
            // InsidePoint returns null when no cell centre tests inside, and then no old ground is
            // reused.
            PointH inside = InsidePoint(inner);
            foreach (DrawObject g in oldGrounds)
            {
                // The first old ground whose outline contains the point is reused with its other
                // data intact; only its points are replaced below.
                if (inside != null && CalTool.TestPointInGraph(((Ground)g).Points, inside))
                {
                    ground = (Ground)g;
                    break;
                }
            }
            if (ground == null)
            {
                ground = new Ground(m_scene, "");
                house.addObject(ground);
            }
            ground.Points = inner;
            Room room = new Room(m_scene, "room");
            // Each rebuilt room gets a fresh ID from the scene.
            room.setObjID(m_scene.getNewID());
            room.SetRoom(ground, roomWalls);
            house.AddRoom(room);
            return ground;
        }

        /// <summary>
        /// Intersection of the infinite lines p1p2 and p3p4, with t measured along p1→p2. Returns
        /// null when the determinant's magnitude is below 1e-6, meaning the lines are parallel or
        /// nearly so.
        /// </summary>
        private static PointH Intersect(PointH p1, PointH p2, PointH p3, PointH p4)
        {
            float d = (p1.X - p2.X) * (p3.Y - p4.Y) - (p1.Y - p2.Y) * (p3.X - p4.X);
            if (Math.Abs(d) < 1e-6)
            {
                return null;
            }
            float t = ((p1.X - p3.X) * (p3.Y - p4.Y) - (p1.Y - p3.Y) * (p3.X - p4.X)) / d;
            return new PointH(p1.X + t * (p2.X - p1.X), p1.Y + t * (p2.Y - p1.Y));
        }

        /// <summary>多边形内的一点（与 ReadOldFile.SetGround 一样测试网格单元中点）</summary>
        private static PointH InsidePoint(List<PointH> pts)
        {
            // The distinct sorted X and Y values split the bounding box into cells, scanned by X
            // and then by Y. Fewer than two distinct values on either axis give no cells, so the
            // result is null.
            List<float> xs = pts.Select(p => p.X).Distinct().OrderBy(x => x).ToList();
            List<float> ys = pts.Select(p => p.Y).Distinct().OrderBy(y => y).ToList();
            for (int i = 0; i < xs.Count - 1; i++)
            {
                for (int j = 0; j < ys.Count - 1; j++)
                {
                    PointH c = new PointH((xs[i] + xs[i + 1]) / 2, (ys[j] + ys[j + 1]) / 2);
                    if (CalTool.TestPointInGraph(pts, c)) return c;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// 放在墙上的对象（门、窗、阳台、组合）：旧版数据的中心、宽（沿墙，为 0 时取长）、长（墙厚方向）、角度生成矩形轮廓；
    /// 中心落在某面墙里时，方向和墙厚方向的尺寸取这面墙
    /// </summary>
    public class InWallOperate : BaseOperate
    {
        public InWallOperate(Scene sc, string name, string classname, Object_Type objtype)
            : base(sc, name, classname, objtype)
        {
        }

        public override void ActCommand(string command, object data)
        {
            base.ActCommand(command, data);
            // "drop" is acted on only when its data is a PointH; any other payload is ignored.
            if (command == "drop" && data is PointH)
            {
                Drop((PointH)data);
            }
        }

        /// <summary>
        /// 从菜单拖到平面图上松开（落点为户型坐标）：门、窗、阳台按这一类的默认宽、高、离地高放进落点下的墙，
        /// 中心是落点到墙中线的垂足；落点不在墙上时不加。组合的拖放属于三维视图，这里不处理
        /// </summary>
        private DrawObject Drop(PointH p)
        {
            string name;
            float width, height, elev;
            // Only door, window and balcony have drop defaults; any other class name returns null
            // without adding anything.
            switch (N_ObjClassName)
            {
                case "door": name = "门"; width = 900; height = 2100; elev = 0; break;
                case "window": name = "窗"; width = 1500; height = 1500; elev = 900; break;
                case "balcony": name = "阳台"; width = 1800; height = 2400; elev = 0; break;
                default: return null;
            }
            // Walls are checked in list order. The first wall whose centre line is no more than
            // half its thickness from the drop point takes the object, and a negative distance is
            // skipped.
            foreach (Wall wall in m_scene.getcurhouse().getWallList(false))
            {
                PointH near = null;
                float d = wall.getNearverticalPoint(p, ref near);
                if (d >= 0 && d <= wall.Thickness / 2)
                {
                    // Passing length 0 makes Add use width as the size along the wall. The matched
                    // wall then sets the angle and the size across the wall.
                    return Add(name, "", near, 0, width, 0, height, elev);
                }
            }
            return null;
        }

        protected override void ReadOldFile(OldObject old)
        {
            switch (N_ObjClassName)
            {
                case "door":
                    foreach (OldDoorDT d in old.Doors)
                    {
                        DrawObject obj = Add(d.DoorName, d.ClassName, d.CenterPT, d.Length, d.Width, d.Angle, d.Height, 0);
                        // A non-zero old door ID is set as the object's ID; zero leaves the
                        // object's current ID as it is.
                        if (d.wdoorid != 0) obj.setObjID(d.wdoorid);
                    }
                    break;
                case "window":
                    // Windows, balconies and groups use the stored CenterZ as elevation, while
                    // doors use 0.
                    foreach (OldWindowDT d in old.Windows) Add(d.WindowName, d.ClassName, d.CenterPT, d.Length, d.Width, d.Angle, d.Height, d.CenterZ);
                    break;
                case "balcony":
                    foreach (OldBalconyDT d in old.Balconys) Add(d.BalconyName, d.ClassName, d.CenterPT, d.Length, d.Width, d.Angle, d.Height, d.CenterZ);
                    break;
                case "composegroup":
                    foreach (OldComposeGroupDT d in old.ComposeGroups) Add(d.Name, d.ClassName, d.CenterPT, d.Length, d.Width, d.Angle, d.Height, d.CenterZ);
                    break;
            }
        }

        private DrawObject Add(string name, string cx2dname, PointF center, float length, float width, float angle, float height, float elev)
        {
            House house = m_scene.getcurhouse();
            PointH c = center;
            // The size along the wall is width, or length when width is 0. The size across the
            // wall becomes length when width was non-zero, and 0 otherwise. For example, Length
            // 240 with Width 900 gives along 900 and width 240, while Length 900 with Width 0
            // gives along 900 and width 0.
            float along = width != 0 ? width : length;
            width = width != 0 ? length : 0;
            foreach (Wall wall in house.getWallList(false))
            {
                PointH near = null;
                float d = wall.getNearverticalPoint(c, ref near);
                // The tolerance is half the wall thickness plus 1, one unit wider than Drop's
                // test. The first matching wall sets the angle and thickness, overriding the
                // passed values.
                if (d >= 0 && d <= wall.Thickness / 2 + 1)
                {
                    angle = wall.GetAngle();
                    width = wall.Thickness;
                    break;
                }
            }
            DrawObject obj = instanceobject();
            obj.m_name = name ?? "";
            obj.N_Cx2dName = cx2dname ?? "";
            obj.SetAttribute("height", height);
            obj.SetAttribute("elev", elev);
            // A zero size across the wall (no wall found and a stored width of 0) is drawn 10 wide
            // so the rectangle does not collapse to a line. The rectangle is centred on the given
            // point, so an old-file object is not moved onto the wall's centre line.
            foreach (PointH p in MakeRect(center, along, width == 0 ? 10 : width, angle))
            {
                obj.GetOutline().Add(p);
            }
            house.addObject(obj);
            return obj;
        }
    }

    /// <summary>
    /// 多义线/圆形吊顶数据：空多义线（Type -1）为造型线，实多义线按文件的 type
    /// （2 洞口，3 平台，其余为吊顶；4 是地面，由 ReadOldFile.SetGround 处理），圆形吊顶为吊顶
    /// </summary>
    public class CeilingOperate : BaseOperate
    {
        public CeilingOperate(Scene sc, string name, string classname, Object_Type objtype)
            : base(sc, name, classname, objtype)
        {
        }

        private string ClassOf(OldSuspendedCeilingDT dt)
        {
            // Arc entries are suspended ceilings whatever their Type.
            if (dt.IsArc) return "suspendedceiling";
            switch (dt.Type)
            {
                case -1: return "decorativerib";
                case 2: return "ceilinghole";
                case 3: return "platform";
                // Type 4 maps to floor, which no CeilingOperate instance uses, so those entries
                // are skipped here.
                case 4: return "floor";
                default: return "suspendedceiling";
            }
        }

        protected override void ReadOldFile(OldObject old)
        {
            House house = m_scene.getcurhouse();
            foreach (OldSuspendedCeilingDT dt in old.SuspendedCeiling)
            {
                // Each ceiling operator scans every entry and keeps only its own class. Because
                // their class names differ, each entry is created by one operator at most.
                if (ClassOf(dt) != N_ObjClassName)
                {
                    continue;
                }
                DrawObject obj = instanceobject();
                obj.N_Cx2dName = dt.ClassName ?? "";
                obj.SetAttribute("elev", dt.CenterZ);
                obj.SetAttribute("height", dt.Height);
                if (dt.Sect != "") obj.N_Attributes["sect"] = dt.Sect;
                List<PointH> pts = obj.GetOutline();
                if (dt.IsArc)
                {
                    // 圆：边长 2R 的正方形，四个角都是半径 R 的圆角
                    foreach (PointH p in MakeRect(dt.PointArrea[0], dt.R * 2, dt.R * 2, 0))
                    {
                        // The square is axis-aligned and centred on the first point of PointArrea,
                        // and each corner is tagged InCricle with radius R.
                        p.N_Type = PointHType.InCricle;
                        p.N_Radius = dt.R;
                        pts.Add(p);
                    }
                }
                else
                {
                    // Non-arc entries keep their stored points as the outline, converted to
                    // PointH.
                    pts.AddRange(CalTool.PointFToPointH(dt.PointArrea));
                }
                if (dt.Type == -1)
                {
                    // Only decorative lines (Type -1) take their open or closed state from the
                    // file, and they are closed only when IsClose is 1.
                    obj.m_closed = dt.IsClose == 1;
                }
                house.addObject(obj);
            }
        }
    }
}
