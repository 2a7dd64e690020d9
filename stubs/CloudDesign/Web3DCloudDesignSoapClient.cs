// Stand-in for the generated SOAP client of the cloud-design service (Web3DCloudDesign.asmx): it carries the service
// address (app.config Web3DCloudDesignUrl, defaulting to the original address) and opens no connection of its own.
using System.Configuration;

namespace CloudDesign
{
    public class Web3DCloudDesignSoapClient
    {
        public string Url { get; private set; }
        public bool IsClosed { get; private set; }

        public Web3DCloudDesignSoapClient()
        {
            Url = ConfigurationManager.AppSettings["Web3DCloudDesignUrl"] ?? "http://203.0.113.10/webserver/Web3DCloudDesign.asmx";
        }

        public void Close()
        {
            IsClosed = true;
        }
    }
}
