/*
 * Shows the report lines that failed validation as grid rows in a window that ShowWeb opens
 * modally; the close button dismisses it.
 */
using System.Collections.Generic;
using System.Windows;
using report.DataModel;

namespace report.Component
{
    /// <summary>
    /// The window behind ShowWeb: one row per finding.
    /// </summary>
    public partial class ShowWebWindow : Window
    {
        public ShowWebWindow(List<ReportExceptionModel> exceptionList)
        {
            // Must run first, because it creates dgExceptions from the XAML.
            InitializeComponent();
            dgExceptions.ItemsSource = exceptionList;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
