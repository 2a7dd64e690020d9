// Stand-in for the renderer's render-setting window (RenderSetting, not rebuilt here): the picture size, grade and
// camera of a render job, sent as the cloud render user (AppSettingUser.CloudServer_ClientId) of the client. "渲染"
// hands the job and the camera data to the main window (OnThisClose), which uploads it.
using BririVik;
using Cynenor_Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.MainMenuInfo
{
    public class RenderSetting : Window
    {
        public delegate void ThisClose(string commanddata, RenderServices.Job job);
        public delegate void ShowErrMessage(string err);
        public event ThisClose OnThisClose;
        public event ShowErrMessage OnShowErrMessage;

        /// <summary>灯光亮度</summary>
        public double LightType = 1;
        /// <summary>渲染文件名（场景名）</summary>
        public string fileName = "";
        /// <summary>去掉暗部和亮部的增强</summary>
        public bool RemobeDarkAndBright = true;

        protected int Zpos = 1200;
        protected int Clip = 800;
        protected int Fov = 90;
        protected readonly TextBox widthBox = new TextBox() { Text = "800" };
        protected readonly TextBox heightBox = new TextBox() { Text = "600" };
        protected readonly ComboBox gradeBox = new ComboBox() { ItemsSource = new[] { "1", "2", "3" }, SelectedIndex = 0 };
        protected readonly StackPanel panel = new StackPanel() { Margin = new Thickness(10) };

        public RenderSetting(Window owner)
        {
            Title = "渲染设置";
            Width = 300;
            SizeToContent = SizeToContent.Height;
            panel.Children.Add(new TextBlock() { Text = "宽" });
            panel.Children.Add(widthBox);
            panel.Children.Add(new TextBlock() { Text = "高" });
            panel.Children.Add(heightBox);
            panel.Children.Add(new TextBlock() { Text = "等级" });
            panel.Children.Add(gradeBox);
            Button render = new Button() { Content = "渲染", Margin = new Thickness(0, 10, 0, 0) };
            render.Click += (s, e) => Submit();
            panel.Children.Add(render);
            Content = panel;
        }

        public void ShowHiddenThis(bool show)
        {
            if (show) Show(); else Hide();
        }

        /// <summary>相机高度、裁剪距离和视角</summary>
        public void SetXJData(int zpos, int clip, int fov)
        {
            Zpos = zpos;
            Clip = clip;
            Fov = fov;
        }

        /// <summary>相机数据，交给主窗口的命令串</summary>
        protected virtual string CommandData()
        {
            return "CamZpos=" + Zpos + "&CamClip=" + Clip + "&CamFov=" + Fov;
        }

        protected virtual void Submit()
        {
            int width, height;
            if (!int.TryParse(widthBox.Text, out width) || !int.TryParse(heightBox.Text, out height) || width <= 0 || height <= 0)
            {
                OnShowErrMessage?.Invoke("请输入正确的图片尺寸");
                return;
            }
            int userId;
            int.TryParse(AppSettingUser.CloudServer_ClientId, out userId);
            RenderServices.Job job = new RenderServices.Job()
            {
                JobName = fileName,
                UserId = userId,
                ClientName = AppSettingUser.ClientName.ToLower(),
                ImageWidth = width,
                ImageHeight = height,
                RenderGrade = gradeBox.SelectedIndex + 1,
                LightNess = (float)LightType
            };
            if (!RemobeDarkAndBright)
            {
                job.darkMult = 1;
                job.brightMult = 1;
            }
            Hide();
            OnThisClose?.Invoke(CommandData(), job);
        }
    }
}
