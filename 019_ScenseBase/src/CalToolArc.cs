/*
 * Arc geometry for corners and curved walls, written onto a PointH's N_ fields. SetInCirCleArc
 * rounds a corner with a circle of a given radius tangent to both legs. SetOutCricle instead finds
 * the circle through start, optPT and end. Each then calls its range method to turn the cut points
 * and circle into a start angle and a sweep in degrees. GetOutCircleRage is also public and needs
 * only the cut points and the point itself. Every method mutates the PointH passed in and returns
 * that same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
namespace ScenseBase
{
    public class CalToolArc
    {
        /// <summary>
        /// Example: corner (0,0), start (100,0), end (0,100), R 10 give ang1 0 and ang2 π/2. The
        /// area is +5000, so the corner angle is π/2. That makes mm 10 and r about 14.14, so the
        /// cut points are (10,0) and (0,10) and the centre is (10,10).
        /// </summary>
        public static PointH SetInCirCleArc(PointH optPT, PointH startPT, PointH endPT, float R)//设置园切弧
        {
            PointH ptC = optPT;
            PointH pt1 = startPT;
            PointH pt2 = endPT;
            List<PointH> ptArr = new List<PointH>();
            ptArr.Add(startPT);
            ptArr.Add(optPT);
            ptArr.Add(endPT);
            // The sign of the start–corner–end triangle area shows which way the legs turn, and it
            // picks which leg angle is subtracted from which below.
            double nArea = Get_Pline_Area(ptArr);
            //求出点与两点连线的夹角
            double ang1 = Math.Atan2(pt1.Y - ptC.Y, pt1.X - ptC.X);
            double ang2 = Math.Atan2(pt2.Y - ptC.Y, pt2.X - ptC.X);
            // Used as the direction from the corner to the circle centre.
            double pian = (ang1 + ang2) / 2;
            double tangleang = ang1 - ang2;
            if (nArea > 0)
                tangleang = ang2 - ang1;
            double r, mm;
            // r is the corner-to-centre distance R/sin(θ/2) and mm the corner-to-tangent-point
            // distance R/tan(θ/2), with θ the corner angle; both grow without bound as θ
            // approaches 0.
            r = R / Math.Sin(tangleang /2);
            mm = R / Math.Tan(tangleang / 2);
            optPT.N_Radius = R;
            // Each tangent point lies mm along its leg from the corner.
            optPT.N_CutStartPT.X = (float)(ptC.X + mm * Math.Cos(ang1));
            optPT.N_CutStartPT.Y = (float)(ptC.Y + mm * Math.Sin(ang1));
            optPT.N_CutEndPT.X = (float)(ptC.X + mm * Math.Cos(ang2));
            optPT.N_CutEndPT.Y = (float)(ptC.Y + mm * Math.Sin(ang2));
            optPT.N_RCenterPT.X = (float)(ptC.X + r * Math.Cos(pian));
            optPT.N_RCenterPT.Y = (float)(ptC.Y + r * Math.Sin(pian));
            GetInCircleRage(optPT);
            return optPT;
        }

        public static PointH SetOutCricle(PointH optPT, PointH startPT, PointH endPT)//设置园外虚弧
        {
            //圆心
            PointF pOX = ((PointF)startPT);
            //圆外点
            PointF pCC = ((PointF)optPT);
            //打断圆弧的点
            PointF pT = ((PointF)endPT);
            // If optPT lies within 100 units of the start–end line, as measured by
            // CalTool.GetLengthPtToLine, the points are treated as too close to a line and optPT
            // is returned unchanged.
            float fLenP = CalTool.GetLengthPtToLine(startPT, endPT, (PointF)optPT);

            if(fLenP<=100)
                return optPT;
            //解方程求出圆心点位置
            float e1 = pOX.X - pCC.X;
            float e2 = pOX.Y - pCC.Y;
            float e3 = pOX.X - pT.X;
            float e4 = pOX.Y - pT.Y;
            float e5 = (pOX.X * pOX.X - pCC.X * pCC.X - (pCC.Y * pCC.Y - pOX.Y * pOX.Y)) / 2;
            float e6 = (pOX.X * pOX.X - pT.X * pT.X - (pT.Y * pT.Y - pOX.Y * pOX.Y)) / 2;
            float pOCX = -((e4 * e5) - (e2 * e6)) / ((e2 * e3) - (e1 * e4));
            float pOCY = -((e1 * e6) - (e3 * e5)) / ((e2 * e3) - (e1 * e4));
            //求出半径
            double r = Math.Sqrt((pOX.X - pOCX) * (pOX.X - pOCX) + (pOX.Y - pOCY) * (pOX.Y - pOCY));

            optPT.N_Radius = Convert.ToSingle(Math.Sqrt((pOX.X - pOCX) * (pOX.X - pOCX) + (pOX.Y - pOCY) * (pOX.Y - pOCY)));
            optPT.N_RCenterPT.X = pOCX;
            optPT.N_RCenterPT.Y = pOCY;
            // The cut points are the original endpoints, so the arc runs from startPT to endPT on
            // the side that contains optPT.
            optPT.N_CutStartPT.X = startPT.X;
            optPT.N_CutStartPT.Y = startPT.Y;
            optPT.N_CutEndPT.X = endPT.X;
            optPT.N_CutEndPT.Y = endPT.Y;
            GetOutCircleRage(optPT);
            return optPT;
        }

        /// <summary>
        /// Signed polygon area, summed as trapezoids between consecutive points plus the closing
        /// edge back to the first; fewer than three points gives 0. For (100,0), (0,0), (0,100)
        /// only the closing edge contributes: (100+0)·(100−0)/2 = 5000.
        /// </summary>
        private static double Get_Pline_Area(List<PointH> pt_arrayi)//求面积
        {
            double area = 0;
            try
            {
                if (pt_arrayi.Count < 3) return 0;
                double ys = pt_arrayi[0].Y;
                double xs = pt_arrayi[0].X;
                double y0, x;
                for (int i = 1; i < pt_arrayi.Count; i++)
                {
                    x = pt_arrayi[i].X;
                    y0 = pt_arrayi[i].Y;
                    area += (ys + y0) * (x - xs) / 2.0; ;
                    xs = x;
                    ys = y0;
                }
                x = pt_arrayi[0].X;
                y0 = pt_arrayi[0].Y;
                area += (ys + y0) * (x - xs) / 2.0;
            }
            catch (Exception e)
            {
                throw e;
            }
            return area;
        }
        /// <summary>
        /// Turns the circle into a start angle and a sweep, both in degrees, choosing the arc
        /// between the two cut points that faces optPT. It reads N_CutStartPT, N_CutEndPT,
        /// N_RCenterPT and N_Radius, so those must be set first. N_EndAng receives the sweep, not
        /// an absolute end angle.
        /// </summary>
        public static void GetInCircleRage(PointH optPT)
        {
            float x1 = optPT.N_CutStartPT.X;
            float y1 = optPT.N_CutStartPT.Y;
            float x2;
            float y2;
            float x3;
            float y3;
            PointF ptCenter = optPT.N_RCenterPT;
            // sinang holds the x part and cosang the y part of the unit vector from the centre
            // toward optPT. The middle point (x2,y2) is where that ray meets the circle, and it
            // only serves to pick which of the two arcs to keep.
            double sinang = (optPT.X - optPT.N_RCenterPT.X) / Math.Sqrt(Math.Pow(optPT.Y - optPT.N_RCenterPT.Y, 2) + Math.Pow(optPT.X - optPT.N_RCenterPT.X, 2));
            double cosang = (optPT.Y - optPT.N_RCenterPT.Y) / Math.Sqrt(Math.Pow(optPT.Y - optPT.N_RCenterPT.Y, 2) + Math.Pow(optPT.X - optPT.N_RCenterPT.X, 2));
            float r = optPT.N_Radius;
            x2 = (float)(r * sinang);
            y2 = (float)(r * cosang);
            x2 = ptCenter.X + x2;
            y2 = ptCenter.Y + y2;
            x3 = optPT.N_CutEndPT.X;
            y3 = optPT.N_CutEndPT.Y;

            float xc = ptCenter.X;
            float yc = ptCenter.Y;
            double ang1;
            double ang2;
            double ang3;
            double j1 = (y1 - yc) / r;
            double k1 = (x1 - xc) / r;

            // Clamping to ±0.99999 keeps the Acos argument inside its domain when rounding pushes
            // the ratio slightly past 1.
            if (k1 >= 0.99999)
            {
                k1 = 0.99999;
            }
            if (k1 <= -0.99999)
            {
                k1 = -0.99999;
            }
            // Acos gives 0–180, converted to degrees. When j1 < -0.05, meaning the point lies
            // clearly on the negative-y side of the centre, the angle becomes 360 minus it, so it
            // covers the full circle.
            ang1 = Math.Acos(k1);
            ang1 = (ang1 / 3.14) * 180;
            if (j1 < -0.05)
            {
                ang1 = 360 - ang1;
            }

            ////////
            double j2 = (y2 - yc) / r;
            double k2 = (x2 - xc) / r;

            if (k2 >= 0.99999)
            {
                k2 = 0.99999;
            }
            if (k2 <= -0.99999)
            {
                k2 = -0.99999;
            }
            ang2 = Math.Acos(k2);
            ang2 = (ang2 / 3.14) * 180;
            if (j2 < -0.05)
            {
                ang2 = 360 - ang2;
            }

            ///////
            double j3 = (y3 - yc) / r;
            double k3 = (x3 - xc) / r;

            if (k3 >= 0.99999)
            {
                k3 = 0.99999;
            }
            if (k3 <= -0.99999)
            {
                k3 = -0.99999;
            }
            ang3 = Math.Acos(k3);
            ang3 = (ang3 / 3.14) * 180;
            if (j3 < -0.05)
            {
                ang3 = 360 - ang3;
            }

            // fx13 and fx12 are the increasing-angle distances from point 1 to point 3 and from
            // point 1 to point 2, each between 0 and 360.
            double fx13;
            if (ang1 < ang3)
                fx13 = ang3 - ang1;
            else
                fx13 = ang3 - ang1 + 360;

            double fx12;
            if (ang1 < ang2)
                fx12 = ang2 - ang1;
            else
                fx12 = ang2 - ang1 + 360;

            Boolean fx;
            // If point 2 is reached before point 3 going up from point 1, the arc from cut start
            // to cut end contains it; otherwise the arc runs from cut end to cut start. Example:
            // centre (10,10), r 10 gives about 270 for cut start (10,0), 225 for the point toward
            // optPT (0,0) and 180 for cut end (0,10). fx13 ≈270 is not above fx12 ≈315, so the
            // start is ≈180 with a sweep of ≈90.
            if (fx13 > fx12)
                fx = true;
            else
                fx = false;

            // Both branches give the increasing-angle distance from the chosen start to the other
            // cut point, adding 360 when the plain difference would be negative.
            if (fx == true)
            {
                if (ang3 > ang1)
                {
                    optPT.N_StartAng = (float)ang1;
                    optPT.N_EndAng = (float)(ang3 - ang1);
                }
                else
                {
                    optPT.N_StartAng = (float)ang1;
                    optPT.N_EndAng = (float)(ang3 - ang1 + 360);
                }
            }
            else
            {
                if (ang1 > ang3)
                {
                    optPT.N_StartAng = (float)ang3;
                    optPT.N_EndAng = (float)(ang1 - ang3);
                }
                else
                {
                    optPT.N_StartAng = (float)ang3;
                    optPT.N_EndAng = (float)(ang1 - ang3 + 360);
                }
            }
        }

        /// <summary>
        /// Same start-angle and sweep calculation as GetInCircleRage, but the circle is first
        /// derived from cut start, the point itself and cut end instead of read from N_RCenterPT
        /// and N_Radius. The centre and radius are not stored; only N_StartAng and N_EndAng change.
        /// </summary>
        public static PointH GetOutCircleRage(PointH point)
        {
            float x1 = point.N_CutStartPT.X;
            float y1 = point.N_CutStartPT.Y;
            float x2 = point.X;
            float y2 = point.Y;
            float x3 = point.N_CutEndPT.X;
            float y3 = point.N_CutEndPT.Y;
            
            double e1 = x1 - x2;
            double e2 = y1 - y2;
            double e3 = x1 - x3;
            double e4 = y1 - y3;
            double e5 = (x1 * x1 - x2 * x2 + (y1 * y1 - y2 * y2)) / 2;
            double e6 = (x1 * x1 - x3 * x3 + (y1 * y1 - y3 * y3)) / 2;

            // A near-zero determinant means the three points are almost collinear and have no
            // finite circle; the angles are then left as they were and the point is returned
            // unchanged.
            double denominator = e2 * e3 - e1 * e4;
            if (Math.Abs(denominator) > 0.001)
            {
                double x0 = -((e4 * e5) - (e2 * e6)) / denominator;
                double y0 = -((e1 * e6) - (e3 * e5)) / denominator;
                double r = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));

                double ang1;
                double ang2;
                double ang3;

                // From here the angle steps match GetInCircleRage, with the point's own X and Y as
                // the middle point that selects the arc.
                double j1 = (y1 - y0) / r;
                double k1 = (x1 - x0) / r;

                if (k1 >= 0.99999)
                {
                    k1 = 0.99999;
                }
                if (k1 <= -0.99999)
                {
                    k1 = -0.99999;
                }
                ang1 = Math.Acos(k1);
                ang1 = (ang1 / 3.14) * 180;
                if (j1 < -0.05)
                {
                    ang1 = 360 - ang1;
                }
                ////////

                double j2 = (y2 - y0) / r;
                double k2 = (x2 - x0) / r;

                if (k2 >= 0.99999)
                {
                    k2 = 0.99999;
                }
                if (k2 <= -0.99999)
                {
                    k2 = -0.99999;
                }
                ang2 = Math.Acos(k2);
                ang2 = (ang2 / 3.14) * 180;
                if (j2 < -0.05)
                {
                    ang2 = 360 - ang2;
                }

                ///////
                double j3 = (y3 - y0) / r;
                double k3 = (x3 - x0) / r;

                if (k3 >= 0.99999)
                {
                    k3 = 0.99999;
                }
                if (k3 <= -0.99999)
                {
                    k3 = -0.99999;
                }
                ang3 = Math.Acos(k3);
                ang3 = (ang3 / 3.14) * 180;
                if (j3 < -0.05)
                {
                    ang3 = 360 - ang3;
                }

                double fx13 = 0;
                if (ang1 < ang3)
                    fx13 = ang3 - ang1;
                else
                    fx13 = ang3 - ang1 + 360;

                double fx12=0;
                if (ang1 < ang2)
                    fx12 = ang2 - ang1;
                else
                    fx12 = ang2 - ang1 + 360;

                Boolean fx;
                if (fx13 > fx12)
                    fx = true;
                else
                    fx = false;
                if (fx == true)
                {
                    if (ang3 > ang1)
                    {
                        point.N_StartAng = Convert.ToSingle(ang1);
                        point.N_EndAng = Convert.ToSingle(ang3 - ang1);
                    }
                    else
                    {
                        point.N_StartAng = Convert.ToSingle(ang1);
                        point.N_EndAng = Convert.ToSingle(ang3 - ang1 + 360);
                    }
                }
                else
                {
                    if (ang1 > ang3)
                    {
                        point.N_StartAng = Convert.ToSingle(ang3);
                        point.N_EndAng = Convert.ToSingle(ang1 - ang3);
                    }
                    else
                    {
                        point.N_StartAng = Convert.ToSingle(ang3);
                        point.N_EndAng = Convert.ToSingle(ang1 - ang3 + 360);
                    }
                }
            }

            return point;
        }
    }
}
