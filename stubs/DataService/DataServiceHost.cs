// Part of the Cynenor_Data stand-in: hosts the service on a 127.0.0.1 address over BasicHttpBinding.
using System;
using System.ServiceModel;

namespace DataService
{
    public class DataServiceHost : IDisposable
    {
        private readonly ServiceHost host;

        public DataServiceHost(string address, string connectionString, string uploadDirectory)
        {
            host = new ServiceHost(new Cynenor_DataService(connectionString, uploadDirectory), new Uri(address));
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxArrayLength = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            host.AddServiceEndpoint(typeof(ICynenor_Data), binding, "");
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }
    }
}
