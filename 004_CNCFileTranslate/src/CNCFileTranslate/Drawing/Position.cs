namespace CNCFileTranslate.Drawing
{
    /// <summary>
    /// 轮廓点: one vertex of a shape outline ("x,y,R[,cx,cy,type]"). R is the corner radius,
    /// CX/CY/CR the arc centre and radius, A the point type ("A" marks an arc point) and ArcCW
    /// the arc direction flag.
    /// </summary>
    public class Position
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double R { get; set; }
        public double CX { get; set; }
        public double CY { get; set; }
        public double CR { get; set; }
        public string A { get; set; }
        public string ArcCW { get; set; }
    }
}
