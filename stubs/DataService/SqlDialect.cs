// Part of the Cynenor_Data stand-in: turns the SQL Server text the client sends into what
// MariaDB runs, changing only what MariaDB lacks. Quoted literals are left untouched.
using System.Text;
using System.Text.RegularExpressions;

namespace DataService
{
    public static class SqlDialect
    {
        public static string ToMariaDb(string sql)
        {
            // 'text'+convert(nvarchar,col) -> CONCAT('text',CAST(col AS CHAR))
            sql = Regex.Replace(sql, @"('(?:[^']|'')*')\s*\+\s*convert\s*\(\s*nvarchar\s*,\s*([\w.`\[\]]+)\s*\)",
                "CONCAT($1,CAST($2 AS CHAR))", RegexOptions.IgnoreCase);

            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < sql.Length)
            {
                int q = sql.IndexOf('\'', i);
                if (q < 0) q = sql.Length;
                sb.Append(Code(sql.Substring(i, q - i)));
                if (q >= sql.Length) break;
                // copy the literal, '' stays inside it
                int end = q + 1;
                while (end < sql.Length)
                {
                    if (sql[end] == '\'')
                    {
                        if (end + 1 < sql.Length && sql[end + 1] == '\'') { end += 2; continue; }
                        break;
                    }
                    end++;
                }
                end = System.Math.Min(end + 1, sql.Length);
                sb.Append(sql, q, end - q);
                i = end;
            }
            return sb.ToString();
        }

        private static string Code(string s)
        {
            s = Regex.Replace(s, @"(?<!\w)\[?dbo\]?\.", "", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\[([^\]]+)\]", "`$1`");
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bLEN\s*\(", "CHAR_LENGTH(", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\bCHARINDEX\s*\(", "LOCATE(", RegexOptions.IgnoreCase);
            // a batch "INSERT ... select @@IDENTITY" needs a statement break
            s = Regex.Replace(s, @"(?<!;)\s+(select\s+@@IDENTITY)", "; $1", RegexOptions.IgnoreCase);
            return s;
        }
    }
}
