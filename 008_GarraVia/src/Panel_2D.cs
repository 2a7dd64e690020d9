/*
 * Connects a WinForms 2D panel and a small-map panel to a ScenseBase Scene. Initialize2D stores
 * the panels, scene and 3D panel and hooks their mouse events; the other methods rely on the
 * fields it sets. Toolbar commands and menu drags switch the scene's current operator by name. A
 * drag begun with Send2D_Drop_MouseDownCommand ends when the 2D panel raises MouseUp, which sends
 * "drop" with the scene point under the cursor. Small-map clicks are turned back into plan
 * coordinates, hit-tested against floors and raised through OnSmallMap. The file methods read or
 * write .cxf XML, decrypting or encrypting it with the current client name.
 */
using Cynenor_Common;
using ScenseBase;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace GarraVia
{
    /// <summary>
    /// 2D 面板：把 ScenseBase 场景放在 WinForms 面板里，打开/保存户型文件，转发 2D 命令和拖放，小地图选地面
    /// </summary>
    public class Panel_2D
    {
        private Panel m_panel;
        private Panel m_smallPanel;
        private Scene m_scene;
        private Panel_3D m_panel3D;
        /// <summary>
        /// Non-null only between the start of a drag and its MouseUp; while it is null, the
        /// MouseMove and MouseUp handlers do nothing.
        /// </summary>
        private Drop_Command? m_dropCommand = null;
        /// <summary>
        /// Last drag position in panel client pixels; MouseUp overwrites it from the cursor before
        /// using it.
        /// </summary>
        private Point m_dropPoint;

        /// <summary>
        /// floorData is passed by ref, so a handler can replace the floor string that SmallMapClick
        /// then returns.
        /// </summary>
        public delegate void SmallMap(ref string floorData, string optType);
        /// <summary>小地图上点中了地面：floorData 为 FloorID=..[&amp;Cx2dName=..]</summary>
        public event SmallMap OnSmallMap;

        public void Initialize2D(Panel panel2D, Scene scene, Panel smallPanel, Panel_3D panel3D)
        {
            m_panel = panel2D;
            m_scene = scene;
            m_smallPanel = smallPanel;
            m_panel3D = panel3D;
            if (m_panel != null)
            {
                // The handler ignores the event location and re-reads the cursor itself.
                m_panel.MouseUp += (s, e) => Send2D_Drop_MouseMoUpCommand(e.Location);
            }
            if (m_smallPanel != null)
            {
                // A double click raises MouseClick and then MouseDoubleClick, so SmallMapClick
                // runs once with "0" and again with "1".
                m_smallPanel.MouseClick += (s, e) => SmallMapClick(e.Location, "0");
                m_smallPanel.MouseDoubleClick += (s, e) => SmallMapClick(e.Location, "1");
            }
        }

        /// <summary>
        /// 小地图上的点（像素）换算到户型坐标（与 Scene.Draw_SmallMap 的变换相反），选中所在地面并发出事件
        /// </summary>
        public string SmallMapClick(Point p, string optType)
        {
            House house = m_scene.getcurhouse();
            Bitmap small = m_scene.getSmallMapBitmap();
            RectangleF r = house.CalAllWallRect();
            // Returns "" without redrawing or raising the event when there is no bitmap, or when
            // both wall extents are zero or less; a zero width with a positive height still goes
            // on, and Math.Max keeps each divisor at 1 or more.
            if (small == null || (r.Width <= 0 && r.Height <= 0))
            {
                return "";
            }
            // Scale that fits the wall rectangle into the bitmap with 10 pixels to spare per axis;
            // for example, a 250x250 bitmap and walls 6000x4000 give s = min(240/6000, 240/4000) =
            // 0.04.
            float s = Math.Min((small.Width - 10) / Math.Max(r.Width, 1), (small.Height - 10) / Math.Max(r.Height, 1));
            // Inverse mapping: the pixel offset from the bitmap centre, divided by s, plus the
            // wall rectangle's centre. With the example above and r at (0,0), a click at (145,125)
            // gives x = 20/0.04 + 3000 = 3500 and y = 0 + 2000 = 2000.
            PointF pt = new PointF((p.X - small.Width / 2f) / s + r.X + r.Width / 2, (p.Y - small.Height / 2f) / s + r.Y + r.Height / 2);
            string floor = house.New_HitGround(pt);
            // Redraws after the hit test and before any handler runs.
            m_scene.Draw_SmallMap();
            if (OnSmallMap != null)
            {
                OnSmallMap(ref floor, optType);
            }
            return floor;
        }

        #region 文件
        public string New_GetOpenPath()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "户型文件(*.cxf)|*.cxf|所有文件(*.*)|*.*" })
            {
                // Returns "" on cancel; callers test for "" rather than null.
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }

        public string New_GetSavePath()
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "户型文件(*.cxf)|*.cxf" })
            {
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }

        /// <summary>
        /// 读户型文件（明文 xml，或按当前厂商加密的文件）：xmlstring 得到文件数据，is2D 为文件的 DesignMode 是否 0。
        /// 文件中引用的网络模型交给场景参数的下载事件；2D 文件读入场景。不能解密或不是户型文件时返回 false
        /// </summary>
        public bool New_OpenFile(string path, ref string xmlstring, ref bool is2D)
        {
            string data = "";
            // Returns false when the file is missing or EncryptionData cannot decode it for this
            // client name.
            if (!File.Exists(path) || !EncryptionData.N_DeCodeData(AppSettingUser.ClientName, path, ref data))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws from LoadXml; it is not caught here.
            doc.LoadXml(data);
            XmlElement objects = doc.SelectSingleNode("/dxdeco/objects") as XmlElement;
            if (objects == null)
            {
                return false;
            }
            xmlstring = data;
            // A missing or "0" DesignMode counts as 2D. Any other value puts the scene in mode 1
            // and skips the 2D load.
            is2D = objects.GetAttribute("DesignMode") == "" || objects.GetAttribute("DesignMode") == "0";
            m_scene.N_DesignMode = is2D ? 0 : 1;
            if (is2D)
            {
                m_scene.New_LoadXMLString(data);
            }
            // Downloads of referenced models are requested for both kinds of file, after any 2D
            // load.
            m_scene.DownloadModelByXMLFile(doc.DocumentElement);
            return true;
        }

        /// <summary>
        /// 场景存为户型文件（明文 xml）
        /// </summary>
        public void New_SaveFile(string path)
        {
            // Writes plain XML; for an encrypted copy, pass the saved file to
            // N_SaveFile_EnCode_ByFilePath.
            File.WriteAllText(path, m_scene.New_GetXMLString(true));
        }

        /// <summary>
        /// 把明文户型文件 path 按当前厂商加密后写到 savepath
        /// </summary>
        public void N_SaveFile_EnCode_ByFilePath(string path, string savepath)
        {
            string data = File.ReadAllText(path);
            // The whole file is read before writing, so savepath may equal path to encrypt the
            // file in place.
            File.WriteAllText(savepath, EncryptionData.N_EnCodeData(AppSettingUser.ClientName, data));
        }
        #endregion

        #region 命令
        /// <summary>
        /// 2D 工具栏命令：切换到对应的操作器
        /// </summary>
        public void SendCommand(Command2D command)
        {
            // Auto_InsertBack maps to no operator, so neither setcuroperate nor ActCommand runs
            // for it.
            string op = GetOperateName(command);
            if (op != null)
            {
                m_scene.setcuroperate(op);
                // The operator is switched first; then the enum's name, for example "Create_Wall",
                // goes to ActCommand.
                m_scene.ActCommand(command.ToString());
            }
        }

        private static string GetOperateName(Command2D command)
        {
            switch (command)
            {
                // Operator names are matched by the scene as written, so their spelling and case
                // must stay as they are.
                case Command2D.Create_Wall: return "WallOperate";
                case Command2D.Create_Room: return "RoomOperater";
                case Command2D.Create_Hole: return "CeilingHoleOperate";
                case Command2D.Create_DiaoDing: return "SuspendedCeilingOperate";
                case Command2D.Create_DiTai: return "PlatformOperate";
            }
            return null;
        }

        private static string GetOperateName(Drop_Command command)
        {
            switch (command)
            {
                case Drop_Command.Door: return "DoorOperate";
                case Drop_Command.Window: return "windowoperate";
                case Drop_Command.Balcony: return "BalconyOpreate";
                // Any value not listed, ComposeGroup included, maps to ComposeGroupOperate.
                default: return "ComposeGroupOperate";
            }
        }

        /// <summary>
        /// 开始从菜单拖放对象：切换到该对象的操作器
        /// </summary>
        public void Send2D_Drop_MouseDownCommand(Drop_Command command, Point p)
        {
            m_dropCommand = command;
            m_dropPoint = p;
            // The operator is chosen when the drag starts, so it is already current when "drop"
            // arrives.
            m_scene.setcuroperate(GetOperateName(command));
        }

        public void Send2D_Drop_MouseMoveCommand(Point p)
        {
            // Moves outside a drag are ignored.
            if (m_dropCommand != null)
            {
                m_dropPoint = p;
            }
        }

        /// <summary>
        /// 拖放结束：鼠标在面板上松开时，操作器收到 "drop" 命令和光标处的户型坐标（菜单传来的点总是 (0,0)，不用）
        /// </summary>
        public void Send2D_Drop_MouseMoUpCommand(Point p)
        {
            if (m_dropCommand == null)
            {
                return;
            }
            m_dropPoint = m_panel.PointToClient(Cursor.Position);
            // Cleared before the bounds test, so a release outside the panel still ends the drag,
            // without a drop.
            m_dropCommand = null;
            if (m_panel.ClientRectangle.Contains(m_dropPoint))
            {
                // Converts client pixels to scene coordinates for the operator.
                m_scene.ActCommand("drop", m_scene.New_GetScenePoint(m_dropPoint));
            }
            // Redraws whether or not anything was dropped.
            m_scene.draw();
        }
        #endregion
    }
}
