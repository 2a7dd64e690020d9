// Stand-in for the renderer's render-setting window of the other clients (RenderSettingCynenor, not rebuilt here): the
// RenderSetting job settings plus the outer-wall option, and the time of the last submit, which the main window compares
// with its own (Last_Md5 is the MD5 of the last submitted high-quality file, which the main window keeps).
using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    public class RenderSettingCynenor : RenderSetting
    {
        /// <summary>渲染外墙</summary>
        public CheckBox checkOutWall = new CheckBox() { Content = "渲染外墙" };
        public string Last_Md5 = "";
        public DateTime GQ_SubmitTime = DateTime.MinValue;

        public RenderSettingCynenor(Window owner) : base(owner)
        {
            panel.Children.Insert(panel.Children.Count - 1, checkOutWall);
        }

        protected override string CommandData()
        {
            return base.CommandData() + "&OutWall=" + (checkOutWall.IsChecked == true ? "1" : "0");
        }

        protected override void Submit()
        {
            GQ_SubmitTime = DateTime.Now;
            base.Submit();
        }
    }
}
