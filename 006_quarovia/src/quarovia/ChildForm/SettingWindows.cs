using Cynenor_Common;
using Cynenor_Common.Helper;
using quarovia;
using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 全局设置: the program's function switches kept in config.xml (the same keys the main window's toggles write).
    /// </summary>
    public class Win_SetSD : Window
    {
        private static readonly string[,] Switches =
        {
            { "FuncID_FileCodeWarn", "文件编码提示" },
            { "AiCheck_AuToNext", "AI 审单自动下一步" },
            { "FuncID_WalkViewState", "漫游视角" },
            { "FuncID_SetSnapState", "捕捉" },
            { "FuncID_MemoState", "备注" },
            { "FuncID_WireState", "线框" },
            { "Cache_SmartDownFile", "缓存在线产品" },
        };

        public Win_SetSD()
        {
            StackPanel panel = DialogLayout.Start(this, "全局设置", 300);
            for (int i = 0; i < Switches.GetLength(0); i++)
            {
                string key = Switches[i, 0];
                string value = ConfigXML.ReadConfigXMLData(key);
                CheckBox box = new CheckBox() { Content = Switches[i, 1], Margin = new Thickness(0, 3, 0, 3), IsChecked = value == "1" || value == "true" };
                box.Click += (s, e) => ConfigXML.WriteConfigXMLData(key, key == "AiCheck_AuToNext" ? (box.IsChecked == true ? "true" : "false") : (box.IsChecked == true ? "1" : "0"));
                panel.Children.Add(box);
            }
            DialogLayout.Button(DialogLayout.Buttons(panel), "关闭", Close);
        }
    }

    /// <summary>
    /// 界面风格: dark or light (App._MainStyle.style_type, kept in config.xml Skin); it takes effect when the windows are
    /// built again, at the next start.
    /// </summary>
    public class Win_SetSkin : Window
    {
        public Win_SetSkin()
        {
            StackPanel panel = DialogLayout.Start(this, "界面风格", 260);
            ComboBox skins = new ComboBox() { ItemsSource = Enum.GetNames(typeof(StyleType)), SelectedItem = App._MainStyle.style_type.ToString() };
            DialogLayout.Row(panel, "风格", skins);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "确定", () =>
            {
                StyleType style;
                if (Enum.TryParse(skins.SelectedItem as string, out style))
                {
                    App._MainStyle.style_type = style;
                    ConfigXML.WriteConfigXMLData("Skin", ((int)style).ToString());
                    MessageBox.Show("重新启动软件后生效");
                }
                DialogResult = true;
            });
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }
    }

    /// <summary>
    /// 吊顶: the ring ceiling's thickness, width, lamp spacing (mm) and its options (light trough, top line, recessed
    /// lights); IsEnter when confirmed. The main window checks the limits.
    /// </summary>
    public class Win_Suspended3D : Window
    {
        public double Huan_HouDu = 100;
        public double Huan_KuanDu = 300;
        public double Huan_JianJu = 1000;
        public bool Huan_DengCao = false;
        public bool Huan_DingJiaoXian = false;
        public bool Huan_TongDeng = false;
        public bool IsEnter = false;

        public Win_Suspended3D()
        {
            StackPanel panel = DialogLayout.Start(this, "吊顶", 300);
            TextBox houdu = DialogLayout.Row(panel, "厚度", new TextBox() { Text = Huan_HouDu.ToString() });
            TextBox kuandu = DialogLayout.Row(panel, "宽度", new TextBox() { Text = Huan_KuanDu.ToString() });
            TextBox jianju = DialogLayout.Row(panel, "筒灯间距", new TextBox() { Text = Huan_JianJu.ToString() });
            CheckBox dengcao = new CheckBox() { Content = "灯槽" };
            CheckBox dingjiaoxian = new CheckBox() { Content = "顶角线" };
            CheckBox tongdeng = new CheckBox() { Content = "筒灯" };
            panel.Children.Add(dengcao);
            panel.Children.Add(dingjiaoxian);
            panel.Children.Add(tongdeng);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "确定", () =>
            {
                if (!double.TryParse(houdu.Text, out Huan_HouDu) || !double.TryParse(kuandu.Text, out Huan_KuanDu) || !double.TryParse(jianju.Text, out Huan_JianJu))
                {
                    MessageBox.Show("请输入数字");
                    return;
                }
                Huan_DengCao = dengcao.IsChecked == true;
                Huan_DingJiaoXian = dingjiaoxian.IsChecked == true;
                Huan_TongDeng = tongdeng.IsChecked == true;
                IsEnter = true;
                DialogResult = true;
            });
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }
    }

    /// <summary>
    /// 平面布局图: the plan is exported as a picture to a file the user chooses (the 2D view draws it; ExportImage).
    /// </summary>
    public class Win_HouseImage : Window
    {
        public Win_HouseImage(Window main)
        {
            StackPanel panel = DialogLayout.Start(this, "导出平面布局图", 420);
            TextBox file = DialogLayout.Row(panel, "保存到", new TextBox() { Text = System.IO.Path.Combine(BRIRIVIK.Helper.WebSetting.exePath, "平面布局图.png") });
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "浏览", () =>
            {
                var dialog = new Microsoft.Win32.SaveFileDialog() { Filter = "图片|*.png;*.jpg", FileName = System.IO.Path.GetFileName(file.Text) };
                if (dialog.ShowDialog() == true)
                    file.Text = dialog.FileName;
            });
            DialogLayout.Button(buttons, "导出", () =>
            {
                GarraVia.Panel_3D.SendCommand_Str(Cynenor_Common.EnumClass.CommandSetting.ExportImage, "comm=ExportImage&Type=2D&FilePath=" + file.Text);
                Close();
            });
        }
    }
}

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 店铺信息: the shop name written on orders (注册表 strSaleShop, which the order export reads).
    /// </summary>
    public class ShopInfo : Window
    {
        public ShopInfo()
        {
            StackPanel panel = DialogLayout.Start(this, "店铺信息", 360);
            TextBox shop = DialogLayout.Row(panel, "店铺名称", new TextBox() { Text = RegistryHelper.RegistryGetByName("strSaleShop") });
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "保存", () =>
            {
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistryHelper.RegistryKeyPath))
                {
                    key.SetValue("strSaleShop", shop.Text.Trim());
                }
                DialogResult = true;
            });
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }
    }
}

namespace quarovia.Popup
{
    /// <summary>
    /// 快捷键: the keys the main window handles (Scence_Set's Ctrl+S save and Ctrl+U cabinet update).
    /// </summary>
    public class ShortcutKey : Window
    {
        public ShortcutKey()
        {
            StackPanel panel = DialogLayout.Start(this, "快捷键", 320);
            string[,] keys =
            {
                { "Ctrl+S", "保存方案" }, { "Ctrl+U", "更新选中的柜子（三维工具条显示时）" }
            };
            for (int i = 0; i < keys.GetLength(0); i++)
                DialogLayout.Row(panel, keys[i, 0], new TextBlock() { Text = keys[i, 1] });
            DialogLayout.Button(DialogLayout.Buttons(panel), "关闭", Close);
        }
    }
}
