/*
 * Start-up chooser form with two actions. The first opens the one-click order screen, going
 * through a dealer login when no launch arguments were given. The second packs the crm folder into
 * a zip file chosen by the user. Launch arguments arrive as a query-style string whose keys the
 * constructor copies into AppSetting. Closing this form, or finishing a zip export, ends the whole
 * application.
 */
using DevExpress.XtraEditors;
using BrateLin;
using BrateLin.Helper;
using BrateLin.MainForm;
using order.ZIP;
using System;
using System.IO;
using System.Windows.Forms;

namespace CreateOrder
{
    public partial class SelectToLogin : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Empty when the parameterless constructor was used; simpleButton1_Click checks this to
        /// decide whether a login is needed.
        /// </summary>
        public string Param = "";
        public SelectToLogin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The three keys are copied from args into the shared AppSetting before any button can run, so
        /// the order screens opened later can read them.
        /// </summary>
        public SelectToLogin(string args)
        {
            InitializeComponent();

            Param = args;

            AppSetting.MId = GetLineHelper.GetLineVar(Param, "primaryKey");
            AppSetting.userKey = GetLineHelper.GetLineVar(Param, "userKey");
            AppSetting.token = GetLineHelper.GetLineVar(Param, "token");
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {


            if (this.Param == "")
            {
                DealerLogin dealerLogin = new DealerLogin();
                // Opened here, not from the login dialog, so that no modal loop of the login
                // outlives the order form and takes the Application.Exit its closing posts.
                if (dealerLogin.ShowDialog() == DialogResult.OK)
                {
                    // The chooser is hidden rather than closed, because closing it would fire
                    // SelectToLogin_FormClosed and exit the application before the order form
                    // appears.
                    this.Hide();

                    // The argument string is rebuilt from AppSetting after login, with userKey
                    // taken from DealerUserID; e.g. MId A1, DealerUserID u2 and token t3 give
                    // primaryKey=A1&userKey=u2&token=t3.
                    OneKeyCreateOrders one = new OneKeyCreateOrders("primaryKey=" + AppSetting.MId + "&userKey=" + AppSetting.DealerUserID + "&token=" + AppSetting.token);
                    one.ShowDialog();
                }
            }
            else
            {
                this.Hide();

                OneKeyCreateOrders one = new OneKeyCreateOrders(this.Param);
                one.ShowDialog();
            }

        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            try
            {
                    CreateOrder.OrderReportPart.OrderReport report = new CreateOrder.OrderReportPart.OrderReport();
                    var dataList = report.ExecDataProcessing();
                    // The zip is built from the crm subfolder of AppSetting.CurrentDirectory, with
                    // ZipList.xml from that directory passed as the third argument.
                    string dirPath = BrateLin.Helper.AppSetting.CurrentDirectory + "\\crm";

                    SaveFileDialog sfd = new SaveFileDialog();
                    sfd.Filter = "压缩文件(*.zip)|*.zip";
                    DialogResult resultSel = sfd.ShowDialog();

                    if (resultSel == DialogResult.OK)
                    {
                        string zipWebPath = sfd.FileName;

                        string zipXMLListPath = BrateLin.Helper.AppSetting.CurrentDirectory + "\\ZipList.xml";

                        string result = ZipHelper.CYNENORCreateZip(dirPath, zipWebPath, zipXMLListPath);

                        // A result of "2" is reported as incomplete order files. Confirming with
                        // OK deletes the zip, and either choice returns without exiting so the
                        // user can try again.
                        if (result == "2")
                        {
                            DialogResult bb = MessageBox.Show("下单文件生成不全！", "下单提示", MessageBoxButtons.OKCancel);
                            if (bb == DialogResult.OK)
                            {
                                //提示下单文件生成不全且删除文件
                                if (File.Exists(zipWebPath))
                                {
                                    File.Delete(zipWebPath);
                                }

                            }
                            return;
                        }
                    }
                // Reached after a successful zip and also when the save dialog is cancelled, so
                // both end the application.
                Application.Exit();
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the form stays open.
                CreateOrder.Helper.LogHelper.WriteLog(typeof(SelectToLogin), ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void SelectToLogin_Load(object sender, EventArgs e)
        {

        }

        private void SelectToLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
