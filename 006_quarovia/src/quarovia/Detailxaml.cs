using Cynenor_Common.Helper;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The properties dialog of the selected object (详情): its size, position and rotation, and the room name. 确定 hands
    /// the boxes to the main window (onbtnupdate), which sends them to the 3D view; 修改房间名 sends only the name. The
    /// dialog is kept and shown again, so closing only hides it.
    /// </summary>
    public class Detailxaml : Window
    {
        public delegate void btnupdate(bool changeRoomType = false);
        public event btnupdate onbtnupdate;

        private readonly DetailBoxes boxes = new DetailBoxes();
        public TextBox pwidth { get { return boxes.pwidth; } }
        public TextBox pheight { get { return boxes.pheight; } }
        public TextBox pdepth { get { return boxes.pdepth; } }
        public TextBox pX { get { return boxes.pX; } }
        public TextBox pY { get { return boxes.pY; } }
        public TextBox pZ { get { return boxes.pZ; } }
        public TextBox pXZ { get { return boxes.pXZ; } }
        public TextBox pYZ { get { return boxes.pYZ; } }
        public TextBox pZZ { get { return boxes.pZZ; } }
        public TextBox obj_roomname = new TextBox();

        private string productInfo = "";
        /// <summary>选中对象的信息（3D 视图返回）；赋值时填入各框</summary>
        public string ProductInfo
        {
            get { return productInfo; }
            set
            {
                productInfo = value ?? "";
                boxes.Fill(productInfo);
                obj_roomname.Text = productInfo.GetLineVar("name");
            }
        }

        public Detailxaml()
        {
            Title = "详情";
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            StackPanel panel = new StackPanel();
            panel.Children.Add(boxes.Build());
            StackPanel room = new StackPanel() { Orientation = Orientation.Horizontal, Margin = new Thickness(6) };
            room.Children.Add(new TextBlock() { Text = "房间名", Width = 60 });
            obj_roomname.Width = 90;
            room.Children.Add(obj_roomname);
            Button rename = new Button() { Content = "修改房间名", Margin = new Thickness(4, 0, 0, 0) };
            rename.Click += (s, e) => { onbtnupdate?.Invoke(true); Hide(); };
            room.Children.Add(rename);
            panel.Children.Add(room);
            Button ok = new Button() { Content = "确定", Margin = new Thickness(6), Width = 80 };
            ok.Click += (s, e) => { onbtnupdate?.Invoke(false); Hide(); };
            panel.Children.Add(ok);
            Content = panel;
            Closing += (s, e) => { e.Cancel = true; Hide(); };
        }
    }
}
