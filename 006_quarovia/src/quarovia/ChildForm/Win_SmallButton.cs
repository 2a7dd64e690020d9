using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The narrow button window at the product-library panel's left edge: a click folds the panel's content in or out.
    /// </summary>
    public class Win_SmallButton : Window
    {
        public event Action OnClickSmallButton;

        public Win_SmallButton()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            Width = 16;
            Button button = new Button() { Content = "<" };
            button.Click += (s, e) => OnClickSmallButton?.Invoke();
            Content = button;
        }

        /// <summary>The button is as high as the panel.</summary>
        public void SetThisHeight(double height)
        {
            Height = height;
        }
    }
}
