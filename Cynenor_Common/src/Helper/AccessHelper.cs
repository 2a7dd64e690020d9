/*
 * Opens a new Jet OLE DB connection on every call to a database file under the program directory,
 * runs one statement, and disposes the connection, so no connection or transaction spans calls.
 * All four query methods build their connection string with GetConnectionString. The parameterised
 * overloads bind OleDbParameter values by position, because OLE DB matches ? placeholders in
 * order, not by name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace Cynenor_Common.Helper
{
    /// <summary>
    /// Access 数据库（.mdb / .cdb，Jet OLE DB）读写。dbPath 为程序目录下的相对路径，如 "\db\PRODUCT.cdb"。
    /// </summary>
    public class AccessHelper
    {
        /// <summary>
        /// 程序目录 + dbPath 的 Jet 连接串；password 为空时不带库密码
        /// </summary>
        public static string GetConnectionString(string dbPath, string password)
        {
            // Leading slashes are trimmed because Path.Combine would otherwise treat
            // "\db\PRODUCT.cdb" as rooted and drop the program directory. With the trim, the path
            // becomes BaseDirectory\db\PRODUCT.cdb.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbPath.TrimStart('\\', '/'));
            string conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Persist Security Info=True";
            if (!string.IsNullOrEmpty(password))
            {
                conn += ";jet oledb:database password=" + password;
            }
            return conn;
        }

        /// <summary>
        /// 查询，返回结果表
        /// </summary>
        public static DataTable SelectDataTable(string sql, string dbPath, string password)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString(dbPath, password)))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn))
            {
                DataTable table = new DataTable();
                // Fill opens and closes the connection itself when it is closed, so no Open call
                // is needed. A query with no rows gives a table with columns but no rows.
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// 执行增删改，返回受影响的行数；参数按 SQL 中 ? 的顺序给出
        /// </summary>
        public static int ExecuteNonQuery(string sql, string dbPath, string password, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString(dbPath, password)))
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            {
                // When no parameters are given, params passes an empty array, so this check only
                // skips an explicit null.
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string sql, string dbPath, string password)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString(dbPath, password)))
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            {
                conn.Open();
                // ExecuteScalar returns null when the query yields no rows and DBNull.Value when
                // the first cell is NULL, so callers have to check for both.
                return cmd.ExecuteScalar();
            }
        }

        // 006 quarovia (product library): queries with values
        /// <summary>
        /// 带参数的查询，返回结果表；参数按 SQL 中 ? 的顺序给出
        /// </summary>
        public static DataTable SelectDataTable(string sql, string dbPath, string password, params OleDbParameter[] parameters)
        {
            using (OleDbConnection conn = new OleDbConnection(GetConnectionString(dbPath, password)))
            using (OleDbCommand cmd = new OleDbCommand(sql, conn))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter(cmd))
            {
                if (parameters != null)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                DataTable table = new DataTable();
                // The adapter was built from cmd and uses it as its SelectCommand, so the
                // parameters added above are sent with the query.
                adapter.Fill(table);
                return table;
            }
        }
    }
}
