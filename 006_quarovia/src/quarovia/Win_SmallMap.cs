using quarovia.ChildForm;
using System.Windows;
using System.Windows.Forms.Integration;

namespace quarovia
{
    /// <summary>
    /// 小地图: the small plan-map window beside the 3D view. Its WinForms host (Small_Map_Host) is handed to the scene,
    /// which draws the plan in it.
    /// </summary>
    public class Win_SmallMap : ChildWindowBase
    {
        /// <summary>主窗口（主窗口赋值）</summary>
        public Window mainWindow;
        public WindowsFormsHost Small_Map_Host = new WindowsFormsHost();

        public Win_SmallMap()
        {
            Width = 250;
            Height = 250;
            Content = Small_Map_Host;
        }
    }
}
