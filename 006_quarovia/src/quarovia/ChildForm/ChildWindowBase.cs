using System.Windows;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The main window's small owned windows share this placing: each keeps an offset from the main window's top-left
    /// corner (H_OffSet, V_OffSet), and SetLoction puts it there when the main window moves.
    /// </summary>
    public class ChildWindowBase : Window
    {
        public double Parent_X;
        public double Parent_Y;
        public double H_OffSet;
        public double V_OffSet;

        public ChildWindowBase()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
        }

        /// <summary>x, y: the main window's position</summary>
        public void SetLoction(double x, double y)
        {
            Parent_X = x;
            Parent_Y = y;
            Left = x + H_OffSet;
            Top = y + V_OffSet;
        }

        public void Set_HV_Offset(double h, double v)
        {
            H_OffSet = h;
            V_OffSet = v;
            Left = Parent_X + H_OffSet;
            Top = Parent_Y + V_OffSet;
        }
    }
}
