using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DataService;
using MySqlConnector;
using ReportServer;
using Xunit;

namespace Tests.CreateOrder
{
    /// <summary>
    /// A private MariaDB on 127.0.0.1 (from mariadb-server's binaries) with the stand-in schema and
    /// a few rows, the data service and the report server stand-ins; the proxies of order.exe point
    /// at them.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Eight hex digits of a new GUID keep each fixture's folder apart under the temp path.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "t015_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        private MariaDbServer db;
        private DataServiceHost data;
        private ReportServerHost report;

        public StandIns()
        {
            // If Open throws partway, Dispose stops whatever has started before the exception is
            // rethrown. Its null checks skip the rest. No instance reaches the caller, so nothing
            // else would clean up.
            try
            {
                Open();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Open()
        {
            db = MariaDbServer.Start(Path.Combine(Dir, "mariadb"), FreePort());
            string dataAddress = "http://127.0.0.1:" + FreePort() + "/Cynenor_Data";
            // Uploaded order files go under Upload, which is where the tests look for them.
            data = new DataServiceHost(dataAddress, db.ConnectionString, Upload);
            BrateLin.Cynenor_Data.Cynenor_DataClient.Address = dataAddress;
            string reportAddress = "http://127.0.0.1:" + FreePort() + "/ReportDataServer.asmx";
            report = new ReportServerHost(reportAddress, db.ConnectionString);
            BrateLin.ReportDataServer.ReportDataServerSoapClient.Address = reportAddress;
            Execute(@"INSERT INTO U_ManuFacturer (ID, LoginName, Name) VALUES (1, 'M001', '一号工厂');
                INSERT INTO D_Dealer (Id, DealerNo, Name, SerialCode, ManuFacturerId) VALUES (1, 'D01', '一号经销商', 'SN-1', 1);
                INSERT INTO U_DealerUser (Id, Dealerid, LoginName, Password, UserName, Phone, StaffType, State, ServiceEnd)
                  VALUES (1, 1, 'zhang', 'pw1', '张三', '139', '设计师', '可用', '2030-12-31');");
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port, and stopping the listener releases it
        /// for the service to take.
        /// </summary>
        private int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public string Upload { get { return Path.Combine(Dir, "upload"); } }

        /// <summary>
        /// Opens a new connection per call; one string may hold several statements, as the seeding
        /// above does.
        /// </summary>
        public void Execute(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(db.ConnectionString))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is no row or the value is
        /// SQL NULL, so tests can use Assert.Null and Assert.NotNull.
        /// </summary>
        public object Sql(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(db.ConnectionString))
            {
                conn.Open();
                object o = new MySqlCommand(sql, conn).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>Sets or reads a static member of order.exe's internal AppSetting.</summary>
        public static void Set(string name, string value)
        {
            // AppSetting is looked up by name in order.exe's assembly. If a member is neither a
            // public static property nor a field, GetField returns null and the call throws.
            Type t = typeof(global::CreateOrder.SelectToLogin).Assembly.GetType("BrateLin.Helper.AppSetting");
            PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
            if (p != null) p.SetValue(null, value);
            else t.GetField(name, BindingFlags.Public | BindingFlags.Static).SetValue(null, value);
        }

        public static string Get(string name)
        {
            // The same property-then-field lookup as Set; the value is cast to string.
            Type t = typeof(global::CreateOrder.SelectToLogin).Assembly.GetType("BrateLin.Helper.AppSetting");
            PropertyInfo p = t.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
            return (string)(p != null ? p.GetValue(null) : t.GetField(name, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }

        public void Dispose()
        {
            // Stops in reverse order of start, so the hosts are gone before the database they use.
            if (report != null) report.Dispose();
            if (data != null) data.Dispose();
            if (db != null) db.Dispose();
            // An IOException while deleting, such as from a file still held open, is ignored so
            // disposal finishes.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("015 stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
