using BrateLin.Helper;
using EasyCreateOrder.DAL;
using EasyCreateOrder.Models;
using System;
using System.Windows.Forms;

namespace BrateLin.MainForm
{
    /// <summary>
    /// 经销商登录：经销商编号、登录名和密码。Without a startup argument the manufacturer is not
    /// known yet, so its code (明码) is asked for as well. A successful login closes the dialog
    /// with OK.
    /// </summary>
    public partial class DealerLogin : DevExpress.XtraEditors.XtraForm
    {
        private readonly bool askManuFacturer;

        public DealerLogin()
        {
            InitializeComponent();
            askManuFacturer = string.IsNullOrEmpty(AppSetting.MId);
            lblManuFacturer.Visible = askManuFacturer;
            txtManuFacturer.Visible = askManuFacturer;
        }

        /// <summary>
        /// Checks the dealer login; on success the manufacturer, dealer and user ids are set in
        /// AppSetting.
        /// </summary>
        public bool Login()
        {
            if (askManuFacturer)
            {
                object mid = ManuFacturerServices.SelectIdByLoginName(txtManuFacturer.Text.Trim());
                if (mid == null)
                {
                    return false;
                }
                AppSetting.MId = mid.ToString();
            }
            User user = DealerServices.SelectDealerNo(txtDealerNo.Text.Trim(), txtLoginName.Text.Trim(), txtPassword.Text);
            if (user == null || string.IsNullOrEmpty(user.Id))
            {
                return false;
            }
            AppSetting.MId = user.MId;
            AppSetting.DealerId = user.DealerId;
            AppSetting.DealerUserID = user.Id;
            return true;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!Login())
            {
                MessageBox.Show("经销商编号、登录名或密码错误！", "登录提示");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
