/*
 * Defines the WCF contract of a data service that runs SQL text and accepts file uploads, and a
 * client that calls it. Each client method passes its arguments to the channel inside
 * ServiceCall.Run, so no SynchronizationContext is current on the calling thread during the call.
 * The default constructor pairs a BasicHttpBinding with raised size limits and the configured
 * address, or a local fallback address.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.ServiceModel;

namespace BrateLin.Cynenor_Data
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "ICynenor_Data", ConfigurationName = "Cynenor_Data.ICynenor_Data")]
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

    public interface ICynenor_DataChannel : ICynenor_Data, IClientChannel
    {
    }

    /// <summary>
    /// Client of the Cynenor_Data service over BasicHttpBinding. The address comes from the
    /// appSettings key "Cynenor_DataAddress".
    /// </summary>
    public partial class Cynenor_DataClient : ClientBase<ICynenor_Data>
    {
        /// <summary>
        /// This is a public static field, so a value assigned before a client is built with the
        /// default constructor changes that client's target. Without the appSettings key, the
        /// client uses port 8733 on the local host.
        /// </summary>
        public static string Address = ConfigurationManager.AppSettings["Cynenor_DataAddress"] ?? "http://127.0.0.1:8733/Cynenor_Data";

        public Cynenor_DataClient() : base(CreateBinding(), new EndpointAddress(Address))
        {
        }

        public Cynenor_DataClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        internal static BasicHttpBinding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            // All three limits are 64 * 1024 * 1024 = 67,108,864 bytes. The binding rejects
            // received replies, byte arrays and strings over that size, for example a large
            // DataTable.
            binding.MaxReceivedMessageSize = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxArrayLength = 64 * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }

        public DataTable GetDataTable(string sql)
        {
            return ServiceCall.Run(() => base.Channel.GetDataTable(sql));
        }

        public int GetDataCount(string sql)
        {
            return ServiceCall.Run(() => base.Channel.GetDataCount(sql));
        }

        public object GetDataSetScalar(string sql)
        {
            return ServiceCall.Run(() => base.Channel.GetDataSetScalar(sql));
        }

        public object GetDataSetScalarByParams(string sql, string[] names, string[] values)
        {
            return ServiceCall.Run(() => base.Channel.GetDataSetScalarByParams(sql, names, values));
        }

        public bool UpLoadFile(string creater, string fileName, long length, string fileType, string orderId, Stream data, out string message)
        {
            // The stream is copied into memory from its current position, because the contract
            // sends the file as one byte array. data is neither rewound nor closed here.
            MemoryStream buffer = new MemoryStream();
            data.CopyTo(buffer);
            string reply = null;
            // C# does not allow an out parameter to be assigned inside a lambda. The reply
            // therefore goes into a local variable and is copied to message after the call
            // returns.
            bool done = ServiceCall.Run(() => base.Channel.UpLoadFile(creater, fileName, length, fileType, orderId, buffer.ToArray(), out reply));
            message = reply;
            return done;
        }
    }
}
