using System.Windows;
using quarovia.ChildForm;

namespace quarovia
{
    /// <summary>
    /// App.xaml 的交互逻辑: the program's start (the XAML compiler writes Main from App.xaml); the main window is
    /// MainWindow.xaml (StartupUri).
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The shared look of the windows: panel side, colour style and the common view model, read by every window.
        /// </summary>
        public static MainStyle _MainStyle = new MainStyle();
    }
}
