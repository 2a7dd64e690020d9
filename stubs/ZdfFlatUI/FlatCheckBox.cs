// Stand-in for ZdfFlatUI.FlatCheckBox (a restyled check box): a plain WPF CheckBox.
namespace ZdfFlatUI
{
    public class FlatCheckBox : System.Windows.Controls.CheckBox
    {
    }
}
