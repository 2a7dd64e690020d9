// Client proxy of the PartsProduct web service (Cynenor model library upload), written as the
// service-reference generator writes it; the endpoint comes from the host's app.config
// (contract "PartsProduct.PartsProductSoap").
namespace BririVik.PartsProduct
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Xml.Serialization;

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UploadReturnModel
    {
        /// <summary>
        /// The Order numbers fix the sequence of child elements that XmlSerializer writes and
        /// reads, matching the service's schema, so changing them changes the wire format.
        /// </summary>
        [XmlElement(Order = 0)]
        public bool Status { get; set; }
        [XmlElement(Order = 1)]
        public string FileName { get; set; }
        [XmlElement(Order = 2)]
        public string UrlPath { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UpLoadMaterialModel
    {
        [XmlElement(Order = 0)]
        public string Name { get; set; }
        [XmlElement(Order = 1)]
        public string TypeId { get; set; }
        [XmlElement(Order = 2)]
        public string UrlPath { get; set; }
        [XmlElement(Order = 3)]
        public string SerialCode { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UpLoadMaterial
    {
        /// <summary>
        /// Serialized as a models wrapper element holding one element per item, and a null list is
        /// left out of the message.
        /// </summary>
        [XmlArray(Order = 0)]
        public List<UpLoadMaterialModel> models { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AjaxResult
    {
        [XmlElement(Order = 0)]
        public bool Status { get; set; }
        [XmlElement(Order = 1)]
        public string Msg { get; set; }
    }

    /// <summary>
    /// The tempuri.org namespace and the Action values below must match what the service publishes,
    /// or the service rejects the call.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "PartsProduct.PartsProductSoap")]
    public interface PartsProductSoap
    {
        /// <summary>
        /// ReplyAction "*" accepts a reply with any action, and SupportFaults lets SOAP faults come
        /// back as FaultException instead of a plain communication error.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/Upload", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        UploadReturnModel Upload(string md5, string fileName, byte[] fileByte, int index, int count, long total, string isimg, string ext, string client);

        /// <summary>
        /// Takes the same parameters as Upload except the last one, mess in place of client, and
        /// the proxy passes every value through unchanged.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/CUpload", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        UploadReturnModel CUpload(string md5, string fileName, byte[] fileByte, int index, int count, long total, string isimg, string ext, string mess);

        /// <summary>
        /// Sends the whole material list in one call, and the result carries the service's Status
        /// and Msg.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UploadMat", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        AjaxResult UploadMat(UpLoadMaterial upLoad, string client);
    }

    /// <summary>
    /// Joins the contract with IClientChannel so that a ChannelFactory can create channels that can
    /// also be opened, closed and aborted directly.
    /// </summary>
    public interface PartsProductSoapChannel : PartsProductSoap, IClientChannel
    {
    }

    public partial class PartsProductSoapClient : ClientBase<PartsProductSoap>, PartsProductSoap
    {
        /// <summary>
        /// Reads the endpoint for this contract from config, and construction throws when there is
        /// no such endpoint or more than one.
        /// </summary>
        public PartsProductSoapClient()
        {
        }

        /// <summary>
        /// Picks one endpoint element by its name attribute when config holds several for this
        /// contract.
        /// </summary>
        public PartsProductSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Takes the binding and address from code, so no config entry is needed.
        /// </summary>
        public PartsProductSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public UploadReturnModel Upload(string md5, string fileName, byte[] fileByte, int index, int count, long total, string isimg, string ext, string client)
        {
            // Channel is created on first use and each call blocks until the reply arrives; after
            // a fault the client can't be reused.
            return base.Channel.Upload(md5, fileName, fileByte, index, count, total, isimg, ext, client);
        }

        public UploadReturnModel CUpload(string md5, string fileName, byte[] fileByte, int index, int count, long total, string isimg, string ext, string mess)
        {
            return base.Channel.CUpload(md5, fileName, fileByte, index, count, total, isimg, ext, mess);
        }

        public AjaxResult UploadMat(UpLoadMaterial upLoad, string client)
        {
            return base.Channel.UploadMat(upLoad, client);
        }
    }
}
