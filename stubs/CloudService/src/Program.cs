// Stand-in for the product's cloud web services (news, share, model library, cloud render,
// model upload, the product library and decoration plans; sign-in and licence always refused):
// run "CloudService [port] [data folder]" and point the host's settings at http://127.0.0.1:port/.
// The data folder holds cloud.json (the service's lists: users, render costs, news, library ...)
// and files/ (served under /files/); what the service received is written back to cloud.json
// when it stops.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace CloudService
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18709;
            string data = args.Length > 1 ? Path.GetFullPath(args[1]) : null;
            string json = data == null ? null : Path.Combine(data, "cloud.json");
            using (CloudServer server = new CloudServer(port))
            {
                if (data != null)
                {
                    if (File.Exists(json)) JsonConvert.PopulateObject(File.ReadAllText(json), server);
                    server.FilesDir = Path.Combine(data, "files");
                }
                server.Start();
                Console.WriteLine("CloudService listening on " + server.BaseUrl + (data == null ? "" : " with data " + data) + " (Enter to stop)");
                Console.ReadLine();
                server.Dispose();
                if (data != null)
                {
                    JObject state = JObject.FromObject(server);
                    state.Remove("BaseUrl");
                    state.Remove("FilesDir");
                    File.WriteAllText(json, state.ToString());
                }
            }
        }
    }
}
