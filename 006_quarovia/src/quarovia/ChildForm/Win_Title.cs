/*
 * Shows a function's usage hint in a small borderless window kept at an offset from the main
 * window. SetPath must run first, because it sets the help folder that GetTitledate reads and
 * SetShowTitle writes. Until then, that folder resolves against the current directory.
 * GetTitledate fills a name-to-text table that Set_ShowData looks up, and the window hides
 * whenever nothing qualifies. The on/off switch is held both in isShowTitle and in title.set, so
 * it lasts across runs.
 */
using quarovia.ChildForm;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The usage hint shown when a function is used (标题): the hints are read from the program folder's help\title.xml
    /// (&lt;Title Name="保存方案" Text="..."/&gt;); Set_ShowData shows the hint of a function, if it has one and hints are
    /// switched on. The switch is kept in help\title.set.
    /// </summary>
    public class Win_Title : ChildWindowBase
    {
        private string path = "";
        /// <summary>
        /// Keyed by each Title element's Name attribute; an element without one is stored under an
        /// empty key.
        /// </summary>
        private readonly Dictionary<string, string> titles = new Dictionary<string, string>();
        private readonly TextBlock text = new TextBlock() { Margin = new Thickness(8), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
        private bool isShowTitle = true;

        public Win_Title()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = text;
            // A click anywhere on the hint dismisses it.
            MouseDown += (s, e) => ThisHidden();
        }

        /// <summary>程序目录</summary>
        public void SetPath(string exePath)
        {
            path = Path.Combine(exePath ?? "", "help");
        }

        /// <summary>读取提示和显示开关</summary>
        public void GetTitledate()
        {
            titles.Clear();
            string file = Path.Combine(path, "title.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.GetElementsByTagName("Title"))
                {
                    // Indexer assignment, so a duplicate Name keeps the last element's Text
                    // instead of throwing.
                    titles[e.GetAttribute("Name")] = e.GetAttribute("Text");
                }
            }
            string set = Path.Combine(path, "title.set");
            // Hints stay on unless title.set exists and holds exactly 0 after trimming; a file
            // holding 0 and a newline turns them off, one holding false does not.
            isShowTitle = !File.Exists(set) || File.ReadAllText(set).Trim() != "0";
        }

        /// <summary>显示功能 titleName 的提示：有提示并且开着时显示并返回 true</summary>
        public bool Set_ShowData(string titleName)
        {
            string hint;
            // A switched-off state, a null or unknown name, or an empty text all hide any hint
            // already showing.
            if (!isShowTitle || titleName == null || !titles.TryGetValue(titleName, out hint) || hint == "")
            {
                Hide();
                return false;
            }
            text.Text = hint;
            Show();
            return true;
        }

        public void ThisHidden()
        {
            Hide();
        }

        /// <summary>主窗口大小改变：提示放在主窗口顶部正中</summary>
        public void SetParent_WindthHeight(double width, double height)
        {
            // Centres horizontally only, using the width from the last layout: a main window 1000
            // wide and a hint 300 wide give an offset of 350.
            H_OffSet = (width - ActualWidth) / 2;
            Left = Parent_X + H_OffSet;
        }

        /// <summary>清除读取的提示（下次 GetTitledate 时重读）</summary>
        public void DeleteCache()
        {
            // Until GetTitledate runs again, every Set_ShowData call finds nothing and returns
            // false.
            titles.Clear();
        }

        public void SetShowTitle(bool isshow)
        {
            isShowTitle = isshow;
            // The help folder may not exist yet, so it is created before the switch file is
            // written.
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "title.set"), isshow ? "1" : "0");
            if (!isshow)
                Hide();
        }

        public bool GetIsShowTitle()
        {
            return isShowTitle;
        }
    }
}
