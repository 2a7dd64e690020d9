// Stand-in for the Cynenor_Data server: starts a private MariaDB and the data service.
// DataService.exe [address] [mariadb port] [data folder]
using System;
using System.IO;
using Mono.Unix;
using Mono.Unix.Native;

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
                // signals rather than Console.CancelKeyPress, which a run without a terminal never raises
                UnixSignal[] stop = { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) };
                Console.WriteLine("MariaDB: " + db.ConnectionString);
                Console.WriteLine("Cynenor_Data at " + address + "; Ctrl+C (SIGINT) or SIGTERM ends.");
                UnixSignal.WaitAny(stop);
            }
        }
    }
}
