using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using report.DAL;
using report.Helper;
using Xunit;

namespace Tests.Report
{
    // OrderReport works in the current directory and AppSetting is static, so these tests run alone.
    [CollectionDefinition("report", DisableParallelization = true)]
    public class ReportCollection { }

    [Collection("report")]
    public class ReportStartTests
    {
        /// <summary>
        /// Binds port 0 so the OS picks a free port, then releases it; the other classes here use
        /// it for their hosts.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void SecondInstanceIsRefused()
        {
            // A fresh name keeps earlier runs and other tests from affecting the result; the first
            // call claims the name, so a second call in the same process is refused.
            string name = "report-test-" + Guid.NewGuid();
            Assert.True(OneInstance.IsFirst(name));
            Assert.False(OneInstance.IsFirst(name));
        }

        [Fact]
        public void ServerCheckGivesOneWhenReachableAndZeroWhenNot()
        {
            string saved = AppSetting.ReportDataServerAddress;
            // The listener is never read from, but the OS still completes TCP connections to it,
            // which is enough for the check to return 1.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                AppSetting.ReportDataServerAddress = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/ReportDataServer.asmx";
                Assert.Equal(1, NetCheckHelper.CheckServeStatus());
                // FreePort's port is closed again by the time of the check, so nothing listens
                // there and the result is 0.
                AppSetting.ReportDataServerAddress = "http://127.0.0.1:" + FreePort() + "/ReportDataServer.asmx";
                Assert.Equal(0, NetCheckHelper.CheckServeStatus());
            }
            finally
            {
                server.Stop();
                AppSetting.ReportDataServerAddress = saved;
            }
        }

