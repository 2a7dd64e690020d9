using Cynenor_Common.EnumClass;
using Cynenor_Common.Helper;
using quarovia;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 智能配饰: the ornaments the 3D view proposes (strResult: records "Name=..&amp;..." separated by "!"); the chosen one is
    /// sent back to the 3D view (AUTOCREATE "Select=序号"). showroomTP: the proposal has no matching set.
    /// </summary>
    public class AutoCreate : Window
    {
        private readonly ListBox list = new ListBox() { Height = 260 };

        public AutoCreate(string strResult, bool showroomTP)
        {
            StackPanel panel = DialogLayout.Start(this, showroomTP ? "智能配饰（无搭配）" : "智能配饰", 360);
            string[] records = (strResult ?? "").Split(new[] { '!' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < records.Length; i++)
            {
                string name = records[i].GetLineVar("Name");
                list.Items.Add(new ListBoxItem() { Content = name == "" ? records[i] : name, Tag = i });
            }
            panel.Children.Add(list);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "应用", () =>
            {
                ListBoxItem item = list.SelectedItem as ListBoxItem;
                if (item == null)
                {
                    MessageBox.Show("请选择饰品");
                    return;
                }
                GarraVia.Panel_3D.SendCommand_Str(CommandSetting.AUTOCREATE, "Select=" + item.Tag);
                DialogResult = true;
            });
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }
    }
}

namespace MainMenuInfo.Management
{
    /// <summary>
    /// 材料清单: the parts of the scene's bill of materials (bom.xml: every element carrying a Name attribute) in a table.
    /// </summary>
    public class MaterialList : Window
    {
        public MaterialList(string bomPath)
        {
            Title = "材料清单";
            Width = 900;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DataTable table = new DataTable();
            XmlDocument doc = new XmlDocument();
            doc.Load(bomPath);
            foreach (XmlElement e in doc.SelectNodes("//*[@Name]"))
            {
                foreach (XmlAttribute a in e.Attributes)
                {
                    if (!table.Columns.Contains(a.Name))
                        table.Columns.Add(a.Name);
                }
                DataRow row = table.NewRow();
                foreach (XmlAttribute a in e.Attributes)
                    row[a.Name] = a.Value;
                table.Rows.Add(row);
            }
            Content = new DataGrid() { ItemsSource = table.DefaultView, IsReadOnly = true };
        }
    }
}

namespace GarviMex.Operation3D
{
    /// <summary>
    /// 板件编辑: the selected part's parameters (info "key=value&amp;...") in editable rows; 确定 hands the edited parameters
    /// and the node type to the main window (clickEvent).
    /// </summary>
    public class EditPanel : Window
    {
        public delegate void editPanelbutton(string info, string nodeType);
        public event editPanelbutton clickEvent;

        private readonly string nodeType;
        private readonly List<KeyValuePair<string, TextBox>> rows = new List<KeyValuePair<string, TextBox>>();

        public EditPanel(string nodeType, string info)
        {
            this.nodeType = nodeType;
            StackPanel panel = DialogLayout.Start(this, "板件编辑", 360);
            foreach (string pair in (info ?? "").Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int pos = pair.IndexOf('=');
                if (pos <= 0)
                    continue;
                TextBox box = DialogLayout.Row(panel, pair.Substring(0, pos), new TextBox() { Text = pair.Substring(pos + 1) });
                rows.Add(new KeyValuePair<string, TextBox>(pair.Substring(0, pos), box));
            }
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "确定", () =>
            {
                clickEvent?.Invoke(string.Join("&", rows.Select(r => r.Key + "=" + r.Value.Text)), this.nodeType);
                DialogResult = true;
            });
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }
    }
}

namespace quarovia
{
    /// <summary>
    /// 上传进度: shown while the exported cabinet is uploaded (db.wl closes it).
    /// </summary>
    public class WinProgressBar : Window
    {
        private readonly TextBlock text = new TextBlock() { Text = "正在上传..." };

        public WinProgressBar()
        {
            StackPanel panel = DialogLayout.Start(this, "上传", 280);
            panel.Children.Add(text);
            panel.Children.Add(new ProgressBar() { IsIndeterminate = true, Height = 12, Margin = new Thickness(0, 6, 0, 0) });
        }

        public void Done(string message)
        {
            text.Text = message;
            Close();
        }
    }

    /// <summary>
    /// One cabinet upload from the 3D toolbar: the exported files packed into savePath go to the product upload service
    /// with the export's settings (str, tempDir.set) under the cabinet's number (data: the 3D view's object information).
    /// wl runs on its own thread and reports through boxupload.
    /// </summary>
    public class db
    {
        public string data = "";
        public string str = "";
        public string savePath = "";
        public WinProgressBar boxupload;
        /// <summary>上传后的地址（失败时为空）</summary>
        public string UrlPath = "";

        public void wl()
        {
            string number = data.GetLineVar("PartsNumber");
            if (number == "")
                number = Path.GetFileNameWithoutExtension(savePath);
            UrlPath = Cynenor_Common.AppSettingUser.ClientName == "ZENRORO"
                ? BririVik.UploadModelZenroroServices.CUpload(savePath, str, number)
                : BririVik.UploadModelCynenorServices.CUpload(savePath, str, number);
            boxupload?.Dispatcher.Invoke(new Action(() =>
            {
                MessageBox.Show(UrlPath == "" ? "上传失败" : "上传成功");
                boxupload.Done(UrlPath == "" ? "上传失败" : "上传成功");
            }));
        }
    }
}
