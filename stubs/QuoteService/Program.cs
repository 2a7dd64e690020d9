// Stand-in for the cloud quote service: QuoteService.exe [port] (default 8735), on 127.0.0.1.
using System;
using System.Threading;

namespace QuoteService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8735;
            using (QuoteServiceHost host = new QuoteServiceHost(port))
            {
                Console.WriteLine("Quote service at " + host.Host + QuoteServiceHost.PathCalculateBomData + "; Ctrl+C ends.");
                ManualResetEvent done = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.WaitOne();
            }
        }
    }
}
