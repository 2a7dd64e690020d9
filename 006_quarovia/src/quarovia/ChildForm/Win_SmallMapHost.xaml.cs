/*
 * A WPF window whose content comes entirely from its paired XAML markup.
 */
using LorriVo;
using System.Windows;
using System.Windows.Forms.Integration;

namespace quarovia.ChildForm
{
    /// <summary>
    /// Win_SmallMapHost.xaml 的交互逻辑
    /// </summary>
    public partial class Win_SmallMapHost : Window
    {
        public Win_SmallMapHost()
        {
            // Loads that markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
