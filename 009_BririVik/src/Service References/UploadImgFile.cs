// Client proxy of the UploadImgFile web service (cloud render jobs of a user), written as the
// service-reference generator writes it; the endpoint comes from the host's app.config
// (contract "UploadImgFile.UploadImgFileSoap").
namespace BririVik.UploadImgFile
{
    using System.ServiceModel;

    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "UploadImgFile.UploadImgFileSoap")]
    public interface UploadImgFileSoap
    {
        [OperationContract(Action = "http://tempuri.org/GetUserJobids", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string GetUserJobids(int userId, int softId, int pageIndex);
    }

    public interface UploadImgFileSoapChannel : UploadImgFileSoap, IClientChannel
    {
    }

    public partial class UploadImgFileSoapClient : ClientBase<UploadImgFileSoap>, UploadImgFileSoap
    {
        public UploadImgFileSoapClient()
        {
        }

        public UploadImgFileSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public UploadImgFileSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public string GetUserJobids(int userId, int softId, int pageIndex)
        {
            return base.Channel.GetUserJobids(userId, softId, pageIndex);
        }
    }
}
