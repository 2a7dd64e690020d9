/*
 * Plane geometry helpers shared by the plan objects: distances, a point along an angle,
 * point-to-line and point-to-segment projections, and an even-odd point-in-polygon test.
 * PointsRegion wraps a point list so that its IsVisible runs that ray test. CalRect forwards to
 * RectangleF.Union.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScenseBase
{
    /// <summary>
    /// 几何计算工具（角度为度）
    /// </summary>
    public static class CalTool
    {
        public static double GetLineLength(float x1, float y1, float x2, float y2)
        {
            // The squares are computed in double, so large float coordinates keep their precision
            // in the sum.
            return Math.Sqrt((x2 - x1) * (double)(x2 - x1) + (y2 - y1) * (double)(y2 - y1));
        }

        public static double GetLineLength(PointF p1, PointF p2)
        {
            return GetLineLength(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static double GetLineLength(PointH p1, PointH p2)
        {
            return GetLineLength(p1.X, p1.Y, p2.X, p2.Y);
        }

        public static PointF Get2PointCenter(PointF p1, PointF p2)
        {
            return new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2);
        }

        /// <summary>
        /// 从 center 沿 angle（度）方向走 length 得到的点
        /// </summary>
        public static PointH Cal_PointByAngAndLenth(PointH center, float length, float angle)
        {
            double a = angle * Math.PI / 180.0;
            // The angle is measured from the positive X axis toward positive Y. For example,
            // center (0,0), length 100 and angle 90 give about (0,100).
            return new PointH((float)(center.X + length * Math.Cos(a)), (float)(center.Y + length * Math.Sin(a)));
        }

        /// <summary>
        /// 点到直线（经过 start、end 的无限长直线）的距离
        /// </summary>
        public static float GetLengthPtToLine(PointH start, PointH end, PointF pt)
        {
            double len = GetLineLength(start.X, start.Y, end.X, end.Y);
            // A zero-length line degenerates to the distance from start to pt.
            if (len == 0)
            {
                return (float)GetLineLength(start.X, start.Y, pt.X, pt.Y);
            }
            // The cross product's magnitude is the parallelogram area, and dividing by the base
            // gives the height. For example, start (0,0), end (10,0) and pt (3,4) give cross 40,
            // so the distance is 4.
            double cross = (end.X - start.X) * (double)(pt.Y - start.Y) - (end.Y - start.Y) * (double)(pt.X - start.X);
            return (float)(Math.Abs(cross) / len);
        }

        /// <summary>
        /// 点集围成的区域，少于三个点时为 null
        /// </summary>
        public static PointsRegion GetPointsRegion(List<PointH> points)
        {
            // Fewer than three points enclose no area, so callers must handle null.
            if (points == null || points.Count < 3)
            {
                return null;
            }
            return new PointsRegion(points);
        }

        public static List<PointH> PointFToPointH(List<PointF> points)
        {
            List<PointH> outlist = new List<PointH>();
            foreach (PointF p in points)
            {
                outlist.Add(new PointH(p.X, p.Y));
            }
            return outlist;
        }

        /// <summary>
        /// 点是否在多边形内（射线法）
        /// </summary>
        public static bool TestPointInGraph(List<PointH> points, PointH pt)
        {
            bool inside = false;
            if (points == null || points.Count < 3 || pt == null)
            {
                return false;
            }
            // j trails i by one, so each pass checks one edge, including the closing edge from the
            // last point back to the first.
            for (int i = 0, j = points.Count - 1; i < points.Count; j = i++)
            {
                PointH a = points[i], b = points[j];
                // The first test keeps only edges that straddle the horizontal line through pt,
                // which also keeps b.Y - a.Y nonzero in the division. The second test checks
                // whether the crossing lies to the right of pt, and each crossing flips inside.
                if ((a.Y > pt.Y) != (b.Y > pt.Y)
                    && pt.X < (b.X - a.X) * (pt.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// 点在线段上的垂足（落在线段外时取最近端点）
        /// </summary>
        internal static PointH GetFootOnSegment(PointH start, PointH end, PointH pt)
        {
            float dx = end.X - start.X, dy = end.Y - start.Y;
            float l2 = dx * dx + dy * dy;
            // t is the position of the projection along the segment, and a zero-length segment
            // uses start. For example, start (0,0), end (10,0) and pt (15,3) give t 1.5, clamped
            // to 1, so the foot is (10,0).
            float t = l2 == 0 ? 0 : ((pt.X - start.X) * dx + (pt.Y - start.Y) * dy) / l2;
            t = Math.Max(0, Math.Min(1, t));
            return new PointH(start.X + t * dx, start.Y + t * dy);
        }
    }

    /// <summary>
    /// 点集围成的区域：点是否在内用射线法（TestPointInGraph）判断，不用 GDI+ 的 Region
    /// （Mono 的 libgdiplus 判断路径区域时先把它画成位图，边长超过约 1450 时进程中止）
    /// </summary>
    public class PointsRegion : IDisposable
    {
        private readonly List<PointH> m_points;

        public PointsRegion(List<PointH> points)
        {
            // The list is held by reference, so later edits to its points change what IsVisible
            // tests.
            m_points = points;
        }

        public bool IsVisible(PointF pt)
        {
            return CalTool.TestPointInGraph(m_points, pt);
        }

        /// <summary>
        /// Holds no unmanaged resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// 矩形计算
    /// </summary>
    public class CalRect
    {
        /// <summary>
        /// 两个矩形的并
        /// </summary>
        public RectangleF tworectoOne(RectangleF r1, RectangleF r2)
        {
            return RectangleF.Union(r1, r2);
        }
    }
}
