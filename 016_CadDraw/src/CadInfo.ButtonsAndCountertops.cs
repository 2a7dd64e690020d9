/*
 * Hosts the batch-generation buttons, the folder pickers and the countertop drawing routine of the
 * CadInfo form. The buttons write their paths into Config\config.xml beside the executable and
 * start or stop TimerPro. MesaDrawCad loads a separate config file into the shared static rootNode
 * and reads TextPosition, TextSize, FrameWidth and the Color/Value list from it. It then opens an
 * AutoCAD document from a template and reads compose groups from the BOM XML. It places each group
 * relative to the first group, draws the countertop parts and optional backplane remarks, and
 * saves the DWG or plots a PDF. getCadConfig reads the shared rootNode and FrameWidth, so it works
 * only after MesaDrawCad has set them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AutoCAD;
using System.Threading;
using System.IO;
using CadDraw.Method;
using System.Linq;

namespace CadDraw
{
    public partial class CadInfo : Form
    {
        /// <summary>
        /// Saves the three folder text boxes into config.xml and then starts a batch run. The run
        /// is only started here: TimerPro is enabled and a new CancellationTokenSource is created.
        /// Rpath and Epath must already exist under RootNode, because SelectSingleNode returns null
        /// for a missing node and setting InnerText on it throws. Only LibPath is created when it
        /// is missing.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            string executablePath = System.Windows.Forms.Application.ExecutablePath;
            int num = executablePath.LastIndexOf('\\');
            // The config file is found from the executable's folder, not from the current
            // directory, so it does not matter where the program was started from.
            string xmlpath = Path.Combine(Path.GetDirectoryName(executablePath), "Config", "config.xml");
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities referenced by the
            // file.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(xmlpath);
            XmlNode xn = xmlDocument.SelectSingleNode("RootNode");
            xn.SelectSingleNode("./Rpath").InnerText = textBox1.Text;
            xn.SelectSingleNode("./Epath").InnerText = textBox2.Text;
            // Older config files without a LibPath element get one appended, so that the write on
            // the next line has a node to set.
            if (xn.SelectSingleNode("./LibPath")==null)
            {
                XmlNode libPath = xmlDocument.CreateElement("LibPath");
                xn.AppendChild(libPath);
            }
            xn.SelectSingleNode("./LibPath").InnerText = textBoxLib.Text;
            // The library path is kept in two static fields, CadInfo's and BuiltMethod's, and both
            // are set to the same text box value.
            CadInfo.CxmtLibPath = textBoxLib.Text;
            BuiltMethod.CxmtLibPath = CadInfo.CxmtLibPath;

            // DoorPath is refreshed only when the config holds a DoorPath node; otherwise the
            // earlier value stays.
            XmlNode xndoor = xn.SelectSingleNode("./DoorPath");
            if (xndoor!=null)
            {
                DoorPath = xndoor.InnerText;
            }

            // Writing the document back keeps every other element of the file and adds any newly
            // created LibPath.
            xmlDocument.Save(xmlpath);
            //开始批量生成
            this.button3.Text = "正在批量生成";
            // Each start replaces the token source, so button4 always cancels the source of the
            // most recent start.
            _cts = new CancellationTokenSource();
            TimerPro.Enabled = true;
        }

        /// <summary>
        /// Stops a batch run. It cancels the token of the last start, if there was one, disables
        /// TimerPro and restores the start button's caption. Pressing it before any start only
        /// disables the timer.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (_cts != null)
            {
                _cts.Cancel();
            }
            TimerPro.Enabled = false;
            this.button3.Text = "开始批量生成";
        }

        /// <summary>
        /// Builds caption items from the CustomTemlates children of rootNode and writes them as
        /// MText into the given paper space. Each template holds an XPath in Exp, which is
        /// evaluated against the output XML. The caption is the matched node's attribute named by
        /// Attr, placed at x/y with the template's fontsize. Any exception inside the try is
        /// logged, and no text at all is drawn, because drawing happens only after every template
        /// has been read.
        /// </summary>
        public static void getCadConfig(AcadPaperSpace acadps)
        {
            // The default source is cadxml\outacad.xml under Environment.CurrentDirectory. When
            // the Terminal flag is true, TerminalFile is read instead. Convert.ToBoolean accepts
            // "True" or "False" in any letter case.
            string executablePath = Environment.CurrentDirectory + "\\cadxml\\outacad.xml";
            if (Convert.ToBoolean(rootNode.SelectSingleNode("./Terminal").InnerText))
            {
                executablePath = TerminalFile;
            }
            System.Xml.XmlDocument xml_node = new XmlDocument();
            List<Model.Model.Content> cx_content = new List<Model.Model.Content>();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The load is outside the try, so a missing or malformed output file throws to the
            // caller instead of being logged.
            doc.Load(executablePath);

            try
            {

                XmlNode xnxx = rootNode.SelectSingleNode("CustomTemlates");
                // Each template child takes one of four shapes. It may be a leaf whose Attr lists
                // several names joined by '*', or a leaf with a single Attr. It may be a parent
                // without Attr, whose children run against every node that Exp matches. Or it may
                // be a parent with Attr, which gives its own caption and then one per child,
                // relative to its single match.
                foreach (XmlNode xx1 in xnxx)
                {
                    if (xx1.ChildNodes.Count == 0)
                    {
                        if (xx1.Attributes["Attr"].Value.Contains("*"))
                        {
                            // With Attr "W*D" the split gives two names. For i = 1 the caption is
                            // attribute W, placed at x1/y1. For i = 2 it is attribute D, placed at
                            // x2/y2. Each position pair must exist as xN/yN attributes.
                            string[] str = xx1.Attributes["Attr"].Value.Split('*');
                            for (int i = 1; i <= str.Count(); i++)
                            {
                                Model.Model.Content content = new Model.Model.Content();
                                content.x = xx1.Attributes["x" + i].Value;
                                content.y = xx1.Attributes["y" + i].Value;
                                content.hidden = xx1.Attributes["hidden"].Value;
                                content.fontsize = xx1.Attributes["fontsize"].Value;
                                // When Exp matches nothing, no item is added for this position and
                                // no error is raised.
                                if (doc.SelectSingleNode(xx1.Attributes["Exp"].Value) != null)
                                {
                                    XmlNode xx1_ = doc.SelectSingleNode(xx1.Attributes["Exp"].Value);
                                    string attr = str[i - 1];
                                    content.caption = xx1_.Attributes[attr].Value;
                                    cx_content.Add(content);
                                }
                            }
                        }
                        else
                        {

                            String exp = xx1.Attributes["Exp"].Value;
                            Model.Model.Content content = new Model.Model.Content();
                            content.x = xx1.Attributes["x"].Value;
                            content.y = xx1.Attributes["y"].Value;
                            content.hidden = xx1.Attributes["hidden"].Value;
                            content.fontsize = xx1.Attributes["fontsize"].Value;
                            // A single-value leaf adds one item only when its Exp matches a node.
                            // If the matched node lacks the attribute named by Attr, the null
                            // lookup throws into the outer catch.
                            if (doc.SelectSingleNode(xx1.Attributes["Exp"].Value) != null)
                            {
                                XmlNode xx1_ = doc.SelectSingleNode(xx1.Attributes["Exp"].Value);
                                content.caption = xx1_.Attributes[xx1.Attributes["Attr"].Value].Value;
                                cx_content.Add(content);
                            }
                        }

                    }
                    else
                    {
                        if (xx1.Attributes["Attr"] == null)
                        {
                            // Here xx1's Exp can select many nodes, and each child xx2's Exp is
                            // evaluated relative to each of those matches, not to the document
                            // root.
                            foreach (XmlNode xx2 in xx1)
                            {
                                String exp = xx2.Attributes["Exp"].Value;
                                Model.Model.Content content = new Model.Model.Content();
                                content.x = xx2.Attributes["x"].Value;
                                content.y = xx2.Attributes["y"].Value;
                                content.hidden = xx2.Attributes["hidden"].Value;
                                content.fontsize = xx2.Attributes["fontsize"].Value;
                                // Repeat defaults to "0". A missing repeat attribute makes the
                                // lookup null, and the exception is swallowed so the default
                                // stays.
                                content.repeat = "0";
                                try
                                {
                                    content.repeat = xx2.Attributes["repeat"].Value;
                                }
                                catch (Exception e) { }

                                XmlNodeList xml_nodeList = doc.SelectNodes(xx1.Attributes["Exp"].Value);
                                // captionstr gathers text from every match of the parent for this
                                // one child and is turned into a single item after the loop when
                                // repeat is "1".
                                string captionstr = "";
                                foreach (XmlNode xx2_ in xml_nodeList)
                                {
                                    bool isFist = true;
                                    if (xx2_.SelectSingleNode(xx2.Attributes["Exp"].Value) != null)
                                    {
                                        XmlNode xx2_a = xx2_.SelectSingleNode(xx2.Attributes["Exp"].Value);
                                        System.Xml.XmlNode peerNode = null;
                                        content.caption = xx2_a.Attributes[xx2.Attributes["Attr"].Value].Value;
                                        // A missing PeerExp attribute throws and is swallowed,
                                        // which leaves peerNode null, so no peer value is joined
                                        // in.
                                        try { peerNode = xx2_.SelectSingleNode(xx2.Attributes["PeerExp"].Value); } catch (Exception ex) { }

                                        if (content.repeat == "1")
                                        {
                                            if (isFist)
                                            {
                                                bool hasSolution = false;
                                                string clfstr = null;
                                                // When the matched node's XML contains "贴面板1", a
                                                // sibling value is read with every "贴面板" in Exp
                                                // replaced by "贴面板2". Its Attr value becomes clfstr.
                                                if (xx2_a.OuterXml.Contains("贴面板1"))
                                                {
                                                    string exp2 = (xx2.Attributes["Exp"].Value).Replace("贴面板", "贴面板2");
                                                    XmlNode xx2_b = xx2_.SelectSingleNode(exp2);
                                                    clfstr = xx2_b.Attributes[xx2.Attributes["Attr"].Value].Value;
                                                }

                                                string captionstr1 = xx2_a.Attributes[xx2.Attributes["Attr"].Value].Value;
                                                string captionstr2="";
                                                string captionstr3="";
                                                string captionstr4 = "";

                                                // The parent match's Name attribute becomes the
                                                // prefix of the caption.
                                                captionstr4 = xx2_.Attributes["Name"].Value.ToString();

                                                if (peerNode!=null)
                                                {
                                                    captionstr2 = peerNode.Attributes[xx2.Attributes["Attr"].Value].Value;
                                                    captionstr3 = captionstr2 + "+" + captionstr1;
                                                }
                                                // A peer value is used only when it exists, is not
                                                // empty and differs from the node's own value;
                                                // otherwise the caption is just the own value.
                                                if ((captionstr2 == "" || captionstr2 == null || captionstr2 == captionstr1) || peerNode==null)
                                                {
                                                    captionstr3 = captionstr1;
                                                }
                                               
                                                // Example: with Name "A", own value "白", peer "灰"
                                                // and clfstr "白", the caption is first "灰+白". clfstr
                                                // equals the own value, so nothing more is appended,
                                                // and the final wrap gives "A(灰+白)".
                                                if (clfstr != null)
                                                {
                                                    if (captionstr1 != clfstr)
                                                    {
                                                        captionstr3 = captionstr3 +"+" + clfstr;
                                                    }   
                                                   
                                                }  captionstr3 = captionstr4 + "(" + captionstr3 + ")";//这里应该放入柜子名

                                                // For an Exp that contains "拉手", the composed
                                                // caption is replaced by the matched subnode's Name
                                                // in parentheses, so peer and clfstr values are
                                                // dropped.
                                                if (xx2.Attributes["Exp"].Value.Contains("拉手"))
                                                {
                                                    captionstr3 = "("+xx2_a.Attributes["Name"].Value.ToString() + ")";
                                                }


                                                // Entries in captionstr are separated by ';', and a
                                                // repeated entry gets a count suffix. A second
                                                // "A(白)" turns the entry into "A(白)×2". A third one
                                                // finds "A(白)×2", strips the count after the last ×
                                                // to compare, parses 2 and writes "A(白)×3". The
                                                // trailing ';' leaves an empty last element that
                                                // matches no caption.
                                                string[] arr = captionstr.Split(';');
                                                int num = 1;
                                                for (int jj = 0; jj < arr.Length; jj++)
                                                {
                                                    string arr_temp = "";
                                                    if (arr[jj].Contains(")×"))
                                                    {
                                                        arr_temp = arr[jj].Substring(0, arr[jj].LastIndexOf("×"));
                                                    }
                                                    else
                                                    {
                                                        arr_temp = arr[jj];
                                                    }
                                                    if (arr_temp == captionstr3)
                                                    {
                                                        if (arr[jj].Contains(")×"))
                                                        {
                                                            int size = arr[jj].LastIndexOf("×");
                                                            num = Convert.ToInt32(arr[jj].Substring(arr[jj].LastIndexOf("×") + 1, arr[jj].Length - (arr[jj].LastIndexOf("×") + 1)));

                                                        }
                                                        num++;
                                                        captionstr = captionstr.Replace(arr[jj], arr_temp + "×" + num);
                                                        hasSolution = true;
                                                    }
                                                }
                                                // A caption not found among the existing entries is
                                                // appended with a trailing ';', which is what the
                                                // split above relies on.
                                                if (hasSolution == false)
                                                {
                                                    captionstr = captionstr + captionstr3 + ";";//在第一次检验之后，再添加上
                                                }
                                            }
                                            else
                                            {
                                                if (!captionstr.Contains(content.caption))
                                                {
                                                    captionstr = captionstr + content.caption + ";";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            cx_content.Add(content);
                                        }
                                        
                                    }
                                   
                                }
                                // One item per child carries the joined list; when no parent node
                                // matched, its caption is the empty string.
                                if (content.repeat == "1")
                                {
                                    content.caption = captionstr;
                                    cx_content.Add(content);
                                }
                            }
                        }
                        else
                        {
                            // This parent shape first adds its own caption from Exp/Attr and then
                            // adds one item per child. The children are read relative to the same
                            // single node that Exp selected.
                            String exp = xx1.Attributes["Exp"].Value;
                            Model.Model.Content content = new Model.Model.Content();
                            content.x = xx1.Attributes["x"].Value;
                            content.y = xx1.Attributes["y"].Value;
                            content.hidden = xx1.Attributes["hidden"].Value;
                            content.fontsize = xx1.Attributes["fontsize"].Value;
                            if (doc.SelectSingleNode(xx1.Attributes["Exp"].Value) != null)
                            {
                                XmlNode xx2_ = doc.SelectSingleNode(xx1.Attributes["Exp"].Value);
                                content.caption = xx2_.Attributes[xx1.Attributes["Attr"].Value].Value;
                                cx_content.Add(content);
                            }

                            foreach (XmlNode xx2 in xx1)
                            {
                                Model.Model.Content content2 = new Model.Model.Content();
                                content2.x = xx2.Attributes["x"].Value;
                                content2.y = xx2.Attributes["y"].Value;
                                content2.hidden = xx2.Attributes["hidden"].Value;
                                content2.fontsize = xx2.Attributes["fontsize"].Value;

                                // Children are skipped whenever the parent's Exp matches nothing,
                                // even though the parent item itself was also skipped above.
                                if (doc.SelectSingleNode(xx1.Attributes["Exp"].Value) != null)
                                {
                                    XmlNode xx2_ = doc.SelectSingleNode(xx1.Attributes["Exp"].Value);
                                    if (xx2_.SelectSingleNode(xx2.Attributes["Exp"].Value) != null)
                                    {
                                        XmlNode xx2_a = xx2_.SelectSingleNode(xx2.Attributes["Exp"].Value);
                                        content2.caption = xx2_a.Attributes[xx2.Attributes["Attr"].Value].Value;
                                        cx_content.Add(content2);
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (Model.Model.Content xnxx1 in cx_content)
                {
                    if (xnxx1.hidden == "1")
                    {
                        double[] TxtPoint = new double[] { Convert.ToDouble(xnxx1.x), Convert.ToDouble(xnxx1.y), 0 };
                        AcadMText acadText = acadps.AddMText(TxtPoint, FrameWidth, xnxx1.caption);
                        acadText.Height = Convert.ToDouble(xnxx1.fontsize);
                        acadText.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                //文字处理错误
                CadDraw.Method.LogHelper.WriteLog(typeof(CadDraw.CadInfo), "getCadConfig()CAD生成设置备注！" + ex);
            }
        }

        /// <summary>
        /// Returns the handle name of a single group, or "" when none of its objects has "拉手" in
        /// Name or CrmName. The first matching object in list order wins. Its CrmName is preferred
        /// when it is neither null nor empty, otherwise its Name is used. A null Name on an object
        /// would throw inside the filter.
        /// </summary>
        public static string GetHandleName(Model.SingleGroup single)
        {            
            string captionstr = "";
            //找拉手的类型
            List<Model.Object> lstobj_ss = single.Object.Where(a => a.Name.Contains("拉手") || (a.CrmName != null && a.CrmName.Contains("拉手"))).ToList();
            if (lstobj_ss.Count > 0)
            {                
                captionstr = lstobj_ss[0].CrmName != null && lstobj_ss[0].CrmName !="" ? lstobj_ss[0].CrmName : lstobj_ss[0].Name;
            }
            return captionstr;
        }

        /// <summary>
        /// Folder picker for the first path box; the choice reaches config.xml only when button3
        /// saves it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folder.SelectedPath;
            }
        }

        /// <summary>
        /// Folder picker for the second path box; it is saved to Epath by button3.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                textBox2.Text = folder.SelectedPath;
            }
        }

        /// <summary>
        /// Folder picker for the library path box; button3 writes it to LibPath and to both static
        /// CxmtLibPath fields.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                textBoxLib.Text = folder.SelectedPath;
            }
        }

        private void textBoxLib_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws the countertops of one BOM file into a new document made from mesatemple3d.dwt.
        /// configpath must name a config file with a RootNode, because it replaces the shared
        /// rootNode that the rest of this method reads. When ComposeList is given, only those
        /// groups are drawn and the timestamped output folder is not prepared. outacad chooses
        /// between saving the DWG under the output folder and the paper-space text, PDF and
        /// save-to-savepath branch.
        /// </summary>
        public static void MesaDrawCad(string XMLpath, AcadApplication AcadApp, string savepath = null, bool Tagging = false, bool outacad = false,string configpath=null,List<Model.ComposeGroup> ComposeList = null)
        {
            string templatepath = Application.StartupPath + "\\mesatemple3d.dwt";
            AcadDocument acadDoc = null;

            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            xDoc.Load(configpath);
            rootNode = xDoc.SelectSingleNode("RootNode");

            EnvDTE80.DTE2 dte = null;
            object obj = null;
            Type type = null;
            bool flag = true;
            try
            {
                // Passing true makes GetTypeFromProgID throw when the ProgID is not registered.
                // The failure is logged and flag is cleared, so the Visual Studio steps are
                // skipped, and QuitHiddenVisualStudio is told about it on every return path.
                type = Type.GetTypeFromProgID("VisualStudio.DTE.12.0", true);
            }
            catch (Exception ex)
            {
                CadDraw.Method.LogHelper.WriteLog(typeof(CadDraw.CadInfo), ex.Message + "。可忽略当前错误日志。");
                flag = false;                
            }
            if (flag)
            {
                // When the ProgID resolves, an instance is created, a message filter is registered
                // and its main window is hidden while drawing runs.
                obj = Activator.CreateInstance(type, true);
                dte = (EnvDTE80.DTE2)obj;
                CadDraw.Method.BuiltMethod.MessageFilter.Register();
                dte.MainWindow.Activate();
                dte.MainWindow.Visible = false;
            }

            try
            {
                // If the template document cannot be created, the user sees a message, the hidden
                // instance is shut down and nothing is drawn.
                acadDoc = AcadApp.Documents.Add(templatepath);
                AcadApp.Application.Visible = true;
                AcadApp.WindowState = AutoCAD.AcWindowState.acMax;
            }
            catch (Exception e)
            {
                CadDraw.Method.LogHelper.WriteLog(typeof(CadDraw.CadInfo), e.Message);
                MessageBox.Show("请重新导出CAD.", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte, flag);
                return;
            }

            AcadLayers acadLayers = acadDoc.Layers;
            if (acadDoc == null) return;
            string executablePath = System.Windows.Forms.Application.ExecutablePath;
            int num = executablePath.LastIndexOf('\\');

            // These config values must exist and parse. TextPosition holds "x,y" pairs separated
            // by ';', which are used later for the paper-space text.
            TextPosition = rootNode.SelectSingleNode("./TextPosition").InnerText;
            TextSize = Convert.ToDouble(rootNode.SelectSingleNode("./TextSize").InnerText);
            FrameWidth = Convert.ToDouble(rootNode.SelectSingleNode("./FrameWidth").InnerText);
            ColorSetNode = rootNode.SelectNodes("./Color/Value");//Colors

            // The same file is parsed both as a SceneBOM and as a ComposeList. The SceneBOM's
            // groups and OrderCode are preferred, and the method stops only when neither parse
            // works.
            Model.SceneBOM sceneBOM = LocalCache.LocalCacheFactoy.FromFile<Model.SceneBOM>(XMLpath);
            Model.ComposeList ComposeDto = LocalCache.LocalCacheFactoy.FromFile<Model.ComposeList>(XMLpath);
            List<Model.ComposeGroup> Composes = new List<Model.ComposeGroup>();

            if (sceneBOM == null && ComposeDto==null)
            {
                MessageBox.Show("读取文件有误。请重新开启CAD程序", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte, flag);
                return;
            }
            string OrderCode = "";
            bool isList = false;
            if (sceneBOM == null)
            {
                Composes = ComposeDto.ComposeGroup;//
            }
            else
            {
                Composes = sceneBOM.ComposeGroup;//
                OrderCode = sceneBOM.OrderCode;//
            }
            // An explicit ComposeList overrides whatever was read from the file.
            if (!(ComposeList==null))//列表走该方法只生成部分图
            {
                Composes = ComposeList;
                isList = true;
            }
                string xmlFileName = Path.GetFileNameWithoutExtension(XMLpath);

            XmlDocument xDoc2 = new XmlDocument();
            xDoc2.XmlResolver = null;
            // The raw BOM XML is kept as a document for ThreeView.
            xDoc2.Load(XMLpath);
            string fileOutPath = OutPutPath;//配置中输出位置
            // A given savepath replaces the configured OutPutPath as the output root.
            fileOutPath = savepath != null ? savepath : fileOutPath;

            string fileNameTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            // By default output goes to a folder named after the BOM file, for example "out\K12"
            // for K12.xml.
            string fullOutPath = fileOutPath + @"\" + xmlFileName;

            if(ComposeList == null)
            {
                //如果是保存自动生成dwg
                if (savepath != null && Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {
                    fullOutPath = fileOutPath + @"\" + fileNameTime;
                    //批量打印删除以前文件
                    if (Directory.Exists(fullOutPath)) { Directory.Delete(fullOutPath, true); }
                    if (!Directory.Exists(fullOutPath)) Directory.CreateDirectory(fullOutPath);//删除文件再创建
                }
            }
            bool hasDoor = false;
            /*显示柜体信息*/
            string dingbanColor = "";
            string guitiColor = "";
            string dingbanClf = "";
            string guitiClf = "";
            string tihuamian = "";
            string cctr = "";
            string comboName = "";//组合类型
            List<Model.Object> lst_allobject = new List<Model.Object>();
            //Assembly_id基点位置
            double Assembly_Ix = Convert.ToDouble(Composes[0].Transform.x);
            double Assembly_Iy = Convert.ToDouble(Composes[0].Transform.y);
            double Assembly_Iaz = Math.Round(Convert.ToDouble(Composes[0].Transform.az));
            if (Assembly_Iaz%180!=0)
            {
                Assembly_Iaz += 180;
            }            
            double[] Assembly_I = new double[] { Assembly_Ix, Assembly_Iy, 0 };
            string heiRemark = "";
            //绘制组合维度
            foreach (Model.ComposeGroup com in Composes)
            {

                // Door-frame groups ("门套") are dropped when DoorShow is false, but only when the
                // first group is not one itself; if it is, every group is kept.
                if (Composes[0].Name.Contains("门套"))
                {
                }
                else
                {
                    if (!Convert.ToBoolean(rootNode.SelectSingleNode("./DoorShow").InnerText))
                    {
                        if (com.Name.Contains("门套"))
                        {
                            continue;
                        }
                    }
                }
                // Each drawn group adds "Name:Memo," and a newline to heiRemark, which ends up as
                // the last field of the paper-space BOM text.
                heiRemark = heiRemark + com.Name + ":" + com.Memo + ",\n";//dim
                List<Model.ExtentMemo> lst_EtentMemo = new List<Model.ExtentMemo>();

                double[] _xyz = new double[] { Convert.ToDouble(com.Transform.x), Convert.ToDouble(com.Transform.y), Convert.ToDouble(com.Transform.z) };
                double[] _NewPoint = new double[3];
                // The group's position is recomputed relative to the assembly origin and angle and
                // written back into com.Transform as strings. Composes is changed in place, and
                // ThreeView later receives these same objects.
                BuiltMethod.getLocal(Assembly_I, Assembly_Iaz, _xyz, _NewPoint);
                com.Transform.x = _NewPoint[0].ToString();
                com.Transform.y = _NewPoint[1].ToString();
                com.Transform.z = _NewPoint[2].ToString();
                //设计默认角度
                double xaz = Convert.ToDouble(com.Transform.az);
                double width = Convert.ToDouble(com.Transform.width);
                double height = Convert.ToDouble(com.Transform.height);
                double length = Convert.ToDouble(com.Transform.length);
                double newAngle = xaz;
                double naz2 = 0;

                // The group angle gets the same +180 rule and then loses the assembly angle. With
                // a group at 90 and an assembly at 270, 90 becomes 270, and 270 - 270 = 0. A
                // non-zero com.az replaces only the stored angle, while the countertop parts still
                // get newAngle.
                if (xaz% 180!=0)
                {
                    newAngle += 180;
                }
                newAngle -= Assembly_Iaz;
                naz2 = newAngle;
                if (Convert.ToDouble(com.az) != 0 && com.az != null)
                {
                    naz2 = Convert.ToDouble(com.az);
                }           
                com.Transform.az = naz2.ToString();//旋转角度 SolidA.AngleToPlay

                List<Model.Object> Lst_Single_Object_H = new List<Model.Object>();
                List<Model.Object> Lst_Single_Object_N = new List<Model.Object>();
                List<Model.Object> Lst_Single_Object_Z = new List<Model.Object>();
                List<Model.Object> Lst_Single_Object_W = new List<Model.Object>();
                List<Model.Object> Lst_Single_Object_Door = new List<Model.Object>();
                List<Model.SingleGroup> Lst_Single_Object_node = new List<Model.SingleGroup>();
                Model.cxCompose composeObj = new Model.cxCompose(com);
                bool IscabinetExpansionMax = false;//判断是否重新应该设置当前柜子展开（且仅在需要时执行一次）

                double minlength = 0;
                double cabinetExpansionLength = 0;
                double slotExpansionLength = 0;//插槽延长
                double topSlideExpansionLength = 0;
                //绘制组合下的单体
                foreach (Model.SingleGroup single in com.SingleGroup)
                {
                    // Only singles whose Name contains "台面" are processed; every other single in
                    // the group is ignored here.
                    if (single.Name.Contains("台面"))
                    {
                        // Each processed single becomes a cxGroup child of the group's cxCompose,
                        // and its parts are later added under it.
                        Model.cxGroup cxSingle = new Model.cxGroup(single);
                        cxSingle.Parent = composeObj;
                        composeObj.Groups.Add(cxSingle);

                        if (Convert.ToInt32(rootNode.SelectSingleNode("./IfNeed").InnerText) == 999)
                        {
                            if (single.GoodsType== "酒格架")
                            {
                                Lst_Single_Object_node.Add(single);
                            }
                        }


                        // A "柜体" single sets the two colour fields that head the BOM text; a later
                        // one overwrites an earlier one.
                        if (single.GoodsType == "柜体")//记录单体信息
                        {
                            dingbanColor = single.ColorName;
                            guitiColor = single.BaseName;
                        }        
                        List<Acad3DSolid> subSolids = new List<Acad3DSolid>();
                        // A door-type single switches drawing to the first layer whose name
                        // contains "D柜门", if there is one.
                        if (single.GoodsType.Contains("门"))
                        {
                            hasDoor = true;
                            foreach (AcadLayer acadLayer in acadLayers)
                            {
                                if (acadLayer.Name.Contains("D柜门"))
                                {
                                    acadDoc.ActiveLayer = acadLayer;
                                    break;
                                }
                            }
                        }
                        var single_T = single.Transform;
                        double[] arr_single_x = new double[3];
                        // A single without a transform is placed at the origin. Any coordinate
                        // beyond ±1,000,000 skips the whole single, including the layer reset at
                        // its end.
                        if (single_T != null)
                        {
                            arr_single_x[0] = Convert.ToDouble(single_T.x);
                            arr_single_x[1] = Convert.ToDouble(single_T.y);
                            arr_single_x[2] = Convert.ToDouble(single_T.z);
                        }
                        else
                        {
                            arr_single_x[0] = 0;
                            arr_single_x[1] = 0;
                            arr_single_x[2] = 0;
                        }
                        if (Math.Abs(arr_single_x[0]) > 1000000 || Math.Abs(arr_single_x[1]) > 1000000 || Math.Abs(arr_single_x[2]) > 1000000)
                        {
                            continue;
                        }
                        // The colour object is fetched by its AutoCAD ProgID and set to blue for
                        // the backplane circle and text.
                        AcadAcCmColor actCol = AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
                        actCol.SetRGB(0, 0, 255);
                        foreach (Model.Object part in single.Object)
                        {
                            // Parts of class "group" are containers and are not drawn.
                            if (part.cclass == "group") continue;
                            Model.Transform objTrans = part.Transform;
                            double objSizeX = Convert.ToDouble(objTrans.length);
                            double objSizeY = Convert.ToDouble(objTrans.width);
                            double objSizeZ = Convert.ToDouble(objTrans.height);

                            // Each part has its own try, so a failing part is logged and the
                            // remaining parts of the single are still drawn.
                            try
                            {

                                //判断 obj 进行绘制


                                if (part.Name == "台面")
                                {
                                    var tempObj = new CadDraw.Method.cxPartMesa(part, cxSingle, single, newAngle);
                                    tempObj.AcadDoc = acadDoc;
                                    tempObj.Parent = cxSingle;
                                    tempObj.ColorSetNode = ColorSetNode;
                                    tempObj.GoodsType = single.GoodsType;
                                    cxSingle.Objects.Add(tempObj);
                                    tempObj.MesaDraw();
                                    tempObj.DrawHold();
                                }
                                if (part.Name.Contains("活层"))
                                {
                                    Lst_Single_Object_W.Add(part);//记录活动层
                                }

                                //绘制背板备注
                                bool isHaveBeiBanRemark = Convert.ToBoolean(rootNode.SelectSingleNode("./BackplaneRemark").InnerText);
                                if (isHaveBeiBanRemark)
                                {
                                    if (part.Name.Contains("背板"))
                                    {
                                        string thickStr = "";
                                        // The thickness is taken only from the third Var entry,
                                        // and only when its NickName is "Thickness"; otherwise the
                                        // circle gets empty text.
                                        if (part.Var.Count > 2 && part.Var[2].NickName == "Thickness")
                                        {
                                            thickStr = part.Var[2].Value;
                                        }
                                        // The centre is the group's local point plus the part's
                                        // x2/z2 offsets, and Y is negated. A group Y of 500 with
                                        // y2 of 200 gives -300.
                                        double[] bbbXYZ = new double[]
                                        {
                                            _NewPoint[0] + Convert.ToDouble(part.Transform.x2),
                                            (-1 * (_NewPoint[1] - Convert.ToDouble(part.Transform.y2))),
                                            _NewPoint[2] + Convert.ToDouble(part.Transform.z2)
                                        };
                                        AcadCircle acadCir = acadDoc.ModelSpace.AddCircle(bbbXYZ, 160);
                                        acadCir.TrueColor = actCol;

                                        //Point 1
                                        double[] wcsPoints1 = new double[]
                                        {
                                            bbbXYZ[0] - 160,
                                            bbbXYZ[1],
                                            bbbXYZ[2]
                                        };
                                        //Point 2
                                        double[] wcsPoints2 = new double[]
                                        {
                                            bbbXYZ[0] + 160,
                                            bbbXYZ[1],
                                            bbbXYZ[2]
                                        };
                                        // Rotating by π/2 about the X-direction axis through the
                                        // circle centre stands the radius-160 circle upright.
                                        acadCir.Rotate3D(wcsPoints1, wcsPoints2, 1.5707963267948966);

                                        double[] wcsPoints = new double[] { 0, 0, 0 };
                                        // ".0" is stripped from the text, so "18.0" shows as "18".
                                        // The text is made at the origin with height 100, moved 50
                                        // left and 50 down from the centre, and then rotated about
                                        // the same axis as the circle.
                                        AcadText acadText = acadDoc.ModelSpace.AddText(thickStr.Replace(".0", ""), wcsPoints, 100);
                                        acadText.TrueColor = actCol;

                                        double[] wcsPoints3 = new double[] { bbbXYZ[0] - 50, bbbXYZ[1] - 50, bbbXYZ[2] };
                                        acadText.Move(wcsPoints, wcsPoints3);
                                        acadText.Rotate3D(wcsPoints1, wcsPoints2, 1.5707963267948966);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                CadDraw.Method.LogHelper.WriteLog(typeof(CadDraw.CadInfo), "部件" + ex.Message);
                            }
                        }
                        // Non-cabinet singles with a non-blank Memo are recorded as ExtentMemo
                        // entries when AssemblyRemark is true. The Transform is read without a
                        // null check here.
                        if (single.GoodsType != "柜体")
                        {
                            bool isHaveBeiBanRemark = Convert.ToBoolean(rootNode.SelectSingleNode("./AssemblyRemark").InnerText);
                            if (isHaveBeiBanRemark)
                            {
                                if (single.Memo != null && single.Memo.Trim() != "")
                                {
                                    Model.ExtentMemo EtentMemo = new Model.ExtentMemo();
                                    EtentMemo.Memo = single.Memo;
                                    EtentMemo.X = Convert.ToDouble(single.Transform.x);
                                    EtentMemo.Y = Convert.ToDouble(single.Transform.y);
                                    EtentMemo.Z = Convert.ToDouble(single.Transform.z);
                                    EtentMemo.Width = Convert.ToDouble(single.Transform.width);
                                    EtentMemo.Length = Convert.ToDouble(single.Transform.length);
                                    EtentMemo.Height = Convert.ToDouble(single.Transform.height);

                                    lst_EtentMemo.Add(EtentMemo);
                                } 
                            }
                        }
                        //设置图层为0
                        foreach (AcadLayer acadLayer in acadLayers)
                        {
                            if (acadLayer.Name.Contains("0"))
                            {
                                acadDoc.ActiveLayer = acadLayer;
                                break;
                            }
                        }
                    }
                   
                }
                
                //设置标注图层
                bool Flag = true;
                // When no layer name contains "标注", a red layer of that name is created and made
                // active.
                foreach (AcadLayer acadLayer in acadLayers)
                {
                    if (acadLayer.Name.Contains("标注"))
                    {
                        Flag = false;
                        acadDoc.ActiveLayer = acadLayer;
                        break;
                    }
                }
                if (Flag)
                {
                    AcadLayer acadLayer2 = acadDoc.Layers.Add("标注");
                    AcadAcCmColor actCol = (AcadAcCmColor)acadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                    actCol.SetRGB(255, 0, 0);
                    acadLayer2.TrueColor = actCol;
                    acadDoc.ActiveLayer = acadLayer2;
                }
                //设置成标注图层，防止关闭自动填充开关
                foreach (AcadLayer acadLayer in acadLayers)
                {
                    if (acadLayer.Name.Contains("标注"))
                    {
                        acadDoc.ActiveLayer = acadLayer;
                        break;
                    }
                }
                //设置图层为0
                foreach (AcadLayer acadLayer in acadLayers)
                {
                    if (acadLayer.Name.Contains("0"))
                    {
                        acadDoc.ActiveLayer = acadLayer;
                        break;
                    }
                }
                // The top view is sent once per drawn group, after that group's singles are done.
                acadDoc.SendCommand(@"-view _top ");
            }
            //建立视口变量
            double[] pxdircetion = new double[3];
            pxdircetion[0] = 1;
            pxdircetion[1] = -1;
            pxdircetion[2] = 1;
            acadDoc.ActiveViewport.Direction = pxdircetion;
            acadDoc.ActiveViewport = acadDoc.ActiveViewport;

            
            AcadApp.ZoomExtents();
            
            // The DWG name is the BOM file's name inside fullOutPath.
            string savefilename = fullOutPath + @"\" + Path.GetFileNameWithoutExtension(XMLpath) + ".dwg";
            // The outacad branch writes only the three views and saves the DWG, and only when
            // AutoSaveCad is true.
            if (outacad)
            {                
                ThreeView(acadLayers, acadDoc, Composes, xDoc2, savefilename,true);

                if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {
                    acadDoc.SaveAs(savefilename);
                }
            }
            else
            {
                ThreeView(acadLayers, acadDoc, Composes, xDoc2,null, true);

                AcadPaperSpace acadPaperSpace = acadDoc.PaperSpace;
                try
                {
                    // The BOM holds eight '&'-separated fields, and entry i of TextPosition places
                    // field i. More than eight positions, or a bad pair, throws into the empty
                    // catch, which leaves the remaining text unwritten.
                    string BOM = dingbanColor + "&" + guitiColor + "&" + "组合" + "&"
                        + "导轨" + "&" + "门铰" + "&"
                        + cctr + "&" + "通花" + "&" + heiRemark;
                    string[] threeViewNames = BOM.Split('&');
                    string[] threeViewbuilt = TextPosition.Split(';');
                    double[] textcoordinate = new double[3];
                    textcoordinate[2] = 0;
                    for (int i = 0; i < threeViewbuilt.Length; i++)//导出BOM
                    {
                        string[] Splitthreeview = threeViewbuilt[i].Split(',');
                        textcoordinate[0] = Convert.ToDouble(Splitthreeview[0]);
                        textcoordinate[1] = Convert.ToDouble(Splitthreeview[1]);
                        AcadMText acadText = acadPaperSpace.AddMText(textcoordinate, 38, threeViewNames[i]);
                        acadText.Height = TextSize;
                        acadText.Update();
                    }
                    textcoordinate[0] = 56;
                    textcoordinate[1] = -8;
                    // The text at (56, -8) is the part of savepath's file name before the first
                    // '-', so "K12-01" gives "K12". A null savepath throws and the empty catch
                    // absorbs it.
                    string[] havejimingcheng = Path.GetFileNameWithoutExtension(savepath).Split('-');
                    AcadMText acadtext = acadPaperSpace.AddMText(textcoordinate, 38, havejimingcheng[0]);

                    acadtext.Height = TextSize;
                    acadtext.Update();
                }
                catch
                {

                }
                if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {
                    try
                    {

                        // The plot settings are wrapped in their own try, so failing settings do
                        // not stop the PDF or the save.
                        acadDoc.ActiveLayout.PaperUnits = AcPlotPaperUnits.acMillimeters;
                        acadDoc.ActiveLayout.PlotWithPlotStyles = true;//打印样式
                        // BACKGROUNDPLOT 0 makes plotting run in the foreground, so PlotToFile
                        // returns only when the PDF is written, before the save and close.
                        acadDoc.SetVariable("BACKGROUNDPLOT", 0);

                        //创建Plot对象以控制当前打印机的参数
                        acadDoc.Plot.NumberOfCopies = 1;//打印的份数
                        acadDoc.ActiveLayout.PlotRotation = AcPlotRotation.ac0degrees;
                        acadDoc.ActiveLayout.CenterPlot = true; //打印的偏移量居中
                        acadDoc.ActiveLayout.UseStandardScale = true; //是否使用标准比例（true 使用, false 不使用）
                        acadDoc.ActiveLayout.StandardScale = AcPlotScale.acScaleToFit;//打印比例（使用模型大小）
                        acadDoc.ActiveLayout.RefreshPlotDeviceInfo();
                        acadDoc.ActiveLayout.PlotType = AcPlotType.acExtents; //打印范围选择
                        acadDoc.Plot.QuietErrorMode = true; //打开或关闭显示内部消息
                    }
                    catch { }
                    try
                    {
                        String filePath22 = Path.GetDirectoryName(savepath);//存放目录
                        // The PDF goes beside savepath with the same base name, so "A-1.dwg" gives
                        // "A-1.pdf".
                        String filePath2 = filePath22 + "\\" + Path.GetFileNameWithoutExtension(savepath) + ".pdf";//存放目录
                        acadDoc.Plot.PlotToFile(filePath2, "DWG To PDF.pc3");//输出
                    }
                    catch
                    {
                    }
                    // Each output step has its own try, so a failed plot still lets the DWG be
                    // saved. Close(false) does not save again; a failed save reaches the caller.
                    try
                    {
                        acadDoc.SaveAs(savepath);//保存dwg
                    }
                    finally
                    {
                        acadDoc.Close(false);
                    }
                }
            }

            // Reached after either branch; the hidden Visual Studio instance, if one was started,
            // is shut down.
            QuitHiddenVisualStudio(dte, flag);
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose() and then lets
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
