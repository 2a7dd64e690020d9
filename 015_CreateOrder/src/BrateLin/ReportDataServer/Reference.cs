/*
 * Defines the SOAP contract of a report data service and a client that calls it. The contract
 * covers document processing, user login, user state and date checks, and two lookups by serial
 * code or name. Every client method passes its arguments to the channel inside ServiceCall.Run, so
 * no SynchronizationContext is current during the call. The default constructor pairs a
 * BasicHttpBinding that has raised size limits with the configured address.
 */
using System;
using System.Configuration;
using System.ServiceModel;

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
        /// <summary>
        /// Without the appSettings key, the client uses port 8734 on the local host. Because this
        /// is a public static field, assigning it before using the default constructor changes
        /// where new clients connect.
        /// </summary>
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
            // Both limits are 64 * 1024 * 1024 = 67,108,864 bytes. Unlike the Cynenor_Data client,
            // MaxArrayLength keeps its default here; this contract passes only strings.
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }

        public string ProcessingAllDocument(string userId, string serialCode, string fileName, string xmlText)
        {
            return ServiceCall.Run(() => base.Channel.ProcessingAllDocument(userId, serialCode, fileName, xmlText));
        }

        /// <summary>
        /// The password is sent as given, and the reply comes back as a raw string that callers
        /// must interpret.
        /// </summary>
        public string UserLogin(string userName, string passWord)
        {
            return ServiceCall.Run(() => base.Channel.UserLogin(userName, passWord));
        }

        public string UserState(string userName)
        {
            return ServiceCall.Run(() => base.Channel.UserState(userName));
        }

        public string UserDate(string userName, string date)
        {
            return ServiceCall.Run(() => base.Channel.UserDate(userName, date));
        }

        public string GetDisSoftwaveToDisId(string serialCode)
        {
            return ServiceCall.Run(() => base.Channel.GetDisSoftwaveToDisId(serialCode));
        }

        public string GetDisStaffInfoName(string disName, string staffType)
        {
            return ServiceCall.Run(() => base.Channel.GetDisStaffInfoName(disName, staffType));
        }
    }
}
