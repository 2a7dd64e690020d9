using System.Windows;

namespace quarovia.ChildForm
{
    /// <summary>
    /// 山墙装饰挂图: the ornament picture window of a gable wall.
    /// </summary>
    public class OrnamentPicture : Window
    {
    }
}
