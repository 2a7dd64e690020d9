/*
 * Represents a room's floor: the outline points in m_points, a floor height attribute and an
 * optional texture. With a texture loaded, drawing fills the outline with it; otherwise it falls
 * back to the plain fill from DrawObject. The floor finds its room by scanning the current house's
 * rooms for one whose ground is this object. Saving embeds that room's base attributes as a room
 * child element.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using ScenseBase;
using CXMTWall;

namespace CXMTGround
{
    /// <summary>
    /// 地面：房间的轮廓点，层高、名称和贴图（img 属性）；保存时把所属房间作为 &lt;room&gt; 子元素写出
    /// </summary>
    public class Ground : DrawObject
    {
        /// <summary>
        /// Set from outside. When true, the small map fills this floor in a fixed light blue
        /// instead of its normal fill.
        /// </summary>
        public bool N_SmallMapIsSelect = false;
        private Image m_img = null;

        public Ground(Scene sc, string name)
            : base(sc, name)
        {
            ClassName = "floor";
            settype(Object_Type.OBJ_GROUND);
            m_fillcolor = Color.FromArgb(240, 228, 200);
            m_color = Color.FromArgb(180, 160, 120);
        }

        public override DrawObject instance(Scene sc, string name)
        {
            return new Ground(sc, name);
        }

        public string GroundName
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public float N_Floorheight
        {
            get { return GetAttributeFloat("floorheight", 0); }
            set { SetAttribute("floorheight", value); }
        }

        public List<PointH> Points
        {
            get { return m_points; }
            set { m_points = value; }
        }

        public List<PointH> Clone_Points()
        {
            return ClonePoints(m_points);
        }

        public List<PointH> New_Lock_GetAllPoints()
        {
            // The copy is taken while holding a lock on the list object itself, so writers that
            // lock the same list cannot change it mid-copy.
            lock (m_points)
            {
                return ClonePoints(m_points);
            }
        }

        public Room GetGroundRoom()
        {
            // Linear search over every room. It returns null when no room refers to this floor,
            // for example before a room's "init" command has linked its ground.
            foreach (Room room in m_scene.getcurhouse().GetRoomList())
            {
                if (room.getground() == this)
                {
                    return room;
                }
            }
            return null;
        }

        /// <summary>重新读入贴图</summary>
        public void New_ReLoadImg()
        {
            m_img = ReLoadImg(m_img);
        }

        public override void draw()
        {
            m_g = m_scene.getGraphics();
            // With a texture, the textured fill replaces the solid one. The outline is then drawn
            // with Color.Empty so DrawShape does not paint over the texture.
            if (m_img != null)
            {
                using (System.Drawing.Drawing2D.GraphicsPath path = GetPath())
                using (TextureBrush tb = new TextureBrush(m_img))
                {
                    m_g.FillPath(tb, path);
                }
                DrawShape(m_g, isSelected() ? m_selectcolor : m_color, Color.Empty);
                return;
            }
            base.draw();
        }

        public override void New_DrawSmallMap(Graphics smallgrap, PointH center)
        {
            DrawShape(smallgrap, m_color, N_SmallMapIsSelect ? Color.FromArgb(120, 170, 255) : m_fillcolor);
        }

        public override XmlNode savetoxml(XmlDocument outdoc)
        {
            XmlElement ele = (XmlElement)base.savetoxml(outdoc);
            Room room = GetGroundRoom();
            if (room != null)
            {
                XmlElement roomele = outdoc.CreateElement("room");
                // Only the room's base attributes (id, name, links, extra attributes) go into the
                // child element, not its points.
                room.SavetBaseXml(roomele);
                ele.AppendChild(roomele);
            }
            return ele;
        }
    }
}
