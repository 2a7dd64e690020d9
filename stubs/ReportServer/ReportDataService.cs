// Stand-in for the ReportDataServer service. ProcessingAllDocument answers the BOM it was given
// as SceneBOM XML (the real server's pricing is not rebuilt); the distributor calls answer from
// the dealer tables of the data service's MariaDB database.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.Xml;
using MySqlConnector;

namespace ReportServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ReportDataService : ReportDataServerSoap
    {
        private readonly string connectionString;

        public ReportDataService(string connectionString)
        {
            this.connectionString = connectionString;
        }

        private List<object[]> Query(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                MySqlCommand cmd = new MySqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public string ProcessingAllDocument(string userId, string serialCode, string fileName, string xmlText)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlText);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "SceneBOM")
                return "";
            return doc.OuterXml;
        }

        public string UserLogin(string userName, string passWord)
        {
            return Query("SELECT Id FROM U_DealerUser WHERE LoginName = @p0 AND Password = @p1", userName, passWord).Count > 0 ? "1" : "0";
        }

        public string UserState(string userName)
        {
            List<object[]> rows = Query("SELECT State FROM U_DealerUser WHERE LoginName = @p0", userName);
            return rows.Count > 0 ? Convert.ToString(rows[0][0]) : "";
        }

        /// <summary>"1" while date (yyyyMMdd) is within the user's service period, else "0".</summary>
        public string UserDate(string userName, string date)
        {
            DateTime day;
            if (!DateTime.TryParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day)
                && !DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
                return "0";
            List<object[]> rows = Query("SELECT ServiceEnd FROM U_DealerUser WHERE LoginName = @p0", userName);
            if (rows.Count == 0 || rows[0][0] == DBNull.Value)
                return "0";
            return Convert.ToDateTime(rows[0][0]) >= day.Date ? "1" : "0";
        }

        public string GetDisSoftwaveToDisId(string serialCode)
        {
            List<object[]> rows = Query("SELECT Id FROM D_Dealer WHERE SerialCode = @p0", serialCode);
            return rows.Count > 0 ? Convert.ToString(rows[0][0]) : "";
        }

        public DistributorInfo GetDistributorInfo(string serialCode)
        {
            List<object[]> rows = Query("SELECT Id, DealerNo, Name FROM D_Dealer WHERE SerialCode = @p0", serialCode);
            if (rows.Count == 0)
                return new DistributorInfo();
            return new DistributorInfo
            {
                Id = Convert.ToString(rows[0][0]),
                DealerNo = Convert.ToString(rows[0][1]),
                Name = Convert.ToString(rows[0][2])
            };
        }

        /// <summary>Names of the distributor's staff of one type, joined by '|'.</summary>
        public string GetDisStaffInfoName(string disName, string staffType)
        {
            List<object[]> rows = Query("SELECT u.UserName FROM U_DealerUser u INNER JOIN D_Dealer d ON u.Dealerid = d.Id WHERE d.Name = @p0 AND u.StaffType = @p1 ORDER BY u.Id", disName, staffType);
            List<string> names = new List<string>();
            foreach (object[] row in rows)
                names.Add(Convert.ToString(row[0]));
            return string.Join("|", names);
        }
    }
}
