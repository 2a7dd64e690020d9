/*
 * A small overlay window placed at a parent point plus horizontal and vertical offsets, which can
 * show or hide its button area. SetLoction stores the parent point, and Set_HV_Offset and
 * Set_V_Offset store offsets. Each of these recomputes Left and Top from all four stored values,
 * so after any of them the window sits at parent plus offset. After content renders, the window
 * binds to the shared style model and sets its small button's angle from the left/right layout,
 * and it registers to redo this on each style change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace quarovia
{
    /// <summary>
    /// Win_ShowHiddenBtn.xaml 的交互逻辑
    /// </summary>
    public partial class Win_ShowHiddenBtn : Window
    {
        public double H_OffSet = 0, V_OffSet = 0;
        public double Parent_X { get; set; }
        public double Parent_Y { get; set; }

        public Win_ShowHiddenBtn()
        {
            InitializeComponent(); 
            gridHouseMap.Background = new SolidColorBrush(Colors.Red);
            // Replaces the red brush with nearly transparent white (alpha 1). The grid looks empty
            // but still has a non-null background, so it still receives mouse hits.
            gridHouseMap.Background = new SolidColorBrush(Color.FromArgb(0x01, 0xFF, 0xFF, 0xFF));

            this.ContentRendered+=Win_ShowHiddenBtn_ContentRendered;
        }

        private void Win_ShowHiddenBtn_ContentRendered(object sender, EventArgs e)
        {

           this. DataContext=(this.DataContext = App._MainStyle._win_common_model );
           Style_ChangeStyle(App._MainStyle.Loc_Type);
            App._MainStyle.AddChangeFunc(Style_ChangeStyle);
        }
        public void Style_ChangeStyle(ChildForm.LocalType tp)
        {
            ChildForm.Win_Common_Model winMm = App._MainStyle._win_common_model;
            // Only the left layout gets angle 0. Every other layout value gets -180, a half turn.
            if (ChildForm.LocalType.左 == tp)
            {
                winMm.AllSmall_LittleBtn_Ang = 0;
            }
            else
            {
                winMm.AllSmall_LittleBtn_Ang = -180;
            }
        }


        public void SetLoction(double x, double y)
        {
            Parent_X = x;
            Parent_Y = y;
            // Example: parent (100, 50) with offsets (10, -5) gives Left 110 and Top 45.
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

        /// <summary>
        /// Keeps the current horizontal offset and recomputes both coordinates.
        /// </summary>
        public void Set_V_Offset(double v)
        {
            V_OffSet = v;
            Left = Parent_X + H_OffSet;
            Top = Parent_Y + V_OffSet;
        }
        /// <summary>
        /// 设置按钮大小
        /// </summary>
        /// <param name="height"></param>
        public void SetThisHeight(double height)
        {
            this.Height = height;
        }
        public bool IsShowHidden = true;
        /// <summary>
        /// 改变状态 
        /// </summary>
        /// <returns> 是否显示</returns>
        public bool ChangeState()
        {
            // Flips the flag and applies it to both the grid and the button. The return value is
            // the new state, so true means they are now visible.
            this.IsShowHidden = !IsShowHidden;
            gridHouseMap.Visibility = IsShowHidden ? Visibility.Visible : Visibility.Hidden;
            Opt_ShowHiddenClick.Visibility = IsShowHidden ? Visibility.Visible : Visibility.Hidden;
            return this.IsShowHidden;
        }


        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        public void ShowHiddenThis(bool show)
        {

            if (show)
            {
                Opt_ShowHiddenClick.Visibility = Visibility.Visible;
                this.Visibility = Visibility.Visible;
            }
            else
            {
                // The button collapses and takes no layout space, while the window itself is only
                // hidden.
                Opt_ShowHiddenClick.Visibility = Visibility.Collapsed;
                this.Visibility = Visibility.Hidden;
            }
        }

        
    }
}
