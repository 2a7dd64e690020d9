// Stand-in for the Cynenor_Data WCF service: runs the received SQL on MariaDB and stores
// uploaded order files in a folder. The username/pwd message headers are accepted as sent.
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using MySqlConnector;

namespace DataService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Cynenor_DataService : ICynenor_Data
    {
        private readonly string connectionString;
        private readonly string uploadDirectory;

        public Cynenor_DataService(string connectionString, string uploadDirectory)
        {
            this.connectionString = connectionString;
            this.uploadDirectory = uploadDirectory;
        }

        private MySqlCommand Command(MySqlConnection conn, string sql)
        {
            conn.Open();
            return new MySqlCommand(SqlDialect.ToMariaDb(sql), conn);
        }

        public DataTable GetDataTable(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = Command(conn, sql))
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                // skip the results of statements that return no rows (an INSERT before its SELECT)
                while (reader.FieldCount == 0 && reader.NextResult()) { }
                DataTable table = new DataTable("Table");
                if (reader.FieldCount > 0)
                    table.Load(reader);
                return table;
            }
        }

        public int GetDataCount(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = Command(conn, sql))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object GetDataSetScalar(string sql)
        {
            return GetDataSetScalarByParams(sql, null, null);
        }

        public object GetDataSetScalarByParams(string sql, string[] names, string[] values)
        {
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = Command(conn, sql))
            {
                for (int i = 0; names != null && i < names.Length; i++)
                    cmd.Parameters.AddWithValue(names[i], (object)values[i] ?? DBNull.Value);
                object value = cmd.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        public bool UpLoadFile(string creater, string fileName, long length, string fileType, string orderId, byte[] data, out string message)
        {
            if (data == null || data.Length != length)
            {
                message = "文件长度不符";
                return false;
            }
            string dir = Path.Combine(uploadDirectory, Path.GetFileName(orderId ?? ""));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileName(fileName)), data);
            message = "上传成功";
            return true;
        }
    }
}
