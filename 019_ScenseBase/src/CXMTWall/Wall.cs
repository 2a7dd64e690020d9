/*
 * Models walls and rooms for the plan. A wall is a centre line plus a thickness. Its four side
 * corners come from offsetting both ends by half the thickness, perpendicular to the line, and
 * those corners act as its outline for bounds, drawing and the door/window test. A room links a
 * ground and a list of walls by object ID: SetRoom records the IDs, and the "init" command
 * resolves them against the current house, so "init" must run after every linked object is loaded.
 * A room's height comes from its lowest wall, and its outline is its ground's points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CXML_XMLHelper;
using ScenseBase;
using CXMTGround;

namespace CXMTWall
{
    /// <summary>
    /// 墙：中线的起点和终点（m_points[0]、m_points[1]），厚度、高度、类型、踢脚线高度存为属性
    /// </summary>
    public class Wall : DrawObject
    {
        public Wall(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "wall";
            settype(Object_Type.OBJ_WALL);
            m_fillcolor = Color.FromArgb(90, 90, 90);
            m_color = Color.Black;
        }

        /// <summary>
        /// Both ends are cloned, so later edits to the wall never move the caller's points.
        /// </summary>
        public Wall(Scene sc, PointH start, PointH end, float thickness, float height)
            : this(sc, "wall")
        {
            m_points.Add(start.Clone());
            m_points.Add(end.Clone());
            Thickness = thickness;
            wallheight = height;
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new Wall(sc, name);
        }

        /// <summary>
        /// Both accessors need at least two points. A wall made with the name-only constructor has
        /// none until points are loaded.
        /// </summary>
        public PointH StartPT { get { return m_points[0]; } }
        public PointH EndPT { get { return m_points[1]; } }

        public float Thickness
        {
            // The defaults of 240 for thickness and 3000 for height apply while the attribute is
            // missing or unparsable.
            get { return GetAttributeFloat("thickness", 240); }
            set { SetAttribute("thickness", value); }
        }

        public float wallheight
        {
            get { return GetAttributeFloat("height", 3000); }
            set { SetAttribute("height", value); }
        }

        public WallType N_WallType
        {
            get
            {
                WallType tp;
                // The type is stored as the enum member name. Missing or unknown text falls back
                // to WallType.WALL.
                return Enum.TryParse(GetAttribute("walltype"), out tp) ? tp : WallType.WALL;
            }
            set { N_Attributes["walltype"] = value.ToString(); }
        }

        /// <summary>踢脚线高度（两侧）</summary>
        public float N_SkbHeight
        {
            get { return GetAttributeFloat("skb", 0); }
        }

        /// <summary>两侧踢脚线按给定高度重算</summary>
        public void Cal_Skb(float height)
        {
            SetAttribute("skb", height);
        }

        /// <summary>墙方向角（度）</summary>
        public float GetAngle()
        {
            // Atan2 gives the start-to-end direction in the range -180 to 180. For example, start
            // (0,0) and end (0,10) give 90.
            return (float)(Math.Atan2(EndPT.Y - StartPT.Y, EndPT.X - StartPT.X) * 180 / Math.PI);
        }

        /// <summary>墙两边的四个角点：起点左、终点左、终点右、起点右</summary>
        public List<PointH> YYF_GetWallPoint_SidePT()
        {
            List<PointH> pts = new List<PointH>();
            if (m_points.Count < 2)
            {
                return pts;
            }
            // len is zero when both ends coincide. The offset then stays zero, and the four
            // corners collapse onto the two end points.
            float len = (float)CalTool.GetLineLength(StartPT, EndPT);
            float nx = 0, ny = 0;
            if (len > 0)
            {
                // (nx, ny) is (-dy, dx) divided by the length and scaled to half the thickness.
                // For example, start (0,0), end (1000,0) and thickness 240 give nx 0 and ny 120,
                // so the corners are (0,120), (1000,120), (1000,-120) and (0,-120).
                nx = -(EndPT.Y - StartPT.Y) / len * Thickness / 2;
                ny = (EndPT.X - StartPT.X) / len * Thickness / 2;
            }
            pts.Add(new PointH(StartPT.X + nx, StartPT.Y + ny));
            pts.Add(new PointH(EndPT.X + nx, EndPT.Y + ny));
            pts.Add(new PointH(EndPT.X - nx, EndPT.Y - ny));
            pts.Add(new PointH(StartPT.X - nx, StartPT.Y - ny));
            return pts;
        }

        /// <summary>中线的两个端点</summary>
        public List<PointH> N_GetWallCenterPT()
        {
            return new List<PointH>() { StartPT.Clone(), EndPT.Clone() };
        }

        /// <summary>角点、中线端点和中线中点</summary>
        public List<PointH> YYF_GetAllPoint()
        {
            // The result holds seven points in a fixed order: four corners, start, end, then the
            // midpoint.
            List<PointH> pts = YYF_GetWallPoint_SidePT();
            pts.AddRange(N_GetWallCenterPT());
            pts.Add(new PointH((StartPT.X + EndPT.X) / 2, (StartPT.Y + EndPT.Y) / 2));
            return pts;
        }

        public override List<PointH> GetOutline()
        {
            // Using the corners instead of the centre line makes getRect, onhitrect and drawing
            // cover the full thickness.
            return YYF_GetWallPoint_SidePT();
        }

        /// <summary>中心点落在墙上的门、窗决定墙的状态</summary>
        public DOORWINDOW_STATE DOORWINDOWstate()
        {
            // Bit 0x01 marks a window and 0x02 a door, so a wall holding both yields 0x03. The
            // combined byte is cast directly to DOORWINDOW_STATE.
            byte state = 0;
            House house = m_scene.getcurhouse();
            List<PointH> outline = GetOutline();
            foreach (DrawObject doj in house.getObectList())
            {
                if (doj.ClassName != "door" && doj.ClassName != "window")
                {
                    continue;
                }
                RectangleF r = doj.getRect();
                // An opening counts only when the centre of its bounding rectangle lies inside the
                // four-corner outline. An opening that overlaps the wall with its centre outside
                // is not counted.
                if (CalTool.TestPointInGraph(outline, new PointH(r.X + r.Width / 2, r.Y + r.Height / 2)))
                {
                    state |= (byte)(doj.ClassName == "door" ? 0x02 : 0x01);
                }
            }
            return (DOORWINDOW_STATE)state;
        }

        /// <summary>到中线的垂足</summary>
        public override float getNearverticalPoint(PointH inpoint, ref PointH nearPoint)
        {
            if (m_points.Count < 2)
            {
                // Returns -1 and leaves nearPoint untouched when there is no centre line.
                return -1;
            }
            // Distance is measured to the clamped centre segment, not to the side edges, so a
            // point beyond an end is measured to that end.
            nearPoint = CalTool.GetFootOnSegment(StartPT, EndPT, inpoint);
            return (float)CalTool.GetLineLength(nearPoint, inpoint);
        }

        /// <summary>端点附近为点选，墙体内为选中墙体</summary>
        public override Hitinfo isHit(PointH p, float w = 10.0f, bool bAddSelect = true)
        {
            Hitinfo hit = new Hitinfo();
            if (p == null || m_points.Count < 2)
            {
                return hit;
            }
            // Ends are tested first, so a click within w of an end is a point hit even though it
            // also lies on the body. The returned point is the wall's own PointH, not a copy.
            foreach (PointH pt in m_points)
            {
                if (CalTool.GetLineLength(pt, p) <= w)
                {
                    hit.m_hitstate = HIT_STATE.OBJ_HIT_POINT;
                    hit.m_hitpoint = pt;
                    hit.m_hitobject = this;
                    return hit;
                }
            }
            PointH near = null;
            float d = getNearverticalPoint(p, ref near);
            // The body band is at least half the thickness, so a thick wall can be picked anywhere
            // across it. For example, thickness 240 and w 10 accept points up to 120 from the
            // centre line. This override never reports a line hit.
            if (d <= Math.Max(w, Thickness / 2))
            {
                hit.m_hitstate = HIT_STATE.OBJ_HIT_BODY;
                hit.m_hitpoint = near;
                hit.m_hitobject = this;
            }
            return hit;
        }
    }

    /// <summary>
    /// 房间：由墙围成，地面是它的范围。关联的地面和墙的 ID 存在 N_LinkIds（第一个是地面），"init" 时取回对象
    /// </summary>
    public class Room : DrawObject
    {
        /// <summary>
        /// Both references are only filled after SetRoom or the "init" command; until then they are
        /// null and empty.
        /// </summary>
        private Ground m_ground = null;
        private List<Wall> m_walls = new List<Wall>();

        public Room(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "room";
            settype(Object_Type.OBJ_ROOM);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new Room(sc, name);
        }

        public Ground RoomGround
        {
            get { return m_ground; }
        }

        public Ground getground()
        {
            return m_ground;
        }

        public List<Wall> getwalls()
        {
            return m_walls;
        }

        /// <summary>设置地面和墙（并记下它们的 ID）</summary>
        public void SetRoom(Ground ground, List<Wall> walls)
        {
            m_ground = ground;
            // The caller's list is kept, not copied, so later changes to that list change the
            // room's walls.
            m_walls = walls;
            N_LinkIds.Clear();
            // Position 0 of N_LinkIds is reserved for the ground (0 when there is none), so wall
            // IDs always start at index 1.
            N_LinkIds.Add(ground == null ? 0 : ground.getObjectID());
            foreach (Wall w in walls)
            {
                N_LinkIds.Add(w.getObjectID());
            }
        }

        public override void ActCommand(string command)
        {
            if (command == "init")
            {
                House house = m_scene.getcurhouse();
                // Both references are rebuilt from scratch. IDs the house cannot resolve are
                // skipped, and so are non-wall objects after position 0.
                m_walls = new List<Wall>();
                m_ground = null;
                for (int i = 0; i < N_LinkIds.Count; i++)
                {
                    DrawObject obj = house.GetObjectByID(N_LinkIds[i]);
                    if (i == 0)
                    {
                        m_ground = obj as Ground;
                    }
                    else if (obj is Wall)
                    {
                        m_walls.Add((Wall)obj);
                    }
                }
            }
        }

        /// <summary>房间高度：墙的最低高度，没有墙时为户型层高</summary>
        public float GetRoomHeight()
        {
            // float.MaxValue marks "no wall seen". Walls of 3000 and 2800 give 2800, and no walls
            // give the house's getfloorheigth value.
            float h = float.MaxValue;
            foreach (Wall w in m_walls)
            {
                h = Math.Min(h, w.wallheight);
            }
            return h == float.MaxValue ? m_scene.getcurhouse().getfloorheigth() : h;
        }

        /// <summary>房间内轮廓（地面的点）</summary>
        public List<PointH> GetRoomIn_Point()
        {
            // Without a linked ground, the room's own points are used. This returns the live list,
            // while YYF_GetRoomIn_Point returns copies.
            return m_ground != null ? m_ground.Points : m_points;
        }

        public List<PointH> YYF_GetRoomIn_Point()
        {
            return ClonePoints(GetRoomIn_Point());
        }

        public override List<PointH> GetOutline()
        {
            return GetRoomIn_Point();
        }
    }
}
