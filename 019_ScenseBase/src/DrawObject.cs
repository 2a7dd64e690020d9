/*
 * Base class for every object on the plan. An object is its outline m_points plus a class name, an
 * ID, display flags and a dictionary of extra attributes; subclasses mostly add typed properties
 * over that dictionary and override instance, GetOutline or draw. XML load reads the base
 * attributes and the point children, and save writes them back, passing unknown attributes through
 * unchanged. Move, rotate, scale and mirror all act on the points from EditPoints, while the base
 * hit testing, bounds and drawing all go through GetOutline. Cloning calls instance to get the
 * right type and then CopyBase for the data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ScenseBase
{
    /// <summary>
    /// 户型设计风格
    /// </summary>
    public class HouseStyle
    {
        public HOUSE_STYLE N_Style = HOUSE_STYLE.HOUSE_SIMPLE;
    }

    /// <summary>
    /// 二维绘图对象的基类。没有专门类的对象（门、窗、阳台、造型线……）就是这个类，
    /// 按类名区分：轮廓点 m_points、其余属性 N_Attributes 原样保存到 XML。
    /// </summary>
    public class DrawObject : IObjectInterface
    {
        public Scene m_scene;
        public string m_name = "";
        /// <summary>
        /// Graphics from the last draw call. draw refreshes it from the scene each time, so it only
        /// means something during drawing.
        /// </summary>
        public Graphics m_g;
        public Color m_color = Color.FromArgb(60, 60, 60);
        public Color m_fillcolor = Color.FromArgb(200, 200, 200);
        public Color m_selectcolor = Color.Red;
        /// <summary>类名（XML 中 object 的 class 属性）</summary>
        public string ClassName = "";
        public bool isShow_2D = true;
        public bool isMove = false;
        /// <summary>克隆来源</summary>
        public DrawObject CloneFatherObject = null;
        public string N_Cx2dName = "";
        public CalRect cal = new CalRect();
        /// <summary>XML 中其余的属性（按原样保存）</summary>
        public Dictionary<string, string> N_Attributes = new Dictionary<string, string>();
        /// <summary>关联对象的 ID（房间用来记录地面和墙）</summary>
        public List<long> N_LinkIds = new List<long>();

        protected long m_objectid = 0;
        protected Object_Type m_type = Object_Type.OBJ_UNKNOW;
        protected Object_STATE m_state = Object_STATE.OBJ_UNSELECTED;
        /// <summary>
        /// Outline in world coordinates. Its meaning depends on the subclass; a wall, for example,
        /// keeps its two centre-line ends here.
        /// </summary>
        protected List<PointH> m_points = new List<PointH>();
        /// <summary>轮廓是否闭合（造型线等是开放的折线）</summary>
        public bool m_closed = true;

        /// <summary>
        /// Names that LoadBaseXml handles itself (or that loadfromxml reads, for "class") and
        /// therefore keeps out of N_Attributes, so none of them is written twice on save.
        /// </summary>
        private static readonly string[] BaseAttributes = { "class", "id", "name", "Cx2dName", "show", "closed", "links" };

        public DrawObject(Scene sc, string name)
        {
            m_scene = sc;
            m_name = name;
        }

        #region 基本属性
        public long getObjectID() { return m_objectid; }
        public void setObjID(long id) { m_objectid = id; }
        public void settype(Object_Type type) { m_type = type; }
        public Object_Type gettype() { return m_type; }
        public void Selected() { m_state = Object_STATE.OBJ_SELECTED; }
        public bool isSelected() { return m_state == Object_STATE.OBJ_SELECTED; }
        public virtual void unSelected() { m_state = Object_STATE.OBJ_UNSELECTED; }
        public virtual void onProperty() { }
        public virtual void ChangeStyle(HouseStyle hStyle) { }
        /// <summary>命令（"init" 在整个户型读入之后执行）</summary>
        public virtual void ActCommand(string command) { }
        /// <summary>从户型里删除后调用</summary>
        public virtual void Delete() { unSelected(); }
        #endregion

        #region 克隆
        /// <summary>
        /// 复制基本数据到 target（ID 保留，克隆来源指向本对象）
        /// </summary>
        public void CopyBase(DrawObject target)
        {
            target.m_name = m_name;
            target.ClassName = ClassName;
            target.m_type = m_type;
            // The ID is kept, so a clone has its source's ID unless the caller calls setObjID.
            target.m_objectid = m_objectid;
            target.isShow_2D = isShow_2D;
            target.N_Cx2dName = N_Cx2dName;
            target.m_color = m_color;
            target.m_fillcolor = m_fillcolor;
            target.m_selectcolor = m_selectcolor;
            target.m_closed = m_closed;
            // The dictionary, link list and points are fresh copies, so editing the clone leaves
            // the source unchanged. Selection state is not copied, so a clone starts unselected.
            target.N_Attributes = new Dictionary<string, string>(N_Attributes);
            target.N_LinkIds = new List<long>(N_LinkIds);
            target.m_points = ClonePoints(m_points);
            target.CloneFatherObject = this;
        }

        public virtual DrawObject instance(Scene sc, string name)
        {
            // Generic fallback: it keeps the class name and type, so the copy is recognised as the
            // same kind of object.
            DrawObject obj = new DrawObject(sc, name);
            obj.ClassName = ClassName;
            obj.m_type = m_type;
            return obj;
        }

        public virtual DrawObject clone()
        {
            // instance must return the right subclass first, because CopyBase only fills fields
            // and cannot change the runtime type.
            DrawObject obj = instance(m_scene, m_name);
            CopyBase(obj);
            return obj;
        }

        protected static List<PointH> ClonePoints(List<PointH> points)
        {
            List<PointH> outlist = new List<PointH>();
            foreach (PointH p in points)
            {
                outlist.Add(p.Clone());
            }
            return outlist;
        }
        #endregion

        #region XML
        /// <summary>
        /// 读基本属性：id、name、Cx2dName、show、closed、links，其余属性进 N_Attributes
        /// </summary>
        public void LoadBaseXml(XmlElement ele)
        {
            long id;
            // A missing or unparsable id leaves the current ID unchanged.
            if (long.TryParse(ele.GetAttribute("id"), out id))
            {
                m_objectid = id;
            }
            m_name = ele.GetAttribute("name");
            N_Cx2dName = ele.GetAttribute("Cx2dName");
            // A missing "show" means visible; only the exact text "0" hides the object.
            isShow_2D = ele.GetAttribute("show") != "0";
            // Read only when present, so a missing attribute keeps the current value (true, or
            // whatever the subclass set).
            if (ele.HasAttribute("closed"))
            {
                m_closed = ele.GetAttribute("closed") != "0";
            }
            N_LinkIds.Clear();
            // Links are comma-separated IDs, so "5,12,13" gives [5, 12, 13]. Empty entries are
            // dropped, and long.Parse throws on a non-numeric entry.
            foreach (string s in ele.GetAttribute("links").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                N_LinkIds.Add(long.Parse(s));
            }
            foreach (XmlAttribute att in ele.Attributes)
            {
                if (Array.IndexOf(BaseAttributes, att.Name) < 0)
                {
                    N_Attributes[att.Name] = att.Value;
                }
            }
        }

        /// <summary>
        /// 写基本属性（与 LoadBaseXml 对应）
        /// </summary>
        public void SavetBaseXml(XmlElement ele)
        {
            ele.SetAttribute("id", m_objectid.ToString());
            ele.SetAttribute("name", m_name ?? "");
            // Optional attributes are written only when they differ from the load default, so a
            // load/save round trip gives back the same values.
            if (!string.IsNullOrEmpty(N_Cx2dName))
            {
                ele.SetAttribute("Cx2dName", N_Cx2dName);
            }
            if (!isShow_2D)
            {
                ele.SetAttribute("show", "0");
            }
            if (!m_closed)
            {
                ele.SetAttribute("closed", "0");
            }
            if (N_LinkIds.Count > 0)
            {
                // string.Join produces the same comma format that LoadBaseXml splits.
                ele.SetAttribute("links", string.Join(",", N_LinkIds));
            }
            // attributes the object has already written itself (e.g. the house's height) win over the loaded ones
            foreach (KeyValuePair<string, string> kv in N_Attributes)
            {
                if (!ele.HasAttribute(kv.Key))
                {
                    ele.SetAttribute(kv.Key, kv.Value);
                }
            }
        }

        /// <summary>
        /// &lt;object class=".."&gt; 的基本属性加上 &lt;point x y [type radius]/&gt; 轮廓点
        /// </summary>
        public virtual bool loadfromxml(XmlNode Module)
        {
            XmlElement ele = Module as XmlElement;
            if (ele == null)
            {
                return false;
            }
            // ClassName comes from the element, so a generic DrawObject takes whatever class the
            // file names.
            ClassName = ele.GetAttribute("class");
            LoadBaseXml(ele);
            // Replaces the point list entirely rather than adding to it.
            m_points = LoadPoints(ele);
            return true;
        }

        public virtual XmlNode savetoxml(XmlDocument outdoc)
        {
            XmlElement ele = outdoc.CreateElement("object");
            ele.SetAttribute("class", ClassName);
            SavetBaseXml(ele);
            SavePoints(outdoc, ele, m_points);
            return ele;
        }

        protected static List<PointH> LoadPoints(XmlElement ele)
        {
            List<PointH> points = new List<PointH>();
            foreach (XmlNode node in ele.ChildNodes)
            {
                XmlElement pe = node as XmlElement;
                // Only direct "point" children are read. Other children, such as the room element
                // a floor writes, are skipped.
                if (pe == null || pe.Name != "point")
                {
                    continue;
                }
                // Coordinates are parsed with the invariant culture, as SavePoints writes them, so
                // files read the same under any locale. A missing or malformed x or y throws.
                PointH p = new PointH(float.Parse(pe.GetAttribute("x"), CultureInfo.InvariantCulture),
                    float.Parse(pe.GetAttribute("y"), CultureInfo.InvariantCulture));
                // Helper_DrawGraph fills the point's remaining data from the same element,
                // mirroring SetXMLData on save.
                Helper_DrawGraph.GetXMLData(pe, p);
                points.Add(p);
            }
            return points;
        }

        protected static void SavePoints(XmlDocument doc, XmlElement ele, List<PointH> points)
        {
            foreach (PointH p in points)
            {
                XmlElement pe = doc.CreateElement("point");
                pe.SetAttribute("x", p.X.ToString(CultureInfo.InvariantCulture));
                pe.SetAttribute("y", p.Y.ToString(CultureInfo.InvariantCulture));
                Helper_DrawGraph.SetXMLData(pe, p);
                ele.AppendChild(pe);
            }
        }

        /// <summary>读一个附加属性（没有时为 def）</summary>
        public string GetAttribute(string key, string def = "")
        {
            string value;
            return N_Attributes.TryGetValue(key, out value) ? value : def;
        }

        public float GetAttributeFloat(string key, float def = 0)
        {
            float value;
            // Uses the invariant culture to match SetAttribute. "2.5" reads as 2.5, while "abc" or
            // a missing key returns def.
            return float.TryParse(GetAttribute(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : def;
        }

        public void SetAttribute(string key, float value)
        {
            N_Attributes[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>释放旧贴图，重新读入 img 属性指向的贴图（没有或文件不存在时为 null）</summary>
        protected Image ReLoadImg(Image old)
        {
            // The old image is disposed even when no new one can be loaded, so callers must
            // replace their field with the return value.
            if (old != null)
            {
                old.Dispose();
            }
            string path = GetAttribute("img");
            if (path == "" || !File.Exists(path))
            {
                return null;
            }
            // The pixels are copied into a new Bitmap and the loaded image is disposed, so the
            // Image from FromFile does not stay alive holding its file.
            using (Image img = Image.FromFile(path))
            {
                return new Bitmap(img);
            }
        }
        #endregion

        #region 几何
        /// <summary>轮廓点（世界坐标）</summary>
        public virtual List<PointH> GetOutline()
        {
            return m_points;
        }

        /// <summary>
        /// The points that Move, rotate, scale and mirror change; by default the same list as the
        /// outline.
        /// </summary>
        protected virtual IEnumerable<PointH> EditPoints()
        {
            return m_points;
        }

        public virtual RectangleF getRect()
        {
            List<PointH> pts = GetOutline();
            if (pts.Count == 0)
            {
                // An empty outline gives an empty rectangle at the origin.
                return new RectangleF();
            }
            // Bounding box of the outline. For example, points (0,0), (100,50) and (30,-20) give X
            // 0, Y -20, width 100 and height 70.
            float minx = float.MaxValue, miny = float.MaxValue, maxx = float.MinValue, maxy = float.MinValue;
            foreach (PointH p in pts)
            {
                minx = Math.Min(minx, p.X); miny = Math.Min(miny, p.Y);
                maxx = Math.Max(maxx, p.X); maxy = Math.Max(maxy, p.Y);
            }
            return new RectangleF(minx, miny, maxx - minx, maxy - miny);
        }

        protected PointH GetCenter()
        {
            // Centre of the bounding box, not the average of the points; rotate(angle) and
            // scale(factor) pivot here.
            RectangleF r = getRect();
            return new PointH(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>按偏移移动</summary>
        public virtual void Move(PointH p)
        {
            // Points are changed in place, so any holder of the same PointH objects sees the move.
            foreach (PointH pt in EditPoints())
            {
                pt.X += p.X;
                pt.Y += p.Y;
            }
        }

        /// <summary>从 center 拖到 p</summary>
        public virtual void Move(PointH center, PointH p)
        {
            // Turns a drag into an offset. For example, center (10,10) and p (15,5) move the
            // object by (5,-5).
            Move(new PointH(p.X - center.X, p.Y - center.Y));
        }

        public virtual void YYF_MoveAll(PointH startPT, PointH endPT)
        {
            Move(startPT, endPT);
        }

        public virtual void rotate(float angle)
        {
            rotate(GetCenter(), angle);
        }

        /// <summary>绕 center 旋转 angle 度</summary>
        public virtual void rotate(PointH center, float angle)
        {
            // Standard rotation about center. For example, (10,0) rotated 90 degrees about (0,0)
            // goes to about (0,10).
            double a = angle * Math.PI / 180.0;
            double cos = Math.Cos(a), sin = Math.Sin(a);
            foreach (PointH pt in EditPoints())
            {
                double dx = pt.X - center.X, dy = pt.Y - center.Y;
                pt.X = (float)(center.X + dx * cos - dy * sin);
                pt.Y = (float)(center.Y + dx * sin + dy * cos);
            }
        }

        public virtual void scale(float scale)
        {
            this.scale(GetCenter(), scale);
        }

        public virtual void scale(PointH center, float scale)
        {
            foreach (PointH pt in EditPoints())
            {
                // Each distance from center is multiplied by the factor. For example, with center
                // (0,0), factor 2 moves (5,3) to (10,6), and a negative factor also flips the
                // points through the centre.
                pt.X = center.X + (pt.X - center.X) * scale;
                pt.Y = center.Y + (pt.Y - center.Y) * scale;
            }
        }

        /// <summary>Mirror_X 左右镜像（x 关于 center.X），Mirror_Y 上下镜像</summary>
        public virtual void mirror(PointH center, Mirror_Type mirrortype = Mirror_Type.Mirror_X)
        {
            foreach (PointH pt in EditPoints())
            {
                if (mirrortype == Mirror_Type.Mirror_X)
                {
                    // Reflects across the vertical line x = center.X. For example, with center.X
                    // 100, x 130 becomes 70.
                    pt.X = 2 * center.X - pt.X;
                }
                else
                {
                    pt.Y = 2 * center.Y - pt.Y;
                }
            }
        }

        /// <summary>
        /// 点到轮廓的最近垂足，返回距离；没有轮廓时返回 -1
        /// </summary>
        public virtual float getNearverticalPoint(PointH inpoint, ref PointH nearPoint)
        {
            List<PointH> pts = GetOutline();
            float min = -1;
            // An open outline has one edge fewer, with no closing edge from the last point back to
            // the first.
            int n = m_closed ? pts.Count : pts.Count - 1;
            for (int i = 0; i < n; i++)
            {
                // The modulo wraps the last edge of a closed outline back to point 0.
                PointH foot = CalTool.GetFootOnSegment(pts[i], pts[(i + 1) % pts.Count], inpoint);
                float d = (float)CalTool.GetLineLength(foot, inpoint);
                // min < 0 means no edge has been measured yet. With no edges at all, the method
                // returns -1 and leaves nearPoint untouched.
                if (min < 0 || d < min)
                {
                    min = d;
                    nearPoint = foot;
                }
            }
            return min;
        }

        /// <summary>
        /// 点选：靠近顶点、靠近边、落在闭合轮廓内；没选中时 m_hitobject 为 null
        /// </summary>
        public virtual Hitinfo isHit(PointH p, float w = 10.0f, bool bAddSelect = true)
        {
            Hitinfo hit = new Hitinfo();
            List<PointH> pts = GetOutline();
            if (p == null || pts.Count == 0)
            {
                return hit;
            }
            // Priority is vertex, then edge, then interior. The first vertex within w wins, even
            // if a later vertex is closer.
            foreach (PointH pt in pts)
            {
                if (CalTool.GetLineLength(pt, p) <= w)
                {
                    hit.m_hitstate = HIT_STATE.OBJ_HIT_POINT;
                    hit.m_hitpoint = pt;
                    break;
                }
            }
            if (hit.m_hitstate == HIT_STATE.OBJ_UNHIT)
            {
                PointH near = null;
                float d = getNearverticalPoint(p, ref near);
                // d >= 0 excludes the -1 returned when there are no edges. Interior hits only
                // count for closed outlines.
                if (d >= 0 && d <= w)
                {
                    hit.m_hitstate = HIT_STATE.OBJ_HIT_LINE;
                    hit.m_hitpoint = near;
                }
                else if (m_closed && CalTool.TestPointInGraph(pts, p))
                {
                    hit.m_hitstate = HIT_STATE.OBJ_HIT_BODY;
                    // An interior hit reports the clicked point itself.
                    hit.m_hitpoint = p;
                }
            }
            if (hit.m_hitstate != HIT_STATE.OBJ_UNHIT)
            {
                hit.m_hitobject = this;
            }
            return hit;
        }

        /// <summary>框选：对象整个在框内</summary>
        public virtual bool onhitrect(RectangleF selectrec)
        {
            if (GetOutline().Count == 0)
            {
                return false;
            }
            RectangleF r = getRect();
            // Requires full containment, not overlap, so an object only partly inside the box is
            // not selected.
            return selectrec.Left <= r.Left && selectrec.Top <= r.Top && selectrec.Right >= r.Right && selectrec.Bottom >= r.Bottom;
        }
        #endregion

        #region 绘图
        protected GraphicsPath GetPath()
        {
            List<PointH> pts = GetOutline();
            GraphicsPath path = new GraphicsPath();
            // Fewer than two points give an empty path, which draws nothing.
            if (pts.Count < 2)
            {
                return path;
            }
            if (m_closed && pts.Count > 2)
            {
                // Closed outlines with three or more points are built by Helper_DrawGraph; open or
                // shorter ones become plain polylines.
                Helper_DrawGraph.N_SetPointsIsArc(pts);
                path = Helper_DrawGraph.N_GetClosePath(pts);
                path.CloseFigure();
            }
            else
            {
                PointF[] line = new PointF[pts.Count];
                for (int i = 0; i < pts.Count; i++) line[i] = pts[i];
                path.AddLines(line);
            }
            return path;
        }

        protected virtual void DrawShape(Graphics g, Color line, Color fill)
        {
            using (GraphicsPath path = GetPath())
            using (Pen pen = new Pen(line, 1.0f))
            {
                // Open outlines are never filled, and Color.Empty also skips the fill, which
                // Ground relies on to keep its texture.
                if (m_closed && fill != Color.Empty)
                {
                    using (Brush b = new SolidBrush(fill))
                    {
                        g.FillPath(b, path);
                    }
                }
                g.DrawPath(pen, path);
            }
        }

        public virtual void draw()
        {
            // The Graphics is fetched from the scene on every draw, so m_g always targets the
            // current surface.
            m_g = m_scene.getGraphics();
            DrawShape(m_g, isSelected() ? m_selectcolor : m_color, m_fillcolor);
        }

        /// <summary>小地图（调用者已在 smallgrap 上设好缩放）</summary>
        public virtual void New_DrawSmallMap(Graphics smallgrap, PointH center)
        {
            // Unlike draw, the small map ignores selection and always uses the normal line color.
            DrawShape(smallgrap, m_color, m_fillcolor);
        }
        #endregion
    }
}
