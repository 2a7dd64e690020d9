using System.Windows;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 山墙浮动图片: the floating picture window of a gable wall.
    /// </summary>
    public class FloatPicture : Window
    {
    }
}
