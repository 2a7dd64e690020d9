using System;
using System.Windows.Forms;

[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace CreateOrder
{
    static class Program
    {
        /// <summary>
        /// Started as order.exe with "primaryKey=&lt;manufacturer id&gt;&amp;userKey=&lt;user id&gt;&amp;token=&lt;token&gt;",
        /// or with no argument (the dealer then logs in first).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SelectToLogin(string.Join("", args)));
        }
    }
}
