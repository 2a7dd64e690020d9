// Part of the Cynenor_Data stand-in: a private MariaDB server in a folder of its own, bound
// to 127.0.0.1, with the stand-in schema (schema.sql) loaded into the database "cynenor".
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MySqlConnector;

namespace DataService
{
    public class MariaDbServer : IDisposable
    {
        private Process process;

        public string ConnectionString { get; private set; }

        public static MariaDbServer Start(string dataDirectory, int port)
        {
            string user = Environment.UserName;
            Directory.CreateDirectory(dataDirectory);
            string dbDir = Path.Combine(dataDirectory, "db");
            if (!Directory.Exists(Path.Combine(dbDir, "mysql")))
            {
                Run("mariadb-install-db", "--no-defaults --datadir=\"" + dbDir + "\" --auth-root-authentication-method=normal --skip-test-db --user=" + user);
            }
            MariaDbServer server = new MariaDbServer();
            // mariadbd lives in /usr/sbin, which a non-root PATH may lack
            string mariadbd = File.Exists("/usr/sbin/mariadbd") ? "/usr/sbin/mariadbd" : "mariadbd";
            ProcessStartInfo psi = new ProcessStartInfo(mariadbd,
                "--no-defaults --datadir=\"" + dbDir + "\" --port=" + port + " --bind-address=127.0.0.1" +
                " --socket=\"" + Path.Combine(dataDirectory, "mariadb.sock") + "\" --pid-file=\"" + Path.Combine(dataDirectory, "mariadb.pid") + "\"" +
                " --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --user=" + user);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            psi.RedirectStandardOutput = true;
            server.process = Process.Start(psi);
            server.process.ErrorDataReceived += (s, e) => { };
            server.process.BeginErrorReadLine();
            server.process.BeginOutputReadLine();

            // AutoEnlist=false: the callers' ambient System.Transactions transaction (Mono's WCF host can
            // leave one on a thread) must not hold the statements uncommitted
            string root = "Server=127.0.0.1;Port=" + port + ";User ID=root;Password=;CharSet=utf8mb4;AutoEnlist=false;";
            DateTime until = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try
                {
                    using (MySqlConnection conn = new MySqlConnection(root))
                    {
                        conn.Open();
                        break;
                    }
                }
                catch (Exception)
                {
                    if (server.process.HasExited || DateTime.Now > until)
                    {
                        server.Dispose();
                        throw new InvalidOperationException("MariaDB did not start on port " + port);
                    }
                    Thread.Sleep(200);
                }
            }
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (MySqlConnection conn = new MySqlConnection(root))
            {
                conn.Open();
                new MySqlCommand("CREATE DATABASE IF NOT EXISTS cynenor; USE cynenor; " + schema, conn).ExecuteNonQuery();
            }
            server.ConnectionString = root + "Database=cynenor;";
            return server;
        }

        private static void Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.StandardOutput.ReadToEnd();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(file + " failed: " + err);
            }
        }

        public void Dispose()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit(10000);
            }
        }
    }
}
