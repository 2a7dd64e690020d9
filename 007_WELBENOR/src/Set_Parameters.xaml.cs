/*
 * Edits drawing, wall, house-name, auto-save, skirting-board and edge-mode settings held in public
 * fields. The caller sets those fields before showing the window, and the Loaded handler copies
 * them into the controls. Each KeyUp or Click handler then writes an edit straight back into its
 * field. Because the fields change while the user types, closing or cancelling does not undo
 * edits. Only the confirm button sets Enter to true, so the caller must check Enter to tell a
 * confirmed dialog from a cancelled one.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace WELBENOR
{
    /// <summary>
    /// Set_Parameters.xaml 的交互逻辑
    /// </summary>
    public partial class Set_Parameters : Window
    {
        #region 全局属性
        public bool Enter = false;
        public int N_DrawTP = 0;
        public float N_WallHeight = 0.0f;//墙高度
        public float N_WallThickness = 0f;//墙厚度
        public string N_HouseName = "";//房屋名称
        public bool N_AutoSave = false;//是否开启自动保存
        public int N_AutoSaveTime = 5;//自动保存间隔时间
        public bool UpAllWallHeight = false; //是否更新全部墙面高度
        public float N_SkbHeight = 0f;//踢脚板高度
        public bool ModeState = true;//是否开启封边模式
        #endregion

        public Set_Parameters()
        {
            InitializeComponent();
            // Filling the controls on Loaded rather than in the constructor lets values assigned
            // after construction, but before the window is shown, reach the controls.
            Loaded += Set_Parameters_Loaded;
        }

        private void Set_Parameters_Loaded(object sender, RoutedEventArgs e)
        {
            // A value of 0 checks obj_drawtypeZ; any other value checks obj_drawtypeN.
            if (N_DrawTP == 0)
            {
                obj_drawtypeZ.IsChecked = true;
            }
            else
            {
                obj_drawtypeN.IsChecked = true;
            }
            obj_gaodu.Text = N_WallHeight.ToString();
            obj_houdu.Text = N_WallThickness.ToString();
            obj_housename.Text = N_HouseName.ToString();
            obj_aotosave.IsChecked = N_AutoSave;
            obj_autosavetime.Text = N_AutoSaveTime.ToString();
            obj_skbheight.Text = N_SkbHeight.ToString();
            obj_modestate.IsChecked = ModeState;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        //窗口关闭按钮
        private void Button_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //墙高度值改变方法
        private void obj_gaodu_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            GetTxtBoxValue(sender, ref N_WallHeight);
        }

        //txtbox数据判断
        public bool GetTxtBoxValue<T>(object sender, ref T obj)
        {
            // Converts with Convert.ChangeType under the current culture. On failure, obj keeps
            // its old value and only the last character of the box is dropped: typing "2.5a"
            // leaves "2.5" in the box while the field still holds 2.5 from the previous keystroke.
            // An empty box also fails, but nothing is removed from it.
            System.Windows.Controls.TextBox tx = sender as System.Windows.Controls.TextBox;
            string datas = tx.Text;
            try
            {
                // For an int target such as N_AutoSaveTime, text like "5.5" fails here as well.
                obj = (T)Convert.ChangeType(datas, typeof(T));
                return true;
            }
            catch (Exception)
            {
                if (datas.Length > 0)
                {
                    tx.Text = datas.Remove(datas.Length - 1);
                    tx.CaretIndex = datas.Length;
                }
                return false;
            }
        }
        //墙厚度改变方法
        private void obj_houdu_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        { 
            GetTxtBoxValue(sender, ref N_WallThickness);
        }
        #region 放样还是分段
        private void obj_drawtypeZ_Click(object sender, RoutedEventArgs e)
        {
            if (obj_drawtypeZ.IsChecked == true)
            {
                N_DrawTP = 0;
            }
            else
            {
                N_DrawTP = 1;
            }
        }

        private void obj_drawtypeN_Click(object sender, RoutedEventArgs e)
        {
            // Both radio handlers read obj_drawtypeZ, so either click gives 0 when that button is
            // checked and 1 otherwise.
            if (obj_drawtypeZ.IsChecked == true)
            {
                N_DrawTP = 0;
            }
            else
            {
                N_DrawTP = 1;
            }
        }
        #endregion
        //对话框确认按钮
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Enter = true;
            this.Close();
        }
        //取消按钮
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        //房间名称修改
        private void obj_housename_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            N_HouseName = obj_housename.Text.ToString();
        }
        //自动保存时间改变方法
        private void obj_autosavetime_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            GetTxtBoxValue(sender, ref N_AutoSaveTime);
        }
        //ture开启自动保存
        //flase关闭自动保存
        private void obj_aotosave_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an unset state counts as off.
            if(obj_aotosave.IsChecked == true)
            {
                N_AutoSave = true;
            }
            else
            {
                N_AutoSave = false;
            }
        }

        //踢脚板高度改变方法
        private void obj_skbheight_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            GetTxtBoxValue(sender, ref N_SkbHeight);
        }
        //封边模式
        private void obj_modestate_Click(object sender, RoutedEventArgs e)
        {
            ModeState = obj_modestate.IsChecked == true;
        }
    }
}