        [Fact]
        public void OrderSpecSizeSortsAndTranslateDateReadsYyyymmdd()
        {
            // The three sizes come back in descending order as width, height and depth: 600, 2000
            // and 350 give 2000, 600 and 350.
            var spec = DatabaseHelper.orderSpecSize("600", "2000", "350");
            Assert.Equal(new[] { 2000f, 600f, 350f }, new[] { spec.Width, spec.Height, spec.Depth });
            Assert.Equal(new DateTime(2024, 3, 9), DatabaseHelper.TranslateDate("20240309"));
            // Text that is not in yyyyMMdd form yields the default DateTime and does not throw.
            Assert.Equal(new DateTime(), DatabaseHelper.TranslateDate("2024-3"));
        }
    }

    /// <summary>A private MariaDB with the stand-in schema and the report server stand-in over it.</summary>
    public class ReportServerFixture : IDisposable
    {
        private readonly DataService.MariaDbServer db;
        private readonly ReportServer.ReportServerHost host;
        /// <summary>
        /// A GUID keeps each fixture's database folder apart.
        /// </summary>
        private readonly string dataDirectory = Path.Combine(Path.GetTempPath(), "report-test-db-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;

        public ReportServerFixture()
        {
            db = DataService.MariaDbServer.Start(dataDirectory, ReportStartTests.FreePort());
            using (var conn = new MySqlConnector.MySqlConnection(db.ConnectionString))
            {
                conn.Open();
                // IDs are left to the table; only the columns the login checks read are filled.
                var cmd = new MySqlConnector.MySqlCommand(
                    "INSERT INTO U_DealerUser (LoginName, Password, UserName, State, ServiceEnd) VALUES " +
                    "('zhang', 'pw1', '张', '可用', @future), ('li', 'pw2', '李', '已过期', @past)", conn);
                // Dates relative to today keep zhang in service and li expired whatever day the
                // tests run.
                cmd.Parameters.AddWithValue("@future", DateTime.Today.AddDays(30));
                cmd.Parameters.AddWithValue("@past", DateTime.Today.AddDays(-1));
                cmd.ExecuteNonQuery();
            }
            Url = "http://127.0.0.1:" + ReportStartTests.FreePort() + "/ReportDataServer.asmx";
            // Tests reach the server only through Url, copying it into
            // AppSetting.ReportDataServerAddress.
            host = new ReportServer.ReportServerHost(Url, db.ConnectionString);
        }

        public void Dispose()
        {
            // The host is stopped before the database it queries, and the data folder is then
            // removed.
            host.Dispose();
            db.Dispose();
            Directory.Delete(dataDirectory, true);
        }
    }

    [Collection("report")]
    public class ReportLoginTests : IClassFixture<ReportServerFixture>
    {
        private readonly ReportServerFixture server;

        /// <summary>
        /// IClassFixture gives both tests in this class the one server and database.
        /// </summary>
        public ReportLoginTests(ReportServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void LoginChecksAnswerFromTheServer()
        {
            string saved = AppSetting.ReportDataServerAddress;
            AppSetting.ReportDataServerAddress = server.Url;
            try
            {
                // The date is passed as yyyyMMdd text, the same form TranslateDate reads.
                string today = DateTime.Now.ToString("yyyyMMdd");
                Assert.Equal("1", DatabaseHelper.validationLogionDistributorUser("zhang", "pw1"));
                Assert.Equal("0", DatabaseHelper.validationLogionDistributorUser("zhang", "wrong"));
                Assert.Equal("可用", DatabaseHelper.getLogionDistributorUserState("zhang"));
                Assert.True(DatabaseHelper.validateLogionDistributorUserDate("zhang", today));
                // li's ServiceEnd is yesterday, so the state is 已过期 and today's date check fails.
                Assert.Equal("已过期", DatabaseHelper.getLogionDistributorUserState("li"));
                Assert.False(DatabaseHelper.validateLogionDistributorUserDate("li", today));
            }
            finally
            {
                AppSetting.ReportDataServerAddress = saved;
            }
        }

        [Fact]
        public void UnreachableServerRefusesTheLogin()
        {
            string saved = AppSetting.ReportDataServerAddress;
            // No one listens on this port, so every call hits a connection failure.
            AppSetting.ReportDataServerAddress = "http://127.0.0.1:" + ReportStartTests.FreePort() + "/ReportDataServer.asmx";
            try
            {
                // Connection failures come back as a refusal: "0", an empty state and false, and
                // no exception is thrown.
                Assert.Equal("0", DatabaseHelper.validationLogionDistributorUser("zhang", "pw1"));
                Assert.Equal("", DatabaseHelper.getLogionDistributorUserState("zhang"));
                Assert.False(DatabaseHelper.validateLogionDistributorUserDate("zhang", DateTime.Now.ToString("yyyyMMdd")));
            }
            finally
            {
                AppSetting.ReportDataServerAddress = saved;
            }
        }
    }

    [Collection("report")]
    public class ReportQuotationTests
    {
        /// <summary>
        /// {0} is filled with Material attributes: ColorName='白橡' gives a coloured panel and an
        /// empty string none. Single quotes inside the XML keep string.Format's only placeholder as
        /// {0}.
        /// </summary>
        private const string Bom =
            "<SceneBOM><ComposeGroup Name='地柜' ID='c1' IsReport='0'>" +
            "<SingleGroup Name='地柜单元' NodeID='s1' IsReport='0'>" +
            "<Object Name='侧板' id='o1' IsReport='1' DataClass='1、柜身板' Count='2'>" +
            "<Material {0} BaseName='颗粒板'/><Var Name='L' Value='720'/><Var Name='W' Value='560'/><Var Name='T' Value='18'/><DrillData/>" +
            "</Object></SingleGroup></ComposeGroup></SceneBOM>";

        private static string ReportFile
        {
            // A fixed path under the startup folder, so each run deletes the file first and
            // File.Exists then reflects only that run.
            get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "excel", "定制家居报价.xls"); }
        }

        /// <summary>
        /// Lays out an install folder (tempxml/allgroup.xml, Config/ObjectTypeConfig.xml) with report/ (its
        /// Config/ProductMaterialConfig.xml) as the current directory, as the design program starts report.exe,
        /// runs OutPutExcel against the quote stand-in and restores the directory.
        /// </summary>
        private static void RunOutPutExcel(string bom, string config = "")
        {
            // The current directory becomes the report subfolder, and the install folders sit one
            // level above it.
            string install = Path.Combine(Path.GetTempPath(), "report-test-" + Guid.NewGuid().ToString("N"));
            string cwd = Path.Combine(install, "report");
            Directory.CreateDirectory(Path.Combine(install, "tempxml"));
            Directory.CreateDirectory(Path.Combine(install, "Config"));
            Directory.CreateDirectory(Path.Combine(cwd, "Config"));
            File.WriteAllText(Path.Combine(install, "tempxml", "allgroup.xml"), bom);
            File.WriteAllText(Path.Combine(install, "Config", "ObjectTypeConfig.xml"),
                "<Config><ObjTypes><Var Name='侧板' Type='板件' IsCabinet='1'/></ObjTypes></Config>");
            File.WriteAllText(Path.Combine(cwd, "Config", "ProductMaterialConfig.xml"),
                "<Product><SingleGroup Name='地柜单元' CrmType='柜体'><Object Name='侧板' UnitName='块'/></SingleGroup>" + config + "</Product>");
            if (File.Exists(ReportFile))
                File.Delete(ReportFile);

            string savedDir = Environment.CurrentDirectory;
            string savedHost = AppSetting.QuoteServiceHost;
            using (var quote = new QuoteService.QuoteServiceHost(ReportStartTests.FreePort()))
            {
                try
                {
                    Directory.SetCurrentDirectory(cwd);
                    AppSetting.QuoteServiceHost = quote.Host;
                    // The token is set for the export and not restored afterwards.
                    AppSetting.Token = "test-token";
                    new OrderReport("zhang", "SN1", new global::DataModel.DataModel.OrderInfoDataModel { CustomerName = "王" }, true).OutPutExcel();
                }
                finally
                {
                    // Restoring and deleting in finally puts the directory and host back and
                    // removes the install folder even when OutPutExcel throws.
                    Directory.SetCurrentDirectory(savedDir);
                    AppSetting.QuoteServiceHost = savedHost;
                    Directory.Delete(install, true);
                }
            }
        }

        [Fact]
        public void QuotationIsWrittenFromTheEnrichedBom()
        {
            RunOutPutExcel(string.Format(Bom, "ColorName='白橡'"));

            Assert.True(File.Exists(ReportFile));
            using (FileStream fs = File.OpenRead(ReportFile))
            {
                IWorkbook book = new HSSFWorkbook(fs);
                ISheet sheet = book.GetSheet("零售报价明细");
                IRow line = null;
                // Stops at the first row whose column 1 reads 侧板.
                for (int i = 0; i <= sheet.LastRowNum && line == null; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row != null && row.GetCell(1) != null && row.GetCell(1).ToString() == "侧板")
                        line = row;
                }
                Assert.NotNull(line);
                // Columns 2 and 3 hold the base material and colour taken from the BOM's Material
                // element.
                Assert.Equal("颗粒板", line.GetCell(2).ToString());
                Assert.Equal("白橡", line.GetCell(3).ToString());
                // UnitName comes from ProductMaterialConfig.xml, which is read only when ObjectTypeConfig.xml is there.
                Assert.Equal("块", line.GetCell(7).ToString());
            }
        }

        [Fact]
        public void ConfigGroupWithoutNameIsSkipped()
        {
            // A config group with no Name attribute is added; the export must still write the
            // file.
            RunOutPutExcel(string.Format(Bom, "ColorName='白橡'"), "<SingleGroup CrmType='柜体'/>");

            Assert.True(File.Exists(ReportFile));
        }

        [Fact]
        public void BomWithAFindingWritesNoQuotation()
        {
            // With no ColorName on the material, the export writes no quotation file.
            RunOutPutExcel(string.Format(Bom, ""));

            Assert.False(File.Exists(ReportFile));
        }
    }
}
