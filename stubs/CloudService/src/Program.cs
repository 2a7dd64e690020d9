// Stand-in for the product's cloud web services (news, share, model library, cloud render,
// model upload, the product library and decoration plans; sign-in and licence always refused):
// run "CloudService [port]" and point the host's settings at http://127.0.0.1:port/.
using System;

namespace CloudService
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18709;
            using (CloudServer server = new CloudServer(port))
            {
                server.Start();
                Console.WriteLine("CloudService listening on " + server.BaseUrl + " (Enter to stop)");
                Console.ReadLine();
            }
        }
    }
}
