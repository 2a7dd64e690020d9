// Client proxy of the WebCloudOperation web service (one cloud render job), written as the
// service-reference generator writes it; the endpoint comes from the host's app.config
// (contract "WebCloudOperation.WebCloudOperationSoap").
namespace BririVik.WebCloudOperation
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CRJob
    {
        /// <summary>
        /// Order fixes JobId, JobName and State as the element sequence in the SOAP body, and all
        /// three stay strings, so State is not parsed into any enum here.
        /// </summary>
        [XmlElement(Order = 0)]
        public string JobId { get; set; }
        [XmlElement(Order = 1)]
        public string JobName { get; set; }
        [XmlElement(Order = 2)]
        public string State { get; set; }
    }

    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "WebCloudOperation.WebCloudOperationSoap")]
    public interface WebCloudOperationSoap
    {
        /// <summary>
        /// Returns one job for the given id, and because SupportFaults is on, a SOAP fault surfaces
        /// as FaultException.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetClientJob", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        CRJob GetClientJob(string jobId);
    }

    /// <summary>
    /// Lets a ChannelFactory hand out channels typed both as this contract and as IClientChannel.
    /// </summary>
    public interface WebCloudOperationSoapChannel : WebCloudOperationSoap, IClientChannel
    {
    }

    public partial class WebCloudOperationSoapClient : ClientBase<WebCloudOperationSoap>, WebCloudOperationSoap
    {
        /// <summary>
        /// Needs exactly one configured endpoint for this contract, or construction throws.
        /// </summary>
        public WebCloudOperationSoapClient()
        {
        }

        public WebCloudOperationSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public WebCloudOperationSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public CRJob GetClientJob(string jobId)
        {
            // The channel opens on first use, and the call blocks until the reply arrives.
            return base.Channel.GetClientJob(jobId);
        }
    }
}
