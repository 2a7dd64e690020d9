using quarovia.ChildForm;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The bar shown while the plan has a background image: its button removes the image (the main window hooks it).
    /// </summary>
    public class Win_ShowBackimgBar : ChildWindowBase
    {
        /// <summary>删除临摹图</summary>
        public Button opt_deletelinmotu = new Button() { Content = "删除临摹图", Margin = new Thickness(4) };

        public Win_ShowBackimgBar()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = opt_deletelinmotu;
        }
    }
}
