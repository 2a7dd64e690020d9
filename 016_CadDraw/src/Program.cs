using System;
using System.Windows.Forms;

namespace CadDraw
{
    static class Program
    {
        /// <summary>Starts the batch window; log4net takes its settings from the program's config.</summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CadInfo());
        }
    }
}
