/*
 * Plain fields, with X and Y as coordinates and an int PointType, all starting at 0.
 */
namespace LorriVo._2DModel
{
    /// <summary>
    /// 二维场景选中的点：位置和点类型（选点窗口显示）
    /// </summary>
    public class PointDetails_Model
    {
        public float X;
        public float Y;
        public int PointType;
    }
}
