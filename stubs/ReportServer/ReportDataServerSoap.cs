// Stand-in for the ReportDataServer SOAP contract (server side of the ReportDataServerSoapClient
// proxies of 015 and 017); wire names must match those clients.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace ReportServer
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ReportDataServerSoap")]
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
        DistributorInfo GetDistributorInfo(string serialCode);

        [OperationContract]
        string GetDisStaffInfoName(string disName, string staffType);
    }

    /// <summary>The distributor (dealer) a software serial belongs to.</summary>
    [DataContract(Name = "DistributorInfo", Namespace = "http://tempuri.org/")]
    public class DistributorInfo
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public string DealerNo { get; set; }
        [DataMember] public string Name { get; set; }
    }
}
