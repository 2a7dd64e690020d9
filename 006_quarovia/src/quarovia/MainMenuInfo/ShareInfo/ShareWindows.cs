using BririVik;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo.ShareModel;
using quarovia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo.ShareInfo
{
    /// <summary>
    /// Sharing to the cloud share site: the packed scene or cabinet (msg: "FileType=..&amp;..&amp;FilePath=..") goes up with a
    /// title, a style and a type chosen from the company's share filters, under the share account userId.
    /// </summary>
    public class ShareWindowBase : Window
    {
        protected readonly string message;
        protected readonly int userId;
        protected readonly TextBox titleBox = new TextBox();
        protected readonly ComboBox styleBox = new ComboBox();
        protected readonly ComboBox typeBox = new ComboBox();
        /// <summary>要分享的文件（消息里没有 FilePath 时由用户选）</summary>
        protected readonly TextBox fileBox = new TextBox();

        public ShareWindowBase(string title, string msg, int id, FilterModel filter)
        {
            // A null message becomes "" so the GetLineVar calls below always get a string.
            message = msg ?? "";
            userId = id;
            StackPanel panel = DialogLayout.Start(this, title, 360);
            DialogLayout.Row(panel, "名称", titleBox);
            DialogLayout.Row(panel, "风格", styleBox);
            DialogLayout.Row(panel, "类型", typeBox);
            // When the message carries a FilePath, that path is used as is and no file row is
            // shown, so the user cannot change it.
            fileBox.Text = message.GetLineVar("FilePath");
            // The file row and its double-click picker exist only when the message names no file.
            if (fileBox.Text == "")
            {
                DialogLayout.Row(panel, "文件", fileBox);
                fileBox.PreviewMouseDoubleClick += (s, e) =>
                {
                    var dialog = new Microsoft.Win32.OpenFileDialog() { Filter = "方案|*.cxf;*.cfd;*.cx3d|全部|*.*" };
                    if (dialog.ShowDialog() == true)
                        fileBox.Text = dialog.FileName;
                };
            }
            // Without a filter both combo boxes stay empty, and style and type go up as "".
            if (filter != null)
            {
                styleBox.ItemsSource = filter.Styles;
                typeBox.ItemsSource = filter.Types;
            }
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "分享", Share);
            DialogLayout.Button(buttons, "取消", Close);
        }

        private void Share()
        {
            // The title is trimmed before this check and again for the form, so a title of only
            // spaces is refused.
            if (titleBox.Text.Trim() == "")
            {
                MessageBox.Show("请输入名称");
                return;
            }
            string file = fileBox.Text;
            // File.Exists is also false for "", so a message without FilePath where nothing was
            // picked stops here.
            if (!File.Exists(file))
            {
                MessageBox.Show("请选择要分享的文件（双击文件框）");
                return;
            }
            // The whole file is read into memory and sent as Base64 text, which is about a third
            // larger: a 3 MB file becomes about 4 MB in the form.
            var form = new Dictionary<string, string>
            {
                { "userid", userId.ToString() }, { "title", titleBox.Text.Trim() }, { "style", styleBox.Text }, { "type", typeBox.Text },
                { "filetype", message.GetLineVar("FileType") }, { "sf", AppSettingUser.SerialCode }, { "client", AppSettingUser.ClientName },
                { "file", Convert.ToBase64String(File.ReadAllBytes(file)) }
            };
            string answer;
            try
            {
                answer = WebHelper.HttpPost(BRIRIVIK.Helper.WebSetting.DecorationWeb + "api/share/upload", form);
            }
            catch (Exception ex)
            {
                MessageBox.Show("分享失败：" + ex.Message);
                return;
            }
            // Success is judged only by the answer containing "true". The window closes whether
            // the share succeeded or failed; it stays open only when the post throws.
            MessageBox.Show(answer.Contains("true") ? "分享成功" : "分享失败");
            Close();
        }
    }

    /// <summary>分享方案（FileType=3）</summary>
    public class SharingScenariosCynenor : ShareWindowBase
    {
        public SharingScenariosCynenor(string msg, int id) : base("分享方案", msg, id, ShareServices.Gethouse(AppSettingUser.ClientName))
        {
        }
    }

    /// <summary>分享柜子（FileType=1、2）</summary>
    public class SharingCabinetCynenor : ShareWindowBase
    {
        public SharingCabinetCynenor(string msg, int id) : base("分享柜子", msg, id, ShareServices.GetCabinet(AppSettingUser.ClientName))
        {
        }
    }
}

namespace quarovia.MainMenuInfo.ApartmentInfo
{
    /// <summary>
    /// 户型分享: a plan file the user picks goes to the share site as a house type, under this software's share account.
    /// </summary>
    public class Apartment_Shar : quarovia.MainMenuInfo.ShareInfo.ShareWindowBase
    {
        /// <summary>
        /// The share account id comes from ShareUser(). When the lookup fails or finds no user, 0
        /// is passed on and sent as the userid.
        /// </summary>
        public Apartment_Shar() : base("户型分享", "FileType=3", ShareUser(), ShareServices.Gethouse(AppSettingUser.ClientName))
        {
        }

        private static int ShareUser()
        {
            try
            {
                var user = ShareServices.GetShareUser("FileType=3&SerialCode=" + AppSettingUser.SerialCode + "&Client=" + AppSettingUser.ClientName);
                return user == null ? 0 : user.ID;
            }
            catch (Exception)
            {
                // Any error in the lookup gives 0, so the window still opens.
                return 0;
            }
        }
    }
}
