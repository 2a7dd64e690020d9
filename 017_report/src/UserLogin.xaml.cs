using System;
using System.Windows;
using report.Component;
using report.DAL;
using report.Helper;

namespace report
{
    /// <summary>
    /// 经销商登录：user name and password are checked against the report server (password, account
    /// state, service period); then the quotation is written.
    /// </summary>
    public partial class UserLogin : Window
    {
        public UserLogin()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string passWord = txtPassWord.Password;
            if (userName == "" || passWord == "")
            {
                new CXMessageBox(BoxType.Warrning, "请输入用户名和密码！").ShowDialog();
                return;
            }
            if (DatabaseHelper.validationLogionDistributorUser(userName, passWord) == "0")
            {
                new CXMessageBox(BoxType.Error, "用户名或密码错误！").ShowDialog();
                return;
            }
            string state = DatabaseHelper.getLogionDistributorUserState(userName);
            if (state != "可用")
            {
                // 待审批 / 已过期, or "" when the server could not be asked.
                new CXMessageBox(BoxType.Error, state == "" ? "无法获取账号状态！" : "账号" + state + "！").ShowDialog();
                return;
            }
            if (!DatabaseHelper.validateLogionDistributorUserDate(userName, DateTime.Now.ToString("yyyyMMdd")))
            {
                new CXMessageBox(BoxType.Error, "账号不在服务期内！").ShowDialog();
                return;
            }

            // The quotation coefficient passed by the design program scales the report prices.
            double rate;
            if (double.TryParse(AppSetting.Price, out rate) && rate > 0)
            {
                ExcelTemplateDLL.CloudExcelTemplateApi.PriceRate = rate;
            }
            global::DataModel.DataModel.OrderInfoDataModel orderInfo = new global::DataModel.DataModel.OrderInfoDataModel();
            orderInfo.UserName = userName;
            orderInfo.OrderDate = DateTime.Now.ToString("yyyy-MM-dd");
            Hide();
            new OrderReport(userName, AppSetting.Sign, orderInfo, true).OutPutExcel();
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
