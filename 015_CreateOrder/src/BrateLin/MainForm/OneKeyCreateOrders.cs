/*
 * Lets a dealer pick or add a customer and place one order with a selected file. On load,
 * LoadCustomers first fills AppSetting with the dealer named by the startup argument if no dealer
 * is set yet. It then builds a name-to-id map and the combo list from that dealer's customers.
 * Choosing a known name fills in phone and address from the stored customer record. Submit adds an
 * unknown name as a new customer, then passes name, address, phone and file path to
 * CreateOrder.OneKeyCreateOrder; the form closes only when that call reports success.
 */
using BrateLin.Helper;
using EasyCreateOrder.DAL;
using EasyCreateOrder.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace BrateLin.MainForm
{
    /// <summary>
    /// 一键下单：客户名称、地址、电话和订单文件。An existing customer of the dealer is picked by
    /// name, a new name adds the customer; then the order is created and its file uploaded.
    /// Closing the form ends the program.
    /// </summary>
    public partial class OneKeyCreateOrders : DevExpress.XtraEditors.XtraForm
    {
        public string Param = "";
        /// <summary>
        /// Maps customer name to id. LoadCustomers and Submit always add a name here and to the
        /// combo list together, so both hold the same names.
        /// </summary>
        private readonly Dictionary<string, string> customers = new Dictionary<string, string>();

        public OneKeyCreateOrders(string param)
        {
            InitializeComponent();
            Param = param;
        }

        /// <summary>
        /// Finds the dealer of the user the argument names (when no dealer has logged in) and
        /// lists the dealer's customers.
        /// </summary>
        private void LoadCustomers()
        {
            if (string.IsNullOrEmpty(AppSetting.DealerId))
            {
                // If this lookup fails, DealerId stays empty and the customer query below runs
                // with that empty value.
                User user = DealerServices.SelectDealerNo(GetLineHelper.GetLineVar(Param, "userKey"));
                if (user != null && !string.IsNullOrEmpty(user.Id))
                {
                    AppSetting.DealerUserID = user.Id;
                    AppSetting.DealerId = user.DealerId;
                    // A manufacturer id that is already set is kept; the user's manufacturer id
                    // only fills an empty value.
                    if (string.IsNullOrEmpty(AppSetting.MId))
                    {
                        AppSetting.MId = user.MId;
                    }
                }
            }
            customers.Clear();
            cmbCustomer.Items.Clear();
            DataTable dt = CustomerServices.SelectAll(AppSetting.DealerId);
            if (dt == null)
            {
                return;
            }
            foreach (DataRow dr in dt.Rows)
            {
                string name = dr["名称"].ToString();
                // A duplicate name keeps the id from its first row, because the combo box and
                // every lookup go by name alone.
                if (!customers.ContainsKey(name))
                {
                    customers.Add(name, dr["ID"].ToString());
                    cmbCustomer.Items.Add(name);
                }
            }
        }

        /// <summary>
        /// Creates the order; returns the message to show ("添加成功" on success).
        /// </summary>
        public string Submit()
        {
            string name = cmbCustomer.Text.Trim();
            if (name == "")
            {
                return "请输入客户名称！";
            }
            string address = txtAddress.Text.Trim();
            string phone = txtPhone.Text.Trim();
            if (!customers.ContainsKey(name))
            {
                // The dealer id fills both of the first two arguments. An empty string in return
                // means the insert failed.
                string id = CustomerServices.Insert(AppSetting.DealerId, AppSetting.DealerId, "", name, phone, address, "", "");
                if (id == "")
                {
                    return "客户添加失败！";
                }
                customers.Add(name, id);
                cmbCustomer.Items.Add(name);
            }
            EasyCreateOrder.CreateOrder createOrder = new EasyCreateOrder.CreateOrder();
            return createOrder.OneKeyCreateOrder(name, address, phone, txtFile.Text.Trim());
        }

        private void OneKeyCreateOrders_Load(object sender, EventArgs e)
        {
            LoadCustomers();
        }

        private void cmbCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string id;
            // If the typed text matches no listed name, the phone and address fields are left as
            // they are.
            if (!customers.TryGetValue(cmbCustomer.Text, out id))
            {
                return;
            }
            DataTable dt = CustomerServices.SelectById(id);
            if (dt != null && dt.Rows.Count > 0)
            {
                txtPhone.Text = dt.Rows[0]["Phone"].ToString();
                txtAddress.Text = dt.Rows[0]["Address"].ToString();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "订单文件(*.zip)|*.zip|所有文件(*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = ofd.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string result = Submit();
            MessageBox.Show(result, "下单提示");
            // The result is compared with the exact success text that Submit passes through from
            // OneKeyCreateOrder. Any other message keeps the form open for another try.
            if (result == "添加成功")
            {
                this.Close();
            }
        }

        private void OneKeyCreateOrders_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Exits the whole application, so closing this form, including after a successful
            // order, also ends the program.
            Application.Exit();
        }
    }
}
