/*
 * A drawing point that carries a style, a corner radius, two arc angles and three PointF helper
 * points along with its X and Y. It converts implicitly to and from PointF. Going to PointF keeps
 * only the coordinates, and coming from PointF gives a Line-style point with zero radius and
 * angles.
 */
using System;
using System.Drawing;

namespace ScenseBase
{
    /// <summary>
    /// 绘图点：坐标加上点样式（直线/外圆/内圆）、圆角半径、弧的起止角和切点。
    /// Two points are equal when their coordinates are equal (the snapping lists dedupe and remove by value).
    /// </summary>
    public class PointH
    {
        public float X;
        public float Y;
        public PointHType N_Type = PointHType.Line;
        public float N_Radius = 0;
        public float N_StartAng = 0;
        /// <summary>弧的扫掠角（不是终止角）</summary>
        public float N_EndAng = 0;
        public PointF N_CutStartPT;
        public PointF N_CutEndPT;
        public PointF N_RCenterPT;

        public PointH() { }

        public PointH(float x, float y)
        {
            X = x;
            Y = y;
        }

        public PointH Clone()
        {
            // MemberwiseClone copies every field, and the fields are floats, PointF structs and
            // N_Type, so moving the clone leaves the original where it was.
            return (PointH)MemberwiseClone();
        }

        public static implicit operator PointF(PointH p)
        {
            return new PointF(p.X, p.Y);
        }

        public static implicit operator PointH(PointF p)
        {
            return new PointH(p.X, p.Y);
        }

        public override bool Equals(object obj)
        {
            PointH p = obj as PointH;
            // Exact float comparison: 0.5 and 0.50001 count as different points. The style and arc
            // fields are ignored.
            return p != null && p.X == X && p.Y == Y;
        }

        public override int GetHashCode()
        {
            // Uses only X and Y, so equal points hash alike, as Dictionary and HashSet need.
            return X.GetHashCode() ^ (Y.GetHashCode() * 397);
        }

        public override string ToString()
        {
            // Number formatting follows the current culture.
            return X + "," + Y;
        }
    }
}
