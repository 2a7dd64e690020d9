// Stand-in for the ReportDataServer server.
// ReportServer.exe [address] [MariaDB connection string of the data service's database]
using System;
using System.Threading;

namespace ReportServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8734/ReportDataServer.asmx";
            string db = args.Length > 1 ? args[1] : "Server=127.0.0.1;Port=13306;User ID=root;Password=;CharSet=utf8mb4;AutoEnlist=false;Database=cynenor;";
            using (new ReportServerHost(address, db))
            {
                Console.WriteLine("ReportDataServer at " + address + "; Ctrl+C ends.");
                ManualResetEvent done = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.WaitOne();
            }
        }
    }
}
