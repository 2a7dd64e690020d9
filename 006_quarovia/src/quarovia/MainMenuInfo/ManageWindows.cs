using BRIRIVIK.Helper;
using Cynenor_Common;
using LorriVo;
using Microsoft.Win32;
using quarovia;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 产品管理 / 个人信息: the decoration site's management pages in WPF's own WebBrowser (mode 0: products, 1 and 2: the
    /// manager's own information, 2 for the ZENRORO site).
    /// </summary>
    public class manger : Window
    {
        public manger(int mode)
        {
            Title = mode == 0 ? "产品管理" : "个人信息";
            Width = 1000;
            Height = 700;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            WebBrowser browser = new WebBrowser();
            Content = browser;
            string page = mode == 0 ? "manage/products" : "manage/user";
            Uri uri;
            if (Uri.TryCreate(WebSetting.DecorationWeb + page + "?mode=" + mode + "&sf=" + AppSettingUser.SerialCode + "&client=" + AppSettingUser.ClientName, UriKind.Absolute, out uri))
                browser.Source = uri;
        }
    }

    /// <summary>
    /// 套餐 / 标准模块管理: the types and modules of the local standard library (TaoCan: Promotion\db\standard.mdb,
    /// BiaoZhunMoKuai: standard\db\standard.mdb), listed by type.
    /// </summary>
    public class Manger_Modular : Window
    {
        private readonly string dbPath;
        private readonly ListBox typeList = new ListBox() { Width = 200 };
        private readonly ListBox moduleList = new ListBox();

        public Manger_Modular(MangerType type)
        {
            dbPath = type == MangerType.TaoCan ? "Promotion\\db\\standard.mdb" : "standard\\db\\standard.mdb";
            Title = type == MangerType.TaoCan ? "套餐管理" : "标准模块管理";
            Width = 700;
            Height = 500;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            DockPanel dock = new DockPanel() { Margin = new Thickness(8) };
            DockPanel.SetDock(typeList, Dock.Left);
            dock.Children.Add(typeList);
            dock.Children.Add(moduleList);
            Content = dock;
            typeList.DisplayMemberPath = "Name";
            moduleList.DisplayMemberPath = "Name";
            typeList.SelectionChanged += (s, e) =>
            {
                TableType t = typeList.SelectedItem as TableType;
                moduleList.ItemsSource = t == null ? null : BRIRIVIK.ZenroroStandardServices.SelectTableCompose(t.ID, dbPath, -1);
            };
            Loaded += (s, e) =>
            {
                try
                {
                    typeList.ItemsSource = BRIRIVIK.ZenroroStandardServices.SelectTableType(dbPath, -1);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("标准库读取失败：" + ex.Message);
                }
            };
        }
    }

    /// <summary>
    /// 批量上传: every .cxp model of a chosen folder is uploaded as a product (the upload service of the client), and the
    /// outcome of each is listed.
    /// </summary>
    public class BatchUpload : Window
    {
        private readonly TextBox folderBox = new TextBox();
        private readonly ListBox results = new ListBox() { Height = 260 };

        public BatchUpload()
        {
            StackPanel panel = DialogLayout.Start(this, "批量上传", 480);
            DockPanel row = DialogLayout.Row(panel, "文件夹", new DockPanel());
            Button browse = new Button() { Content = "...", Width = 30 };
            DockPanel.SetDock(browse, Dock.Right);
            browse.Click += (s, e) =>
            {
                var dialog = new System.Windows.Forms.FolderBrowserDialog();
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    folderBox.Text = dialog.SelectedPath;
            };
            row.Children.Add(browse);
            row.Children.Add(folderBox);
            panel.Children.Add(results);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "上传", Upload);
            DialogLayout.Button(buttons, "关闭", Close);
        }

        private void Upload()
        {
            if (!Directory.Exists(folderBox.Text))
            {
                MessageBox.Show("请选择文件夹");
                return;
            }
            results.Items.Clear();
            foreach (string file in Directory.GetFiles(folderBox.Text, "*.cxp"))
            {
                string number = Path.GetFileNameWithoutExtension(file);
                string url = AppSettingUser.ClientName == "ZENRORO"
                    ? BririVik.UploadModelZenroroServices.CUpload(file, "", number)
                    : BririVik.UploadModelCynenorServices.CUpload(file, "", number);
                results.Items.Add(number + "：" + (string.IsNullOrEmpty(url) ? "上传失败" : "已上传"));
            }
        }
    }
}

namespace MainMenuInfo.Management
{
    /// <summary>
    /// 后台管理: the management dialogs in one place (logo, module update news, fittings, cabinet boards, types).
    /// </summary>
    public class Management : Window
    {
        public Management()
        {
            StackPanel panel = quarovia.DialogLayout.Start(this, "后台管理", 260);
            // 更换 Logo and 衣柜配件 ask for the same checks as the main window's own buttons (LoginVerify, CheckLock).
            Add(panel, "更换 Logo", () =>
            {
                if (new quarovia.MainMenuInfo.LoginVerify(0) { Owner = this }.ShowDialog() == true)
                    new ChangeLogo() { Owner = this }.ShowDialog();
            });
            Add(panel, "模块更新", () => new UpdateInfoPart() { Owner = this }.ShowDialog());
            Add(panel, "衣柜配件", () =>
            {
                if (Application.Current.MainWindow is quarovia.MainWindow main && main.CheckLock())
                    new quarovia.MainMenuInfo.ZestPartInfo.FittingsManag(quarovia.MainMenuInfo.ZestPartInfo.FittingType.YiGuiPeiJian) { Owner = this }.ShowDialog();
            });
            Add(panel, "柜体板材", () => new quarovia.MainMenuInfo.ZestPartInfo.Manage_GuiBoard() { Owner = this }.ShowDialog());
            Add(panel, "分类管理", () => new quarovia.MainMenuInfo.ZestPartInfo.manger_Tree() { Owner = this }.ShowDialog());
        }

        private static void Add(StackPanel panel, string text, Action open)
        {
            Button button = new Button() { Content = text, Margin = new Thickness(0, 3, 0, 3) };
            button.Click += (s, e) => open();
            panel.Children.Add(button);
        }
    }
}
