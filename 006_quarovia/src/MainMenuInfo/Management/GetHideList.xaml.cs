/*
 * Lists scene parts so the user can pick which ones to make visible again. The constructor parses
 * the incoming text into PartsClass objects and Window_Loaded shows each as a check-box tile. The
 * confirm button sends the checked parts' original text back to the 3D panel in the same
 * '!'-separated form.
 */
using Cynenor_Common.Helper;
using LorriVo._3DModel;
using quarovia.UC_Control;
using GarraVia;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Cynenor_Common;

namespace MainMenuInfo.Management
{
    /// <summary>
    /// GetHideList.xaml 的交互逻辑
    /// </summary>
    public partial class GetHideList : Window
    {
        public List<PartsClass> partsClasses=new List<PartsClass>();
        public GetHideList(string data)
        {
            InitializeComponent();
            // Input holds one record per part separated by '!'. Empty pieces, such as the one
            // before a leading '!', are skipped.
            string[] bbList = data.Split(new char[] { '!' });
            for (int i = 0; i < bbList.Length; i++)
            {
                if (bbList[i] == "")
                    continue;
                PartsClass hardPartsClass = new PartsClass();
                hardPartsClass.Name = GetLineHelper.GetLineVar(bbList[i], "Name");
                hardPartsClass.NodeID = GetLineHelper.GetLineVar(bbList[i], "NodeID");
                hardPartsClass.PartsID = GetLineHelper.GetLineVar(bbList[i], "PartsID");
                hardPartsClass.SubType = GetLineHelper.GetLineVar(bbList[i], "SubType");
                hardPartsClass.PartsNumber = GetLineHelper.GetLineVar(bbList[i], "PartsNumber");
                hardPartsClass.UrlPath = GetLineHelper.GetLineVar(bbList[i], "UrlPath");
                hardPartsClass.PicPath = GetLineHelper.GetLineVar(bbList[i], "PicPath");
                // The raw record is kept in full so the confirm step can send it back unchanged,
                // not rebuilt from the parsed fields.
                hardPartsClass.Info = bbList[i];
                partsClasses.Add(hardPartsClass);
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (PartsClass hardPartsClass in partsClasses)
            {
                Uc_HardDecorate uc_HardDecorate = new Uc_HardDecorate(hardPartsClass);
                uc_HardDecorate.Margin = new Thickness(8);
                // Every tile starts unchecked, so nothing is sent unless the user checks it.
                uc_HardDecorate.checkStatus.Visibility = Visibility.Visible;
                uc_HardDecorate.checkStatus.IsChecked = false;
                this.panelListHide.Children.Add(uc_HardDecorate);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Select-all handler: copies the sender's state to each tile whose check box holds true or
        /// false. Tiles left indeterminate are not changed.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.CheckBox checkBox = sender as System.Windows.Controls.CheckBox;
            foreach (UIElement tpObj in this.panelListHide.Children)
            {
                if (tpObj is Uc_HardDecorate)
                {
                    Uc_HardDecorate tpUc_Hard = tpObj as Uc_HardDecorate;
                    if (tpUc_Hard.checkStatus.IsChecked.HasValue)
                    {
                        tpUc_Hard.checkStatus.IsChecked = checkBox.IsChecked;
                    }
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            string strData = "";
            foreach (UIElement tpObj in this.panelListHide.Children)
            {
                if (tpObj is Uc_HardDecorate)
                {
                    Uc_HardDecorate tpUc_Hard = tpObj as Uc_HardDecorate;
                    if (tpUc_Hard.checkStatus.IsChecked == true)
                    {
                        // Rebuilds the input format with a leading '!'. Checking parts A and B
                        // sends "!A!B".
                        strData += "!" + tpUc_Hard.PubPartsClass.Info;
                    }
                }
            }
            // The command is sent even when nothing is checked, in which case the data is an empty
            // string.
            Panel_3D.SendCommand_Str(EnumClass.CommandSetting.UnHideListData, strData);
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so this check lets a left press
            // start dragging the window.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
