using BRIRIVIK.Helper;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using Newtonsoft.Json;
using quarovia;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 管理验证: product management without the dongle asks for this installation's authorisation code; the entered code
    /// goes with the registered serial to the licence service (RegistryHelper.VerifyAuthorCode), and DialogResult is true
    /// only when the service accepts it. type is the kind of management asked for.
    /// </summary>
    public class LoginVerify : Window
    {
        public int VerifyType;
        private readonly PasswordBox codeBox = new PasswordBox();

        public LoginVerify(int type)
        {
            VerifyType = type;
            StackPanel panel = DialogLayout.Start(this, "管理验证", 320);
            DialogLayout.Row(panel, "授权码", codeBox);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "确定", Verify);
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }

        private void Verify()
        {
            if (RegistryHelper.VerifyAuthorCode(codeBox.Password))
            {
                DialogResult = true;
                return;
            }
            MessageBox.Show("授权码错误");
        }
    }
}

namespace MainMenuInfo.Management
{
    /// <summary>
    /// 在线登录: the account (textBDNumber, a phone number) and password go to the decoration site's login; on success the
    /// user's data becomes WebSetting.LoginResultData and DialogResult is true. type 1 is the 3D designer's login.
    /// </summary>
    public class UserLogin : Window
    {
        public TextBox textBDNumber = new TextBox();
        private readonly PasswordBox passwordBox = new PasswordBox();
        private readonly int loginType;

        public UserLogin(int type)
        {
            loginType = type;
            StackPanel panel = DialogLayout.Start(this, "登录", 320);
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            DialogLayout.Row(panel, "手机号", textBDNumber);
            DialogLayout.Row(panel, "密码", passwordBox);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "登录", Login);
            DialogLayout.Button(buttons, "取消", () => DialogResult = false);
        }

        private void Login()
        {
            string account = textBDNumber.Text.Trim();
            if (account == "" || passwordBox.Password == "")
            {
                MessageBox.Show("请输入手机号和密码");
                return;
            }
            ResultClass<LoginResultModel> result = null;
            try
            {
                string json = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/user/login", new Dictionary<string, string>
                {
                    { "account", account }, { "password", passwordBox.Password }, { "type", loginType.ToString() }, { "client", AppSettingUser.ClientName }
                });
                result = JsonConvert.DeserializeObject<ResultClass<LoginResultModel>>(json);
            }
            catch (Exception)
            {
            }
            if (result == null || !result.Success || result.Data == null)
            {
                MessageBox.Show(result == null || string.IsNullOrEmpty(result.Msg) ? "登录失败" : result.Msg);
                return;
            }
            WebSetting.LoginResultData = result.Data;
            DialogResult = true;
        }
    }

    /// <summary>
    /// 申请试用: the phone number (textPhone) and name are sent to the decoration site's trial request; its answer is shown.
    /// </summary>
    public class FreeTrial : Window
    {
        public TextBox textPhone = new TextBox();
        private readonly TextBox nameBox = new TextBox();

        public FreeTrial()
        {
            StackPanel panel = DialogLayout.Start(this, "申请试用", 320);
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            DialogLayout.Row(panel, "手机号", textPhone);
            DialogLayout.Row(panel, "姓名", nameBox);
            StackPanel buttons = DialogLayout.Buttons(panel);
            DialogLayout.Button(buttons, "申请", Apply);
            DialogLayout.Button(buttons, "关闭", () => DialogResult = false);
        }

        private void Apply()
        {
            if (textPhone.Text.Trim() == "")
            {
                MessageBox.Show("请输入手机号");
                return;
            }
            ResultClass<object> result = null;
            try
            {
                string json = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/user/freetrial", new Dictionary<string, string>
                {
                    { "phone", textPhone.Text.Trim() }, { "name", nameBox.Text.Trim() }, { "client", AppSettingUser.ClientName }
                });
                result = JsonConvert.DeserializeObject<ResultClass<object>>(json);
            }
            catch (Exception)
            {
            }
            MessageBox.Show(result != null && result.Success ? "申请已提交" : (result == null || string.IsNullOrEmpty(result.Msg) ? "申请失败" : result.Msg));
            if (result != null && result.Success)
                DialogResult = true;
        }
    }
}
