/*
 * Modal window that shows a message and picks its title and buttons from a BoxType; the OK and
 * Cancel handlers set DialogResult, which closes the window and becomes ShowDialog's return value.
 */
using System.Windows;

namespace report.Component
{
    /// <summary>
    /// The window behind CXMessageBox.
    /// </summary>
    public partial class MessageBoxWindow : Window
    {
        public MessageBoxWindow(BoxType type, string message)
        {
            InitializeComponent();
            txtMessage.Text = message;
            switch (type)
            {
                case BoxType.Error:
                    Title = "错误";
                    break;
                case BoxType.Warrning:
                    Title = "警告";
                    break;
                case BoxType.Ask:
                    Title = "询问";
                    // Only an Ask box makes the Cancel button visible here.
                    btnCancel.Visibility = Visibility.Visible;
                    break;
                default:
                    Title = "提示";
                    break;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
