// Stand-in for the Cynenor_Data server: starts a private MariaDB and the data service.
// DataService.exe [address] [mariadb port] [data folder]
using System;
using System.IO;
using System.Threading;

namespace DataService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/Cynenor_Data";
            int port = args.Length > 1 ? int.Parse(args[1]) : 13306;
            string dir = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "cynenor_data");
            using (MariaDbServer db = MariaDbServer.Start(dir, port))
            using (new DataServiceHost(address, db.ConnectionString, Path.Combine(dir, "upload")))
            {
                Console.WriteLine("MariaDB: " + db.ConnectionString);
                Console.WriteLine("Cynenor_Data at " + address + "; Ctrl+C ends.");
                ManualResetEvent done = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.WaitOne();
            }
        }
    }
}
