using System;
using System.Windows.Forms;

namespace CadDraw
{
    static class Program
    {
        /// <summary>Starts the batch window.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CadInfo());
        }
    }
}
