using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using LorriVo._3DModel;

namespace quarovia.UC_Control
{
    /// <summary>
    /// 一个硬装/配件对象的小卡片：图片、名称和（可选显示的）勾选框
    /// </summary>
    public partial class Uc_HardDecorate : UserControl
    {
        /// <summary>卡片对应的对象</summary>
        public PartsClass PubPartsClass;
        /// <summary>勾选框，默认不显示</summary>
        public CheckBox checkStatus = new CheckBox() { Visibility = Visibility.Collapsed, HorizontalAlignment = HorizontalAlignment.Left };

        /// <summary>
        /// This card is built without Build: it has no drag, hover, replace or collect box, only
        /// the picture, the name and checkStatus at the picture's top left.
        /// </summary>
        public Uc_HardDecorate(PartsClass partsClass)
        {
            PubPartsClass = partsClass;
            Width = 100;
            StackPanel panel = new StackPanel();
            Grid picture = new Grid() { Height = 90 };
            Image image = new Image() { Stretch = System.Windows.Media.Stretch.Uniform };
            Uri uri;
            // An empty or relative PicPath leaves the picture blank. Load errors are ignored and,
            // unlike in Build, do not set HaveErr.
            if (!string.IsNullOrEmpty(partsClass.PicPath) && Uri.TryCreate(partsClass.PicPath, UriKind.Absolute, out uri))
            {
                try
                {
                    image.Source = new BitmapImage(uri);
                }
                catch (Exception)
                {
                }
            }
            picture.Children.Add(image);
            picture.Children.Add(checkStatus);
            panel.Children.Add(picture);
            panel.Children.Add(new TextBlock() { Text = partsClass.Name, TextTrimming = TextTrimming.CharacterEllipsis, ToolTip = partsClass.Name });
            Content = panel;
        }
    }
}
