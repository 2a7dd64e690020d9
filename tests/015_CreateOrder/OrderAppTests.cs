/*
 * Drives order.exe's WinForms windows and data classes against the shared StandIns fixture
 * (MariaDB, data service and report server). Tests type into controls found by name and call the
 * forms' Login and Submit directly. They then check the rows through s.Sql and the uploaded files
 * under s.Upload. One test runs the program's own entry point in a separate AppDomain on an STA
 * thread. There, a timer fills in and clicks each window as it appears. AppSetting is static, so
 * values set by one test stay in place for the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrateLin.MainForm;
using CreateOrder.OrderReportPart;
using EasyCreateOrder.DAL;
using Xunit;

namespace Tests.CreateOrder
{
    /// <summary>
    /// Joins the collection that StandInsCollection defines, so xUnit passes in the one StandIns
    /// instance shared with OrderPackageTests and does not run the two classes in parallel.
    /// </summary>
    [Collection("015 stand-ins")]
    public class OrderAppTests
    {
        private readonly StandIns s;

        public OrderAppTests(StandIns s)
        {
            this.s = s;
        }

        /// <summary>
        /// Find with searchAll true also looks inside nested containers; indexing [0] throws when
        /// no control has that name. Only Text is set, so no key events are raised.
        /// </summary>
        private static void Type(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        [Fact]
        public void StartWithArgumentOpensWindowAndSetsAppSetting()
        {
            // The argument uses query-string form; the asserts below show that primaryKey lands in
            // MId and userKey and token in settings of the same names.
            using (global::CreateOrder.SelectToLogin form = new global::CreateOrder.SelectToLogin("primaryKey=7&userKey=12&token=tk"))
            {
                form.Show();
                Assert.True(form.Visible);
                Assert.Equal("一键下单", form.Controls.Find("simpleButton1", true)[0].Text);
                Assert.Equal("7", StandIns.Get("MId"));
                Assert.Equal("12", StandIns.Get("userKey"));
                Assert.Equal("tk", StandIns.Get("token"));
            }
        }

        [Fact]
        public void DealerLoginThenOneKeyOrder()
        {
            // MId is preset, and DealerId is cleared so that the later assertion can only pass if
            // Login itself stored the dealer.
            StandIns.Set("MId", "1");
            StandIns.Set("DealerId", null);
            using (DealerLogin login = new DealerLogin())
            {
                Type(login, "txtDealerNo", "D01");
                Type(login, "txtLoginName", "zhang");
                Type(login, "txtPassword", "wrong");
                // A wrong password returns false and leaves the form usable, so the same window is
                // retried with the seeded password pw1.
                Assert.False(login.Login());
                Type(login, "txtPassword", "pw1");
                Assert.True(login.Login());
            }
            Assert.Equal("1", StandIns.Get("DealerUserID"));
            Assert.Equal("1", StandIns.Get("DealerId"));

            string file = Path.Combine(s.Dir, "order1.zip");
            File.WriteAllText(file, "package");
            using (OneKeyCreateOrders one = new OneKeyCreateOrders("primaryKey=1&userKey=1&token=tk"))
            {
                one.Show();
                // With no customer name, Submit returns the prompt text instead of adding
                // anything.
                Assert.Equal("请输入客户名称！", one.Submit());
                Type(one, "cmbCustomer", "李四");
                Type(one, "txtAddress", "北京路1号");
                Type(one, "txtPhone", "138");
                Type(one, "txtFile", file);
                Assert.Equal("添加成功", one.Submit());
            }
            // The new customer carries ManuFacturerId 1 and DealerID '1', both taken from the
            // login above.
            object customerId = s.Sql("SELECT ID FROM U_CrmCustomer WHERE Name = '李四' AND ManuFacturerId = 1 AND DealerID = '1'");
            // The code is the manufacturer login name followed by the new ID; for example, ID 3
            // gives "M0013".
            Assert.Equal("M001" + customerId, s.Sql("SELECT Code FROM U_CrmCustomer WHERE ID = " + customerId));
            object orderId = s.Sql("SELECT Id FROM O_Orders WHERE CustomName = '李四' AND CustomPhone = '138' AND DealerId IS NULL");
            Assert.NotNull(orderId);
            // The upload lands under Upload/<order id>/ with the file's original name and content.
            Assert.Equal("package", File.ReadAllText(Path.Combine(s.Upload, orderId.ToString(), "order1.zip")));
        }

        [Fact]
        public void OrderWhoseFileCannotBeUploadedIsNotReportedAsAdded()
        {
            string file = Path.Combine(s.Dir, "order3.zip");
            File.WriteAllText(file, "package");
            // FileShare.None holds the file open exclusively for the whole block, so the form
            // cannot read it while Submit runs.
            using (FileStream locked = new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            using (OneKeyCreateOrders one = new OneKeyCreateOrders("primaryKey=1&userKey=1&token=tk"))
            {
                one.Show();
                Type(one, "cmbCustomer", "钱七");
                Type(one, "txtFile", file);
                Assert.NotEqual("添加成功", one.Submit());
            }
        }

        // order.exe started with no argument: 一键下单, dealer login, order, 确定 on the message; the order form then
        // closes and Main returns. Run in an AppDomain of its own, which gives it WinForms' state of a program's one
        // UI thread.
        [Fact]
        public void OrderAfterDealerLoginEndsTheProgram()
        {
            string file = Path.Combine(s.Dir, "order2.zip");
            File.WriteAllText(file, "package");
            // Reusing the current setup information lets the new domain resolve the same test and
            // program assemblies.
            AppDomain domain = AppDomain.CreateDomain("order.exe", null, AppDomain.CurrentDomain.SetupInformation);
            // OrderRun derives from MarshalByRefObject, so run is a proxy and its method executes
            // inside the new domain.
            OrderRun run = (OrderRun)domain.CreateInstanceAndUnwrap(typeof(OrderRun).Assembly.FullName, typeof(OrderRun).FullName);
            // Static fields are per AppDomain, so the data address the fixture set here must be
            // passed over and set again on the other side.
            Thread ui = new Thread(() => run.RunWithDealerLogin(BrateLin.Cynenor_Data.Cynenor_DataClient.Address, file));
            ui.IsBackground = true;
            // WinForms windows need a single-threaded apartment thread.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Join returns false after 30 seconds if Main has not returned. The database check
            // comes first, so a missing order is reported before a hung message loop.
            bool ended = ui.Join(30000);
            Assert.NotNull(s.Sql("SELECT Id FROM O_Orders WHERE CustomName = '赵六'"));
            Assert.True(ended, "the message loop still runs after the order form closed");
            AppDomain.Unload(domain);
        }

        public class OrderRun : MarshalByRefObject
        {
            public void RunWithDealerLogin(string dataAddress, string file)
            {
                BrateLin.Cynenor_Data.Cynenor_DataClient.Address = dataAddress;
                // The timer fires every 200 ms while a window stays open; recording each handled
                // form stops it from being filled in and clicked again.
                HashSet<Form> done = new HashSet<Form>();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (o, e) =>
                {
                    // The last visible entry in OpenForms is the most recently opened window still
                    // showing.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                    if (f == null || !done.Add(f))
                        return;
                    // On SelectToLogin this default button is the 一键下单 button checked in the first
                    // test.
                    string button = "simpleButton1";
                    if (f is DealerLogin)
                    {
                        Type(f, "txtManuFacturer", "M001");
                        Type(f, "txtDealerNo", "D01");
                        Type(f, "txtLoginName", "zhang");
                        Type(f, "txtPassword", "pw1");
                        button = "btnLogin";
                    }
                    else if (f is OneKeyCreateOrders)
                    {
                        Type(f, "cmbCustomer", "赵六");
                        Type(f, "txtFile", file);
                        button = "btnOk";
                    }
                    else if (!(f is global::CreateOrder.SelectToLogin))
                    {
                        f.BeginInvoke((Action)f.Close);
                        return;
                    }
                    // PerformClick raises Click as a user click would; the cast throws if the
                    // named control is not a Button.
                    f.BeginInvoke((Action)(() => ((Button)f.Controls.Find(button, true)[0]).PerformClick()));
                };
                timer.Start();
                // Invokes Main with an empty argument array, as when order.exe starts with no
                // argument. The call blocks until Main returns, and the timer ticks on the message
                // loop that Main runs.
                typeof(global::CreateOrder.SelectToLogin).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
                timer.Dispose();
            }
        }

        [Fact]
        public void CustomerAndDealerQueries()
        {
            // Both orders share contract HT-9. Their order numbers carry the total number and the
            // sub number as the third and fourth dash-separated parts.
            s.Execute(@"INSERT INTO U_CrmCustomer (ID, DealerID, DealerShopId, Code, Name, Phone, Address, ManuFacturerId, Status)
                VALUES (50, '1', 'S9', 'M00150', '王五', '137', '南京路', 1, 1);
                INSERT INTO O_Orders (ContractNo, OrderNo, CustomId, CustomName, CreatedDateTime)
                VALUES ('HT-9', 'JX-2020-T01-05-1', 50, '王五', '2020-01-02'), ('HT-9', 'JX-2020-T01-06-1', 50, '王五', '2020-01-03');");
            Assert.Equal("50", CustomerServices.SelectByCode("M00150").ToString());
            Assert.Equal("王五", CustomerServices.SelectAll("S9").Rows[0]["名称"]);
            Assert.Equal("南京路", CustomerServices.SelectById("50").Rows[0]["Address"]);
            Assert.True(CustomerServices.SelectAllCount("1") >= 1);
            // One row is affected, and the customer's Status becomes 7.
            Assert.Equal(1, CustomerServices.UpdateCustomer("50"));
            Assert.Equal(7, Convert.ToInt32(s.Sql("SELECT Status FROM U_CrmCustomer WHERE ID = 50")));
            var total = CustomerServices.SelectByCustomId("50");
            // 'JX-2020-T01-05-1' yields total number T01, and the count for the contract is 2.
            Assert.Equal("T01", total.Rows[0]["总单号"]);
            Assert.Equal(2L, Convert.ToInt64(total.Rows[0]["合同已有数量"]));
            // The sub numbers 05 and 06 are sorted because the query's row order is not asserted.
            var subs = CustomerServices.SelectByContractNo("HT-9").Rows.Cast<System.Data.DataRow>().Select(r => r["子单号"].ToString()).OrderBy(x => x);
            Assert.Equal(new[] { "05", "06" }, subs);
            Assert.Equal("一号工厂", ManuFacturerServices.SelectNameById("1"));
            Assert.Equal("1", ManuFacturerServices.SelectIdByLoginName("M001").ToString());
            var user = DealerServices.SelectDealerNo("1");
            Assert.Equal("zhang", user.LoginName);
            Assert.Equal("1", user.MId);
        }

        [Fact]
        public void WebResponseHelperCalls()
        {
            Assert.Equal("1", WebResponseHelper.validationLogionDistributorUser("zhang", "pw1"));
            Assert.Equal("0", WebResponseHelper.validationLogionDistributorUser("zhang", "bad"));
            Assert.Equal("可用", WebResponseHelper.getLogionDistributorUserState("zhang"));
            // zhang's service ends 2030-12-31, so a date in 2030 passes and one in 2031 fails.
            Assert.True(WebResponseHelper.validateLogionDistributorUserDate("zhang", "20300101"));
            Assert.False(WebResponseHelper.validateLogionDistributorUserDate("zhang", "20310101"));
            // The serial code SN-1 maps to dealer 1, and 一号经销商 has one 设计师, 张三.
            Assert.Equal("1", WebResponseHelper.GetDisSoftwaveToDisId("SN-1"));
            Assert.Equal(new ArrayList { "张三" }, WebResponseHelper.GetDisStaffInfoName("一号经销商", "设计师"));
        }
    }
}
