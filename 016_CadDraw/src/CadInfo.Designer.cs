using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AutoCAD;
using CadDraw.Method;

namespace CadDraw
{
    /// <summary>
    /// The batch window: read folder, export folder and model library folder, start and stop.
    /// While started, each timer tick draws the scene XML files of the read folder into the
    /// export folder.
    /// </summary>
    public partial class CadInfo : Form
    {
        /// <summary>RootNode of the config file last loaded.</summary>
        public static XmlNode rootNode;
        public static string TextPosition;
        public static double TextSize;
        public static double FrameWidth;
        public static XmlNodeList ColorSetNode;
        public static string CxmtLibPath;
        public static string DoorPath;
        public static string OutPutPath;
        /// <summary>Annotation data file used when Terminal is true.</summary>
        public static string TerminalFile;

        private System.ComponentModel.IContainer components = null;
        private CancellationTokenSource _cts;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBoxLib;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private System.Windows.Forms.Timer TimerPro;

        /// <summary>
        /// Config file next to the program, written as the jobs expect it: they find the drawing
        /// templates by cutting "\Config\config.xml" off this path (under Mono run with MONO_IOMAP=all).
        /// </summary>
        private static string ConfigFile
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath) + "\\Config\\config.xml"; }
        }

        public CadInfo()
        {
            InitializeComponent();
            TerminalFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "cadxml", "outacad.xml");
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(ConfigFile);
                rootNode = xmlDocument.SelectSingleNode("RootNode");
                textBox1.Text = rootNode.SelectSingleNode("./Rpath").InnerText;
                textBox2.Text = rootNode.SelectSingleNode("./Epath").InnerText;
                OutPutPath = textBox2.Text;
                XmlNode lib = rootNode.SelectSingleNode("./LibPath");
                textBoxLib.Text = lib == null ? "" : lib.InnerText;
                CxmtLibPath = textBoxLib.Text;
                BuiltMethod.CxmtLibPath = CxmtLibPath;
                XmlNode door = rootNode.SelectSingleNode("./DoorPath");
                if (door != null) DoorPath = door.InnerText;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(CadInfo), "config:" + ex.Message);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.textBoxLib = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.TimerPro = new System.Windows.Forms.Timer(this.components);
            Label label1 = new Label(), label2 = new Label(), label3 = new Label();
            this.SuspendLayout();

            label1.Text = "读取目录"; label1.SetBounds(12, 18, 70, 20);
            label2.Text = "导出目录"; label2.SetBounds(12, 52, 70, 20);
            label3.Text = "模型库"; label3.SetBounds(12, 86, 70, 20);
            this.textBox1.SetBounds(88, 15, 300, 23);
            this.textBox2.SetBounds(88, 49, 300, 23);
            this.textBoxLib.SetBounds(88, 83, 300, 23);
            this.button1.Text = "..."; this.button1.SetBounds(394, 14, 40, 25);
            this.button2.Text = "..."; this.button2.SetBounds(394, 48, 40, 25);
            this.button5.Text = "..."; this.button5.SetBounds(394, 82, 40, 25);
            this.button3.Text = "开始批量生成"; this.button3.SetBounds(88, 124, 140, 30);
            this.button4.Text = "停止"; this.button4.SetBounds(248, 124, 140, 30);
            this.button1.Click += (s, e) => PickFolder(textBox1);
            this.button2.Click += (s, e) => PickFolder(textBox2);
            this.button5.Click += (s, e) => PickFolder(textBoxLib);
            this.button3.Click += new EventHandler(this.button3_Click);
            this.button4.Click += new EventHandler(this.button4_Click);
            this.TimerPro.Interval = 3000;
            this.TimerPro.Tick += new EventHandler(this.TimerPro_Tick);

            this.ClientSize = new System.Drawing.Size(450, 170);
            this.Controls.AddRange(new Control[] { label1, label2, label3, textBox1, textBox2, textBoxLib, button1, button2, button5, button3, button4 });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CAD批量出图";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void PickFolder(TextBox box)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = box.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                    box.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// One pass of the batch: every scene XML in the read folder is drawn into the export
        /// folder (see RunBatch), then moved to the read folder's "done" folder so it is not
        /// drawn again. A file that fails is moved to "error". The timer is held while a pass runs
        /// and started again afterwards unless the batch was stopped.
        /// </summary>
        private void TimerPro_Tick(object sender, EventArgs e)
        {
            TimerPro.Enabled = false;
            try
            {
                RunBatch(textBox1.Text, textBox2.Text, ConfigFile, _cts == null ? CancellationToken.None : _cts.Token);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(CadInfo), "批量生成:" + ex.Message);
            }
            finally
            {
                if (_cts != null && !_cts.IsCancellationRequested)
                    TimerPro.Enabled = true;
            }
        }

        /// <summary>
        /// Draws each scene XML of readPath; returns how many were drawn. For each scene: the 3D
        /// drawing with its PDF (exportPath\&lt;name&gt;.dwg), the three views with the hole sites and
        /// door sheets (CADThreeViews, under Epath), the hole sites with one DXF per panel and the
        /// door sheets under DoorPath (Epath when it is empty), and for a scene with a countertop
        /// (a single group named 台面) the countertop drawing (exportPath\&lt;name&gt;-台面.dwg).
        /// </summary>
        public static int RunBatch(string readPath, string exportPath, string configPath, CancellationToken token)
        {
            int count = 0;
            if (!Directory.Exists(readPath)) return 0;
            Directory.CreateDirectory(exportPath);
            foreach (string xml in Directory.GetFiles(readPath, "*.xml"))
            {
                if (token.IsCancellationRequested) break;
                string name = Path.GetFileNameWithoutExtension(xml);
                string target = "done";
                try
                {
                    AcadApplication acadApp = new AcadApplication();
                    ServerCADdraw(xml, acadApp, Path.Combine(exportPath, name), false, false, configPath);
                    bool ok;
                    CADThreeViews(xml, acadApp, out ok, configPath.Substring(0, configPath.LastIndexOf("\\Config\\config.xml")));
                    if (!ok) throw new Exception("三视图未生成");
                    DrawHoleSiteNew(xml, acadApp, string.IsNullOrEmpty(DoorPath) ? exportPath : DoorPath, false, false, configPath, null, 2);
                    Model.SceneBOM scene = LocalCache.LocalCacheFactoy.FromFile<Model.SceneBOM>(xml);
                    var groups = scene != null ? scene.ComposeGroup : LocalCache.LocalCacheFactoy.FromFile<Model.ComposeList>(xml).ComposeGroup;
                    if (groups.Exists(c => c.SingleGroup.Exists(g => g.Name != null && g.Name.Contains("台面"))))
                        MesaDrawCad(xml, acadApp, Path.Combine(exportPath, name + "-台面"), false, false, configPath);
                    count++;
                }
                catch (Exception ex)
                {
                    target = "error";
                    LogHelper.WriteLog(typeof(CadInfo), name + ":" + ex);
                }
                string moved = Path.Combine(readPath, target);
                Directory.CreateDirectory(moved);
                string dest = Path.Combine(moved, Path.GetFileName(xml));
                if (File.Exists(dest)) File.Delete(dest);
                File.Move(xml, dest);
            }
            return count;
        }
    }
}
