// Part of the ReportDataServer stand-in: hosts it on a 127.0.0.1 address over BasicHttpBinding.
using System;
using System.ServiceModel;

namespace ReportServer
{
    public class ReportServerHost : IDisposable
    {
        private readonly ServiceHost host;

        public ReportServerHost(string address, string connectionString)
        {
            host = new ServiceHost(new ReportDataService(connectionString), new Uri(address));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            host.AddServiceEndpoint(typeof(ReportDataServerSoap), binding, "");
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
