/*
 * Declares the report server's SOAP contract, the DistributorInfo data it returns, and a WCF
 * client that forwards each contract call to its channel. The default client builds a
 * BasicHttpBinding with raised size limits and targets AppSetting.ReportDataServerAddress, which
 * falls back to the built-in default when App.config has no entry; the second constructor lets a
 * caller supply both binding and address.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using report.Helper;

namespace report.ReportDataServer
{
    /// <summary>
    /// The ReportDataServer SOAP contract (BasicHttpBinding, namespace http://tempuri.org/).
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ReportDataServerSoap", ConfigurationName = "report.ReportDataServer.ReportDataServerSoap")]
    public interface ReportDataServerSoap
    {
        /// <summary>
        /// Each operation is a request/reply call whose SOAP action is built from the contract
        /// namespace, contract name and operation name, so these must match the server's.
        /// </summary>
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

        /// <summary>
        /// The only operation returning a structured type; its members are matched by data contract
        /// name in the tempuri namespace.
        /// </summary>
        [OperationContract]
        DistributorInfo GetDistributorInfo(string serialCode);

        [OperationContract]
        string GetDisStaffInfoName(string disName, string staffType);
    }

    /// <summary>
    /// 经销商信息
    /// </summary>
    [DataContract(Name = "DistributorInfo", Namespace = "http://tempuri.org/")]
    public class DistributorInfo
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string DealerNo { get; set; }
        [DataMember] public string Name { get; set; }
    }

    /// <summary>
    /// Client of the report server; the default constructor uses the address in AppSetting.ReportDataServerAddress
    /// (App.config key ReportDataServerAddress).
    /// </summary>
    public class ReportDataServerSoapClient : ClientBase<ReportDataServerSoap>, ReportDataServerSoap
    {
        /// <summary>
        /// Reads AppSetting.ReportDataServerAddress at construction, so a later change to that
        /// static property only affects clients created afterwards.
        /// </summary>
        public ReportDataServerSoapClient()
            : base(CreateBinding(), new EndpointAddress(AppSetting.ReportDataServerAddress))
        {
        }

        public ReportDataServerSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        private static Binding CreateBinding()
        {
            // BOM documents go both ways, so the default 64 KB message limit is raised.
            BasicHttpBinding binding = new BasicHttpBinding();
            // 64 * 1024 * 1024 = 67,108,864 bytes, applied both to a whole received message and to
            // any single string in it, such as a returned XML text.
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }

        /// <summary>
        /// Like each member below, this passes the call straight to the channel; a SOAP fault or
        /// transport failure reaches the caller as an exception.
        /// </summary>
        public string ProcessingAllDocument(string userId, string serialCode, string fileName, string xmlText)
        {
            return Channel.ProcessingAllDocument(userId, serialCode, fileName, xmlText);
        }

        public string UserLogin(string userName, string passWord)
        {
            return Channel.UserLogin(userName, passWord);
        }

        public string UserState(string userName)
        {
            return Channel.UserState(userName);
        }

        public string UserDate(string userName, string date)
        {
            return Channel.UserDate(userName, date);
        }

        public string GetDisSoftwaveToDisId(string serialCode)
        {
            return Channel.GetDisSoftwaveToDisId(serialCode);
        }

        public DistributorInfo GetDistributorInfo(string serialCode)
        {
            return Channel.GetDistributorInfo(serialCode);
        }

        public string GetDisStaffInfoName(string disName, string staffType)
        {
            return Channel.GetDisStaffInfoName(disName, staffType);
        }
    }
}
