/*
 * Holds the 2D editing state for one house: the current House, a name-keyed table of operators
 * built once, the parameter object, and an off-screen bitmap. Everything is drawn into that
 * bitmap, and the main and small-map panels copy it in their Paint handlers. Commands go through
 * ActCommand to whichever operator setcuroperate last picked. Drawing and point conversion share
 * ViewTransform, which fits the house bounds into the bitmap, so New_GetScenePoint undoes exactly
 * what draw applied. Starting a new house or loading XML goes through New_CreateObject, which
 * resets the ID counter and the old-format data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CXML_XMLHelper;
using CXMTWall;

namespace ScenseBase
{
    /// <summary>
    /// 二维场景：当前户型、操作器、对象 ID、参数，以及绘图（画到后台位图，再贴到主面板和小地图面板）
    /// </summary>
    public class Scene
    {
        #region 状态
        public OP_STATE OpState = OP_STATE.OBJ_HOUSE_ALL;
        /// <summary>墙体吸附（0 不吸附）</summary>
        public int AdsorptionWall = 1;
        /// <summary>吸附辅助线的坐标（0 表示没有）</summary>
        public float XLine = 0;
        /// <summary>
        /// Like XLine, 0 means no guide, so a guide lying exactly on coordinate 0 is never drawn.
        /// </summary>
        public float YLine = 0;
        public bool checkBoxFruniture = true;
        public bool checkBoxTextLine = true;
        public bool isShowGround = true;
        public bool m_isRoomSelect = false;
        /// <summary>
        /// Overwritten from the parameters on every Set_Parameters call.
        /// </summary>
        public float m_SkbHeight = 100;
        /// <summary>已用到的最大对象 ID</summary>
        public long m_nAddObject = 0;
        /// <summary>0 二维 1 三维</summary>
        public int N_DesignMode = 0;
        public string N_OpenFileName = "";
        public string New_OpenFilePath = "";
        public bool New_ShowInsertBackImg = false;
        /// <summary>旧版数据（ReadOldFile 读出，操作器在 ReadOldFile 命令里取用）</summary>
        public OldObject YYF_OldObjData = null;
        /// <summary>
        /// Emptied by New_CreateObject together with YYF_OldObjData.
        /// </summary>
        public List<Wall> YYF_OldWalls = new List<Wall>();

        /// <summary>
        /// Created once and never replaced, so a reference taken from N_Paramets stays current.
        /// </summary>
        private Parameter m_paramets = new Parameter();
        public Parameter N_Paramets
        {
            get { return m_paramets; }
        }

        private House m_curhouse = null;
        private BaseOperate m_curoperate = null;
        /// <summary>
        /// Filled in the constructor; if two operators share an N_Name, the later one replaces the
        /// earlier.
        /// </summary>
        private readonly Dictionary<string, BaseOperate> m_operators = new Dictionary<string, BaseOperate>();
        private readonly HouseStyle m_housestyle = new HouseStyle();
        private bool m_isDuplex = false;
        /// <summary>
        /// Replaced by the path passed to Extern_SetMainFrom.
        /// </summary>
        private string m_appPath = AppDomain.CurrentDomain.BaseDirectory;
        private Panel m_mainPanel = null;
        private Panel m_smallPanel = null;
        private Bitmap m_bitmap = null;
        /// <summary>
        /// Always a drawing surface on m_bitmap; resize recreates both together.
        /// </summary>
        private Graphics m_graphics = null;
        private Bitmap m_smallBitmap = null;
        private Image m_backImg = null;
        /// <summary>
        /// In house coordinates, so the image is drawn under the same transform as the walls.
        /// </summary>
        private RectangleF m_backImgRect;
        #endregion

        public Scene()
        {
            // Operators are registered first, then the bitmaps are sized, so draw works before any
            // panel is attached (800×600 main, 200×150 small map); last, an empty house is
            // created.
            foreach (BaseOperate op in BaseOperate.CreateAll(this))
            {
                m_operators[op.N_Name] = op;
            }
            resize(800, 600);
            New_SetSmallMapSize(200, 150);
            New_CreateObject();
        }

        #region 户型与对象
        public House getcurhouse() { return m_curhouse; }
        public void setcurhouse(House house) { m_curhouse = house; }
        public float getfloorheigth() { return m_paramets.N_WallHeight; }
        public string gethouseStyle() { return m_housestyle.N_Style.ToString(); }
        public bool getDuplexCheck() { return m_isDuplex; }

        public long getNewID()
        {
            // Pre-increment: after New_CreateObject the first ID handed out is 1, and three calls
            // give 1, 2, 3.
            m_nAddObject++;
            return m_nAddObject;
        }

        /// <summary>新建空户型</summary>
        public void New_CreateObject()
        {
            // Counter, old data and house are replaced together; nothing is redrawn here.
            m_nAddObject = 0;
            YYF_OldWalls.Clear();
            YYF_OldObjData = null;
            m_curhouse = new House(this, "house");
            m_curhouse.Set_N_HouseGUID();
        }

        public bool New_TestHaveWallOrGround()
        {
            // False when there is no house, otherwise true if at least one wall or ground exists.
            return m_curhouse != null
                && (m_curhouse.getObjList(Object_Type.OBJ_WALL).Count > 0 || m_curhouse.getObjList(Object_Type.OBJ_GROUND).Count > 0);
        }

        public void SetHouseOtherData(string data)
        {
            m_curhouse.Y_OtherData = data;
        }

        public void New_ShowAllObject(string objname, bool showAll)
        {
            m_curhouse.New_ShowHouseObject(objname, showAll);
            // Redraws right away so the change in visibility shows.
            draw();
        }

        public void New_ShowHiddenAllObject(string objname, bool isShow)
        {
            m_curhouse.New_ShowHiddenHouseObject(objname, isShow);
            draw();
        }

        public void New_ReLoadAllImg()
        {
            m_curhouse.N_ReLoadModelImg();
        }
        #endregion

        #region 操作器
        /// <summary>按名称取操作器，没有时为 null</summary>
        public BaseOperate getOperateror(string name)
        {
            BaseOperate op;
            // The null check matters because Dictionary.TryGetValue throws on a null key.
            if (name != null && m_operators.TryGetValue(name, out op))
            {
                return op;
            }
            return null;
        }

        /// <summary>对象类名对应的操作器名称，不认识的类名为 null</summary>
        public string getOpClassName(string classname)
        {
            // A linear scan that returns the first operator whose N_ObjClassName matches.
            foreach (BaseOperate op in m_operators.Values)
            {
                if (op.N_ObjClassName == classname)
                {
                    return op.N_Name;
                }
            }
            return null;
        }

        public void setcuroperate(string name)
        {
            // An unknown name sets the current operator to null, and ActCommand then does nothing.
            m_curoperate = getOperateror(name);
        }

        public BaseOperate getcuroperate() { return m_curoperate; }

        public void ActCommand(string command)
        {
            ActCommand(command, null);
        }

        /// <summary>把命令交给当前操作器</summary>
        public void ActCommand(string command, object data)
        {
            // With no current operator the command is dropped silently.
            if (m_curoperate != null)
            {
                m_curoperate.ActCommand(command, data);
            }
        }

        /// <summary>一次操作结束：重新计算房间</summary>
        public void finshEnd()
        {
            // Requires an operator registered as "WallOperate"; if none exists, wallop is null and
            // the call throws.
            BaseOperate wallop = getOperateror("WallOperate");
            wallop.ActCommand("recal", null);
        }
        #endregion

        #region 参数
        /// <summary>
        /// 参数生效：场景的踢脚线高度取参数；setWallHeight 时墙高取参数，setSkb 时墙的踢脚线重算
        /// </summary>
        public void Set_Parameters(bool setWallHeight, bool setSkb)
        {
            // The scene's skirting height is always refreshed, while the house-wide passes run
            // only for the flags that are set.
            m_SkbHeight = m_paramets.N_SkbHeight;
            if (setWallHeight)
            {
                // The house height is assigned before the reset pass is called.
                m_curhouse.floorheigth = m_paramets.N_WallHeight;
                m_curhouse.Y_ReSetAllWallHeight();
            }
            if (setSkb)
            {
                m_curhouse.Y_ReSetAllWall_Skb_Height();
            }
        }

        /// <summary>重新发出参数事件，让界面取到当前值</summary>
        public void New_GetParameters(bool raise = false)
        {
            // With raise false nothing happens. Otherwise each property is assigned its own value
            // so that its setter runs again.
            if (!raise)
            {
                return;
            }
            m_paramets.N_IsDrawWall = m_paramets.N_IsDrawWall;
            m_paramets.N_HouseArea = m_paramets.N_HouseArea;
            m_paramets.N_CatchWall = m_paramets.N_CatchWall;
            m_paramets.N_WallHeight = m_paramets.N_WallHeight;
            m_paramets.N_WallThickness = m_paramets.N_WallThickness;
            m_paramets.N_DrawTP = m_paramets.N_DrawTP;
            m_paramets.N_FileName = m_paramets.N_FileName;
        }

        public bool N_GetCatchWall() { return m_paramets.N_CatchWall; }

        public void N_SetCatchWall(bool catchWall)
        {
            m_paramets.N_CatchWall = catchWall;
            // Keeps AdsorptionWall in step with the flag: true gives 1, false gives 0.
            AdsorptionWall = catchWall ? 1 : 0;
        }

        public void New_SetBrowseType(bool isnew)
        {
            m_paramets.N_NewBrowseType = isnew;
        }

        public void SetFileName(string path)
        {
            // For example, "D:\plans\flat.xml" stores "flat".
            m_paramets.N_FileName = Path.GetFileNameWithoutExtension(path);
        }

        public string getAppPath() { return m_appPath; }
        #endregion

        #region 文件
        /// <summary>
        /// 户型数据：&lt;dxdeco&gt;&lt;objects DesignMode=".."&gt;&lt;house .../&gt;&lt;/objects&gt;&lt;/dxdeco&gt;
        /// </summary>
        public string New_GetXMLString(bool all)
        {
            // No XML declaration is added, so OuterXml returns just the dxdeco element.
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("dxdeco");
            doc.AppendChild(root);
            XmlElement objects = doc.CreateElement("objects");
            objects.SetAttribute("DesignMode", N_DesignMode.ToString());
            root.AppendChild(objects);
            objects.AppendChild(m_curhouse.savetoxml(doc));
            return doc.OuterXml;
        }

        /// <summary>读入户型数据（New_GetXMLString 的格式，或单独的 &lt;house&gt;）</summary>
        public void New_LoadXMLString(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // Parsing comes before New_CreateObject, so malformed XML throws and leaves the
            // current house untouched.
            doc.LoadXml(xml);
            XmlNodeList houses = doc.GetElementsByTagName("house");
            New_CreateObject();
            // Only the first house element found anywhere in the document is read; with none, the
            // result is an empty new house.
            if (houses.Count > 0)
            {
                m_curhouse.loadfromxml(houses[0]);
            }
        }

        public void New_AutoSave2DXML(string path)
        {
            // Overwrites the file if it exists.
            File.WriteAllText(path, New_GetXMLString(true));
        }

        /// <summary>旧版 SH 文本</summary>
        public void New_ReadOld_String(string data)
        {
            ReadOldFile read = new ReadOldFile();
            read.m_sence = this;
            // Only the text before the first "|||" is read: "A|||B" passes "A", and text without
            // the separator is passed whole.
            read.ReadOld_TxtContent(data.Split(new string[] { "|||" }, StringSplitOptions.None)[0]);
        }

        /// <summary>三维家 XML 文件</summary>
        public void New_Read_3VJFile(string path)
        {
            ReadOldFile read = new ReadOldFile();
            read.m_sence = this;
            read.ReadFile(path, Old_DataSours_TP.OldSvj);
        }

        /// <summary>
        /// 户型中引用网络模型的对象（有 url 属性）交给参数的下载事件：名称、地址、pid3d、类型
        /// </summary>
        public void DownloadModelByXMLFile(XmlElement xmlelement)
        {
            // GetElementsByTagName finds object elements at any depth below xmlelement.
            foreach (XmlNode node in xmlelement.GetElementsByTagName("object"))
            {
                XmlElement ele = (XmlElement)node;
                string url = ele.GetAttribute("url");
                // GetAttribute returns "" for a missing attribute, so objects without url are
                // skipped.
                if (url == "")
                {
                    continue;
                }
                string type = ele.GetAttribute("filetype");
                // A missing filetype is sent as "normal".
                m_paramets.SetDownFilePath(ele.GetAttribute("name"), url, ele.GetAttribute("pid3d"), type == "" ? "normal" : type);
            }
        }
        #endregion

        #region 绘图
        public void Extern_SetMainFrom(Panel main, Panel small, string appPath)
        {
            m_mainPanel = main;
            m_smallPanel = small;
            m_appPath = appPath;
            if (main != null)
            {
                resize(main.Width, main.Height);
                // The handler reads m_bitmap when it paints, so a later resize shows without
                // subscribing again.
                main.Paint += (s, e) => { e.Graphics.DrawImage(m_bitmap, 0, 0); };
            }
            if (small != null)
            {
                New_SetSmallMapSize(small.Width, small.Height);
                small.Paint += (s, e) => { e.Graphics.DrawImage(m_smallBitmap, 0, 0); };
            }
        }

        public void resize(int width, int height)
        {
            // A zero or negative size is ignored and the old bitmap kept, which covers minimised
            // or unlaid-out panels.
            if (width < 1 || height < 1)
            {
                return;
            }
            // The Graphics is disposed before the bitmap it draws on. Nothing is redrawn, so call
            // draw afterwards.
            if (m_graphics != null) m_graphics.Dispose();
            if (m_bitmap != null) m_bitmap.Dispose();
            m_bitmap = new Bitmap(width, height);
            m_graphics = Graphics.FromImage(m_bitmap);
            m_graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        public void New_SetSmallMapSize(int width, int height)
        {
            if (width < 1 || height < 1)
            {
                return;
            }
            if (m_smallBitmap != null) m_smallBitmap.Dispose();
            m_smallBitmap = new Bitmap(width, height);
        }

        /// <summary>场景的绘图面（后台位图）</summary>
        public Graphics getGraphics() { return m_graphics; }

        /// <summary>后台位图（draw 的结果）</summary>
        public Bitmap getBitmap() { return m_bitmap; }

        /// <summary>小地图位图（Draw_SmallMap 的结果）</summary>
        public Bitmap getSmallMapBitmap() { return m_smallBitmap; }

        /// <summary>主窗口的绘图面（用完由调用者释放），没有主窗口时是后台位图上的新绘图面</summary>
        public Graphics getWinGraphics()
        {
            // Without a panel handle it falls back to a fresh surface on the back bitmap. Either
            // way the caller must dispose it.
            Graphics g = (m_mainPanel != null && m_mainPanel.IsHandleCreated) ? m_mainPanel.CreateGraphics() : Graphics.FromImage(m_bitmap);
            g.Transform = ViewTransform(m_mainPanel != null ? m_mainPanel.ClientSize : m_bitmap.Size);
            return g;
        }

        /// <summary>让所有墙和对象充满 size（留边）的变换</summary>
        private Matrix ViewTransform(Size size)
        {
            // The caller owns the returned Matrix.
            Matrix m = new Matrix();
            RectangleF r = m_curhouse.getRect();
            // An empty house gives the identity transform.
            if (r.Width <= 0 && r.Height <= 0)
            {
                return m;
            }
            float margin = 20;
            // Max(...,1) avoids division by zero for flat bounds such as one straight wall.
            // Example: bounds (0,0,1000,500) in 800×600 give s = min(760/1000, 560/500) = 0.76.
            float s = Math.Min((size.Width - 2 * margin) / Math.Max(r.Width, 1), (size.Height - 2 * margin) / Math.Max(r.Height, 1));
            m.Translate(size.Width / 2f, size.Height / 2f);
            m.Scale(s, s);
            // Moves the bounds' centre to the origin, scales it, then moves it to the bitmap
            // centre, so in the example (500,250) lands on (400,300).
            m.Translate(-(r.X + r.Width / 2), -(r.Y + r.Height / 2));
            return m;
        }

        /// <summary>主面板（后台位图）上的点换算到户型坐标（draw 的变换反过来）</summary>
        public PointH New_GetScenePoint(Point p)
        {
            // Uses the bitmap size, the same as draw, so in the example pixel (400,300) maps back
            // to (500,250).
            using (Matrix m = ViewTransform(m_bitmap.Size))
            {
                m.Invert();
                PointF[] pts = { p };
                m.TransformPoints(pts);
                // The implicit conversion gives a Line-style PointH.
                return pts[0];
            }
        }

        /// <summary>画当前户型到后台位图，并刷新主面板</summary>
        public void draw()
        {
            // Clearing happens in pixel space, before any house transform is set.
            m_graphics.ResetTransform();
            m_graphics.Clear(Color.White);
            if (m_backImg != null && New_ShowInsertBackImg)
            {
                m_graphics.Transform = ViewTransform(m_bitmap.Size);
                m_graphics.DrawImage(m_backImg, m_backImgRect);
            }
            m_graphics.Transform = ViewTransform(m_bitmap.Size);
            m_curhouse.draw();
            using (Pen pen = new Pen(Color.Blue, 1) { DashStyle = DashStyle.Dash })
            {
                RectangleF r = m_curhouse.getRect();
                // The guides reach 1000 units past the house bounds so they cross the whole
                // drawing.
                if (XLine != 0) m_graphics.DrawLine(pen, XLine, r.Top - 1000, XLine, r.Bottom + 1000);
                if (YLine != 0) m_graphics.DrawLine(pen, r.Left - 1000, YLine, r.Right + 1000, YLine);
            }
            // Reset so other code using getGraphics starts from pixel space.
            m_graphics.ResetTransform();
            if (m_mainPanel != null)
            {
                // Invalidate leads to a Paint, which copies the finished bitmap onto the panel.
                m_mainPanel.Invalidate();
            }
        }

        /// <summary>画小地图：墙的范围充满小地图</summary>
        public void Draw_SmallMap()
        {
            using (Graphics g = Graphics.FromImage(m_smallBitmap))
            {
                g.Clear(Color.White);
                // Fits only the walls' bounds, not every object as the main view does.
                RectangleF r = m_curhouse.CalAllWallRect();
                if (r.Width > 0 || r.Height > 0)
                {
                    // 5 px margin on each side: walls 1000×500 in 200×150 give s = min(190/1000,
                    // 140/500) = 0.19.
                    float s = Math.Min((m_smallBitmap.Width - 10) / Math.Max(r.Width, 1), (m_smallBitmap.Height - 10) / Math.Max(r.Height, 1));
                    PointH center = new PointH(r.X + r.Width / 2, r.Y + r.Height / 2);
                    g.TranslateTransform(m_smallBitmap.Width / 2f, m_smallBitmap.Height / 2f);
                    g.ScaleTransform(s, s);
                    g.TranslateTransform(-center.X, -center.Y);
                    m_curhouse.New_DrawSmallMap(g, center);
                }
            }
            if (m_smallPanel != null)
            {
                m_smallPanel.Invalidate();
            }
        }

        /// <summary>小地图上所有地面取消选中</summary>
        public void N_ClearSmallMapBackColor()
        {
            // Each object in the "floor" list must be a CXMTGround.Ground, or the cast throws.
            // Nothing is redrawn.
            foreach (DrawObject floor in m_curhouse.getObjList("floor"))
            {
                ((CXMTGround.Ground)floor).N_SmallMapIsSelect = false;
            }
        }

        /// <summary>插入底图（按图片像素 1:1 放在原点，单位毫米）</summary>
        public void New_InsertBackImg(string path)
        {
            New_DeleteBackImg();
            // The image is copied into a new Bitmap so it outlives the using block, which disposes
            // the loaded Image and releases its file.
            using (Image img = Image.FromFile(path))
            {
                m_backImg = new Bitmap(img);
            }
            // One pixel is one house unit placed from the origin, so a 2000×1500 image covers
            // (0,0) to (2000,1500).
            m_backImgRect = new RectangleF(0, 0, m_backImg.Width, m_backImg.Height);
            New_ShowInsertBackImg = true;
            draw();
        }

        public void New_DeleteBackImg()
        {
            if (m_backImg != null)
            {
                // Disposes and hides the image but does not redraw; New_InsertBackImg redraws
                // afterwards.
                m_backImg.Dispose();
                m_backImg = null;
            }
            New_ShowInsertBackImg = false;
        }
        #endregion
    }
}
