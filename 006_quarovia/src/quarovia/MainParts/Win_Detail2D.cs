using LorriVo._2DModel;
using quarovia.ChildForm;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace quarovia.ChildForm
{
    /// <summary>
    /// The 2D details window of the object selected in the plan: its name, size, position and angle; 应用 hands the edited
    /// values back to the plan (DetailUpData). APP_Path is the program folder.
    /// </summary>
    public class Win_Detail2D : ChildWindowBase
    {
        public delegate void DetailUp(DetailsModel model);
        public event DetailUp DetailUpData;

        public string APP_Path = "";

        private DetailsModel model = new DetailsModel();
        private readonly TextBlock nameText = new TextBlock() { FontWeight = FontWeights.Bold };
        private readonly TextBox lengthBox = new TextBox();
        private readonly TextBox widthBox = new TextBox();
        private readonly TextBox heightBox = new TextBox();
        private readonly TextBox xBox = new TextBox();
        private readonly TextBox yBox = new TextBox();
        private readonly TextBox angleBox = new TextBox();

        public Win_Detail2D()
        {
            Width = 180;
            SizeToContent = SizeToContent.Height;
            StackPanel panel = new StackPanel() { Margin = new Thickness(6) };
            panel.Children.Add(nameText);
            string[] labels = { "长", "宽", "高", "X", "Y", "角度" };
            TextBox[] boxes = { lengthBox, widthBox, heightBox, xBox, yBox, angleBox };
            for (int i = 0; i < boxes.Length; i++)
            {
                DockPanel row = new DockPanel() { Margin = new Thickness(0, 2, 0, 2) };
                TextBlock label = new TextBlock() { Text = labels[i], Width = 50 };
                DockPanel.SetDock(label, Dock.Left);
                row.Children.Add(label);
                row.Children.Add(boxes[i]);
                panel.Children.Add(row);
            }
            Button apply = new Button() { Content = "应用", Margin = new Thickness(0, 6, 0, 0) };
            apply.Click += (s, e) => Apply();
            panel.Children.Add(apply);
            Content = panel;
        }

        public void ShowThis(bool show, DetailsModel details)
        {
            if (!show || details == null)
            {
                HiddenThis();
                return;
            }
            model = details;
            nameText.Text = model.Name;
            lengthBox.Text = model.Length.ToString(CultureInfo.InvariantCulture);
            widthBox.Text = model.Width.ToString(CultureInfo.InvariantCulture);
            heightBox.Text = model.Height.ToString(CultureInfo.InvariantCulture);
            xBox.Text = model.X.ToString(CultureInfo.InvariantCulture);
            yBox.Text = model.Y.ToString(CultureInfo.InvariantCulture);
            angleBox.Text = model.Angle.ToString(CultureInfo.InvariantCulture);
            Show();
        }

        public void HiddenThis()
        {
            Hide();
        }

        /// <summary>Every box must hold a number; otherwise nothing is handed back.</summary>
        private void Apply()
        {
            float length, width, height, x, y, angle;
            if (!float.TryParse(lengthBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out length)
                || !float.TryParse(widthBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out width)
                || !float.TryParse(heightBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out height)
                || !float.TryParse(xBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                || !float.TryParse(yBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out y)
                || !float.TryParse(angleBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out angle))
            {
                MessageBox.Show("请输入数字");
                return;
            }
            model.Length = length;
            model.Width = width;
            model.Height = height;
            model.X = x;
            model.Y = y;
            model.Angle = angle;
            DetailUpData?.Invoke(model);
        }
    }
}
