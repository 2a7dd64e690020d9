using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;

namespace BrateLin.ReportDataServer
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ReportDataServerSoap", ConfigurationName = "ReportDataServer.ReportDataServerSoap")]
    public interface ReportDataServerSoap
    {
        [OperationContract]
        string ProcessingAllDocument(string userId, string serialCode, string fileName, string xmlText);

        [OperationContract]
        string UserLogin(string userName, string passWord);

        [OperationContract]
        string UserState(string userName);

        [OperationContract]
        string UserDate(string userName, string date);

        [OperationContract]
        string GetDisSoftwaveToDisId(string serialCode);

        [OperationContract]
        string GetDisStaffInfoName(string disName, string staffType);
    }

    public interface ReportDataServerSoapChannel : ReportDataServerSoap, IClientChannel
    {
    }

    /// <summary>
    /// Client of the ReportDataServer SOAP service over BasicHttpBinding. The address comes from
    /// the appSettings key "ReportDataServerAddress".
    /// </summary>
    public partial class ReportDataServerSoapClient : ClientBase<ReportDataServerSoap>, ReportDataServerSoap
    {
        public static string Address = ConfigurationManager.AppSettings["ReportDataServerAddress"] ?? "http://127.0.0.1:8734/ReportDataServer.asmx";

        public ReportDataServerSoapClient() : base(CreateBinding(), new EndpointAddress(Address))
        {
        }

        public ReportDataServerSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        internal static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }

        /// <summary>
        /// Calls are made outside the caller's SynchronizationContext: under Mono a WinForms
        /// context on the calling thread can leave a call waiting for its reply until the timeout.
        /// </summary>
        private T Call<T>(Func<T> call)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        public string ProcessingAllDocument(string userId, string serialCode, string fileName, string xmlText)
        {
            return Call(() => base.Channel.ProcessingAllDocument(userId, serialCode, fileName, xmlText));
        }

        public string UserLogin(string userName, string passWord)
        {
            return Call(() => base.Channel.UserLogin(userName, passWord));
        }

        public string UserState(string userName)
        {
            return Call(() => base.Channel.UserState(userName));
        }

        public string UserDate(string userName, string date)
        {
            return Call(() => base.Channel.UserDate(userName, date));
        }

        public string GetDisSoftwaveToDisId(string serialCode)
        {
            return Call(() => base.Channel.GetDisSoftwaveToDisId(serialCode));
        }

        public string GetDisStaffInfoName(string disName, string staffType)
        {
            return Call(() => base.Channel.GetDisStaffInfoName(disName, staffType));
        }
    }
}
