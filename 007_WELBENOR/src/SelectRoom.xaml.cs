/*
 * Collects a room's shape, dimensions and wall settings in a draggable dialog. The shape combo box
 * enables or disables the C and D length boxes and swaps the juxin and Lxin previews, while the
 * zhongzhou combo box sets LenE. The confirm handler copies the inputs into the public fields and
 * raises onqueren with the window itself, and the window stays open afterwards. The two close
 * handlers shut the window without raising the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WELBENOR
{
    /// <summary>
    /// selectRoom.xaml 的交互逻辑
    /// </summary>
    public partial class SelectRoomxaml : Window
    {
        public string RoomTP = "";//功能类型
        public float LenA = 0;//长
        public float LenB = 0;//宽
        public float LenC = 0;//上部宽
        public float LenD = 0;//下部宽
        public float LenE = 0;//中轴点 0外墙 1内墙
        public double WallHeight = 0;//墙高
        public double WallHou = 0;//墙厚
        public float Angle = 0;//角度

        public SelectRoomxaml()
        {
            InitializeComponent();
            
        }

       
        private void Button_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //当combobox选择房间类型
        private void ComboBox_Selected(object sender, RoutedEventArgs e)
        {
            
        }
        //梯形或者矩形修改
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cbx = sender as ComboBox;
            // Only the exact text 矩形房间 selects the rectangle layout; any other text, including an
            // empty one, takes the second branch.
            if (cbx.Text == "矩形房间")
            {
                obj_Cchang.IsEnabled = false;
                obj_Dchang.IsEnabled=false;
                Lxin.Visibility =Visibility.Hidden;
                juxin.Visibility = Visibility.Visible;
            }
            else
            {
                obj_Cchang.IsEnabled = true;
                obj_Dchang.IsEnabled = true;
                juxin.Visibility = Visibility.Hidden;
                Lxin.Visibility = Visibility.Visible;
            }
        }
        
        /// <summary>
        /// Subscribers receive the window itself and read its public fields; with no subscriber, a
        /// confirm click only updates those fields.
        /// </summary>
        public delegate void queren(SelectRoomxaml select);
        public event queren onqueren;
        //确认按钮
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            RoomTP = comb.Text;
            // Each box may hold a decimal number; a blank or unreadable box reads as 0.
            // C and D are read even while disabled.
            LenA = ParseLen(obj_Achang.Text);
            LenB = ParseLen(obj_Bchang.Text);
            LenC = ParseLen(obj_Cchang.Text);
            LenD = ParseLen(obj_Dchang.Text);
            // Wall height, thickness and angle may hold decimals.
            WallHeight = Convert.ToDouble(obj_WallGao.Text);
            WallHou = Convert.ToDouble(obj_WallHou.Text);
            Angle = Convert.ToSingle(obj_Angle.Text);
            onqueren?.Invoke(this);

        }

        /// <summary>
        /// Uses float.TryParse with the current culture: "3.5" gives 3.5, while "abc" or "" gives
        /// 0.
        /// </summary>
        private static float ParseLen(string text)
        {
            float value;
            return float.TryParse(text, out value) ? value : 0;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void zhongzhou_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cbx = sender as ComboBox;
            // LenE stays 0 until this list is closed on 内墙; closing it on any other text sets it
            // back to 0.
            if (cbx.Text == "内墙")
            {
                LenE = 1.0f;
            }
            else
            {
                LenE = 0.0f;
            }
        }
    }
}
