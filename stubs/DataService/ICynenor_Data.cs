// Stand-in for the Cynenor_Data WCF service contract (the server side of 015's
// BrateLin.Cynenor_Data.Cynenor_DataClient); wire names must match that client.
using System.Data;
using System.ServiceModel;

namespace DataService
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ICynenor_Data")]
    public interface ICynenor_Data
    {
        [OperationContract]
        DataTable GetDataTable(string sql);

        [OperationContract]
        int GetDataCount(string sql);

        [OperationContract]
        object GetDataSetScalar(string sql);

        /// <summary>Runs sql with @name parameters; names[i] takes values[i] (null gives NULL).</summary>
        [OperationContract]
        object GetDataSetScalarByParams(string sql, string[] names, string[] values);

        [OperationContract]
        bool UpLoadFile(string creater, string fileName, long length, string fileType, string orderId, byte[] data, out string message);
    }
}
