namespace LorriVo._2DModel
{
    /// <summary>
    /// 二维选中对象的详细数据（二维详情窗口显示和修改，再交回二维场景）
    /// </summary>
    public class DetailsModel
    {
        public string Name = "";
        public float Length;
        public float Width;
        public float Height;
        public float X;
        public float Y;
        public float Angle;
    }
}
