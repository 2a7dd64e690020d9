/*
 * Turns CNC outline data into lists of Position and draws them with GDI+. Shape text such as
 * "x,y,r;x,y,r" is parsed by getPointArray or ArrangementShape, where a nonzero r marks a rounded
 * corner, and offset_ptarray shifts an outline sideways while adjusting corner radii.
 * GetGraphicsPath and ExcuteGraphics walk a closed point list: they draw straight edges directly
 * and turn each rounded corner into a lead-in line, an arc and a lead-out line through GetArcVert.
 * GetArcVert uses getArcA for three-point circles and the signed area from Get_Pline_Area for turn
 * direction. No state is kept, but GetArcVert and getArcVert overwrite R on the corner point they
 * receive.
 */
using CNCFileTranslate.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace CNCFileTranslate.Drawing {
    /// <summary>
    /// Holds no fields, so every member works only on its arguments. Position is a reference type,
    /// because list elements are edited in place through the indexer, so changes to a passed point
    /// are seen by the caller.
    /// </summary>
    public class Arc
    {
         /// <summary>
         /// Returns new points shifted by (tx, ty); for example (5,5) with tx 10 and ty −2 gives
         /// (15,3). The input list is left unchanged. Only X, Y and R are copied, so A, CX, CY and
         /// CR of the results are not taken from the inputs.
         /// </summary>
         public static List<Position> Tl(List<Position> listposition, double tx, double ty)
        {
            List<Position> _lp = new List<Position>();
            foreach (var l in listposition)
            {
                Position _p = new Position();
                _p.X = l.X + tx;
                _p.Y = l.Y + ty;
                _p.R = l.R;
                _lp.Add(_p);
            }
            return _lp;
        }


        /// <summary>
        ///  将自定义的图形处理成数组
        /// </summary>
        /// <param name="Shape">导入的字符串</param>
        /// <param name="width">板宽</param>
        /// <param name="length">板长</param>
        /// <param name="NewPoint">刀具返回参考的数组</param>
        /// <returns>处理之后的数据点</returns>
        public static List<Position> ArrangementShape(String Shape, Double width, Double length, out Double[] NewPoint)
        {
            // Each ';'-separated segment must hold at least three comma fields x,y,r. An empty
            // Shape or a trailing ';' gives a segment without them, and Split(',')[2] then throws.
            // Neighbours wrap around at both ends, so the outline is treated as closed.
            List<Position> lp = new List<Position>();
            // Stays three zeros when no corner is rounded. Otherwise it is replaced by the
            // two-element result of the last rounded corner processed: [tangent distance, arc
            // angle in degrees].
            NewPoint = new Double[3];
            String[] points = Shape.Split(';');
            if (points != null)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    // The radius is tested as text, so only a field that trims to exactly "0"
                    // counts as a sharp corner. A field such as "0.0" takes the rounding path,
                    // where a zero radius makes both tangent points equal the corner itself.
                    if (points[i].Split(',')[2].Trim() != "0")
                    {
                        Position p = new Position();
                        p.X = Convert.ToDouble(points[i].Split(',')[0]);
                        p.Y = Convert.ToDouble(points[i].Split(',')[1]);
                        p.R = Convert.ToDouble(points[i].Split(',')[2]);
                        // dp holds the previous vertex here. It is read from the original string
                        // rather than from lp, so two adjacent rounded corners each trim against
                        // the other's unrounded position.
                        Position dp = new Position();//当前点
                        if (i == 0)
                        {
                            dp.X = Convert.ToDouble(points[points.Length - 1].Split(',')[0]);
                            dp.Y = Convert.ToDouble(points[points.Length - 1].Split(',')[1]);
                        }
                        else
                        {
                            dp.X = Convert.ToDouble(points[i - 1].Split(',')[0]);
                            dp.Y = Convert.ToDouble(points[i - 1].Split(',')[1]);
                        }
                        // bp is the next vertex, wrapping to the first segment after the last one.
                        Position bp = new Position();
                        if (i == points.Length - 1)
                        {
                            bp.X = Convert.ToDouble(points[0].Split(',')[0]);
                            bp.Y = Convert.ToDouble(points[0].Split(',')[1]);
                        }
                        else
                        {
                            bp.X = Convert.ToDouble(points[i + 1].Split(',')[0]);
                            bp.Y = Convert.ToDouble(points[i + 1].Split(',')[1]);
                        }
                        Double Radius = Convert.ToDouble(points[i].Split(',')[2]);
                        // The third slots stay 0, so Distance, which adds a z term, acts as a
                        // plain 2D distance for these arrays.
                        Double[] point = new Double[3];
                        Double[] point1 = new Double[3];
                        Double[] point2 = new Double[3];
                        point[0] = p.X;
                        point[1] = p.Y;
                        point1[0] = dp.X;
                        point1[1] = dp.Y;
                        point2[0] = bp.X;
                        point2[1] = bp.Y;
                        // NewPoint[0] is the distance from the corner to each tangent point. For a
                        // 90° corner with radius 10, the centre is 10 / sin 45° = 14.142 from the
                        // corner, and each tangent point is sqrt(14.142² − 10²) = 10 along its
                        // edge.
                        NewPoint = GetNewPoint(point, point1, point2, Radius);

                        // Moves dp toward the corner by (L − d)/L of the edge, leaving it d short
                        // of the corner. Example: dp (0,0), corner (100,0) and d 10 give L 100 and
                        // x1 90, so dp becomes (90,0), the start of the arc.
                        double y = p.Y - dp.Y;
                        double x = p.X - dp.X;
                        double length1 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                        double y1 = y * (length1 - NewPoint[0]) / length1;
                        double x1 = x * (length1 - NewPoint[0]) / length1;
                        dp.X = dp.X + x1;
                        dp.Y = dp.Y + y1;

                        // Corners strictly inside the 0..width by 0..length sheet give the arc
                        // start a negative radius. Corners on or outside the border give a
                        // positive one, so a corner exactly on X = 0 counts as outside.
                        if (p.X > 0 && p.X < width && p.Y > 0 && p.Y < length)
                        {
                            dp.R = -Radius;
                        }
                        else
                        {
                            dp.R = Radius;
                        }

                        // Each rounded corner adds two points: the arc start carrying the signed
                        // radius, then the arc end with R 0.
                        lp.Add(dp);
                        // The same trim on the outgoing edge moves bp from the next vertex toward
                        // the corner until it is d away. With next vertex (100,100), corner
                        // (100,0) and d 10, y1 is −90 and bp lands at (100,10).
                        y = p.Y - bp.Y;
                        x = p.X - bp.X;
                        length1 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                        y1 = y * (length1 - NewPoint[0]) / length1;
                        x1 = x * (length1 - NewPoint[0]) / length1;
                        bp.X = bp.X + x1;
                        bp.Y = bp.Y + y1;
                        bp.R = 0.0;
                        lp.Add(bp);
                    }
                    else
                    {
                        // Sharp corners are copied with R 0 and add a single point.
                        Position p = new Position();
                        p.X = Convert.ToDouble(points[i].Split(',')[0]);
                        p.Y = Convert.ToDouble(points[i].Split(',')[1]);
                        p.R = 0.0;
                        lp.Add(p);
                    }
                }
            }
            return lp;
        }

        /// <summary>
        /// ArrangementShape的方法
        /// </summary>
        /// <param name="Shape">导入的数组 string</param>
        /// <param name="width">板宽</param>
        /// <param name="length">板长</param>
        /// <param name="NewPoint">刀具返加参考的数组</param>
        /// <returns>输出的对象</returns>
        public static List<Position> ArrangementShapeRote(string Shape, double width, double length, out double[] NewPoint)
        {
            // Uses the same algorithm as ArrangementShape, except every segment is read as y,x,r.
            // Field 0 goes to Y and field 1 to X, so the outline comes out mirrored across the
            // line X = Y.
            List<Position> lp = new List<Position>();
            NewPoint = new double[3];
            string[] points = Shape.Split(';');
            if (points != null)
            {
                for (int i = 0; i < points.Length; i++)
                {
                    // Uses the same text test as ArrangementShape: only a radius field trimming to
                    // "0" is a sharp corner.
                    if (points[i].Split(',')[2].Trim() != "0")
                    {
                        Position p = new Position();
                        p.X = Convert.ToDouble(points[i].Split(',')[1]);
                        p.Y = Convert.ToDouble(points[i].Split(',')[0]);
                        p.R = Convert.ToDouble(points[i].Split(',')[2]);

                        double Radius = Convert.ToDouble(points[i].Split(',')[2]);

                        // Previous and next vertices are read with the same y,x swap and wrap at
                        // both ends.
                        Position dp = new Position();//当前点
                        if (i == 0)
                        {
                            dp.Y = Convert.ToDouble(points[points.Length - 1].Split(',')[0]);
                            dp.X = Convert.ToDouble(points[points.Length - 1].Split(',')[1]);
                        }
                        else
                        {
                            dp.Y = Convert.ToDouble(points[i - 1].Split(',')[0]);
                            dp.X = Convert.ToDouble(points[i - 1].Split(',')[1]);
                        }
                        Position bp = new Position();
                        if (i == points.Length - 1)
                        {
                            bp.Y = Convert.ToDouble(points[0].Split(',')[0]);
                            bp.X = Convert.ToDouble(points[0].Split(',')[1]);
                        }
                        else
                        {
                            bp.Y = Convert.ToDouble(points[i + 1].Split(',')[0]);
                            bp.X = Convert.ToDouble(points[i + 1].Split(',')[1]);
                        }

                        double[] point = new Double[3];
                        double[] point1 = new Double[3];
                        double[] point2 = new Double[3];
                        point[0] = p.X;
                        point[1] = p.Y;
                        point1[0] = dp.X;
                        point1[1] = dp.Y;
                        point2[0] = bp.X;
                        point2[1] = bp.Y;
                        // Returns [tangent distance, 180 − corner angle]; only element 0 is used
                        // by the two trims below.
                        NewPoint = GetNewPoint(point, point1, point2, Radius);


                        double y = p.Y - dp.Y;
                        double x = p.X - dp.X;
                        double length1 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                        double y1 = y * (length1 - NewPoint[0]) / length1;
                        double x1 = x * (length1 - NewPoint[0]) / length1;
                        dp.X = dp.X + x1;
                        dp.Y = dp.Y + y1;
                        // Applies the sign rule of ArrangementShape to the swapped coordinates, so
                        // the value from field 1 is compared with width and the value from field 0
                        // with length.
                        if (p.X > 0 && p.X < width && p.Y > 0 && p.Y < length)
                        {
                            dp.R = -Radius;
                        }
                        else
                        {
                            dp.R = Radius;
                        }
                        lp.Add(dp);

                        y = p.Y - bp.Y;
                        x = p.X - bp.X;
                        length1 = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2));
                        y1 = y * (length1 - NewPoint[0]) / length1;
                        x1 = x * (length1 - NewPoint[0]) / length1;
                        bp.X = bp.X + x1;
                        bp.Y = bp.Y + y1;
                        bp.R = 0.0;
                        lp.Add(bp);
                    }
                    else
                    {
                        Position p = new Position();
                        // Sharp corners also swap fields: field 0 becomes Y and field 1 becomes X.
                        p.Y = Convert.ToDouble(points[i].Split(',')[0]);
                        p.X = Convert.ToDouble(points[i].Split(',')[1]);
                        p.R = 0.0;
                        lp.Add(p);
                    }
                }
            }
            return lp;
        }
        /// <summary>
        /// Returns the Euclidean distance over three coordinates. Both arrays need at least three
        /// elements, and callers in this class pass z = 0 to get a 2D distance; for example (0,0,0)
        /// to (3,4,0) gives 5.
        /// </summary>
        public static double Distance(Double[] Fpoint, Double[] Spoint)
        {
            double result = Math.Sqrt(Math.Abs(Math.Pow(Fpoint[0] - Spoint[0], 2) + Math.Pow(Fpoint[1] - Spoint[1], 2) + Math.Pow(Fpoint[2] - Spoint[2], 2)));
            return result;
        }
        ///<summary>
        /// 通过三角形余弦定理得到点与圆心的边角度
        /// </summary>
        public static double CentralAngle(Double[] dpoint, Double[] fpoint, Double[] bpoint)//得到当前边对应的边角度
        {
            // Applies the law of cosines for the angle at dpoint between fpoint and bpoint, in
            // degrees from 0 to 180. With dpoint (0,0), fpoint (10,0) and bpoint (0,10): d² = 200
            // and f = b = 10, so the cosine is 0 and the result is 90.
            Double d = Distance(fpoint, bpoint);    //前点到后点距离
            Double f = Distance(fpoint, dpoint);    //当前点到前点距离
            Double b = Distance(bpoint, dpoint);    //当前点到后点距离
            Double result = Math.Acos((f * f + b * b - d * d) / (2 * f * b)) * 180 / Math.PI;
            return result;
        }

        /// <summary>
        /// Returns the fillet geometry for a corner of angle θ and radius R. The circle's centre
        /// lies on the bisector at R / sin(θ/2) from the corner, and the tangent points lie
        /// sqrt(that² − R²) = R / tan(θ/2) along each edge. Example: θ 120 and R 10 give 11.547 to
        /// the centre and 5.774 along each edge, returned as [5.774, 60].
        /// </summary>
        public static double[] GetNewPoint(Double[] dpoint, Double[] fpoint, Double[] bpoint, Double R)
        {
            Double CTangle = CentralAngle(dpoint, fpoint, bpoint);      //角度
            Double tan = R / Math.Sin(Math.PI * CTangle / 2 / 180);//当前点到圆心的距离
            Double result = Math.Sqrt(Math.Abs(Math.Pow(tan, 2) - Math.Pow(R, 2)));
            Double[] returndata = new Double[2];
            returndata[0] = result;                     //位移距离
            // 180 − θ is the turn at the corner, which equals the angle swept by the fillet arc.
            returndata[1] = 180 - CTangle;      //圆心角
            return returndata;
        }

        /// <summary>
        /// 求出由三个点组成的三角形的面积
        /// </summary>
        /// <param name="dpoint"></param>
        /// <param name="fpoint"></param>
        /// <param name="bpoint"></param>
        /// <returns></returns>
        public static double GetTriArea(Position dpoint, Position fpoint, Position bpoint)
        {
            // The area is signed, so its sign gives the turn direction of the three points:
            // (10,0),(0,0),(0,10) gives +50 and the reverse order gives −50.
            return Get_Pline_Area(new System.Collections.Generic.List<Position> { dpoint, fpoint, bpoint });
        }
        /// <summary>
        /// Offsets an outline sideways by dis and returns new points; the input list is only read
        /// and at least two points are needed. Positive dis moves each vertex to the left of the
        /// direction of travel (with y up), negative dis to the right. Interior vertices become the
        /// intersection of their two shifted edges, and arc radii are grown or shrunk by |dis| in a
        /// separate first pass.
        /// </summary>
        public static List<Position> offset_ptarray(List<Position> ptarray, bool closedi, double dis)
        {
            List<Position> offset_pt_array = new List<Position>();
            Position ptpre = new Position(), ptnow, ptnext, ptnew;
            double a11, a22, b11, b22, c11, c22, a1, b1, c1;
            int n = ptarray.Count;
            // The first pass copies every field and adjusts radii. An arc vertex whose neighbours'
            // chord midpoint lies inside the outline gets R + |dis|; any other arc vertex gets R −
            // |dis|, whatever the sign of dis. For example, R 5 with dis −2 becomes 7 or 3.
            for (int k = 0; k < n; k++)
            {
                Position ss = new Position();
                ss.X = ptarray[k].X;
                ss.Y = ptarray[k].Y;
                ss.R = ptarray[k].R;
                ss.A = ptarray[k].A;
                ss.CX = ptarray[k].CX;
                ss.CY = ptarray[k].CY;
                ss.CR = ptarray[k].CR;
                if (ptarray[k].R != 0)
                {
                    if (isTuArc(ptarray, k))
                        ss.R += Math.Abs(dis);
                    else
                        ss.R -= Math.Abs(dis);
                }
                offset_pt_array.Add(ss);
            }
            // This loop covers vertices 1 to n−2. The two ends are handled after the loop, either
            // by wrapping (closed) or by a perpendicular shift (open).
            for (int i = 0; i < n - 2; i++)
            {
                ptpre = ptarray[i + 0];
                ptnow = ptarray[i + 1];
                ptnext = ptarray[i + 2];
                // Each edge is written as a·x + b·y + c = 0 with a = dy, b = −dx and c = y0·dx −
                // x0·dy. Adding dis times the edge length to c moves the line by dis along its
                // left normal (−dy, dx)/length. a1 and c1 hold the shifted constants of the
                // incoming and outgoing edge.
                a11 = ptnow.Y - ptpre.Y;        //for solve intersection point
                a22 = ptnext.Y - ptnow.Y;
                b11 = -(ptnow.X - ptpre.X);
                b22 = -(ptnext.X - ptnow.X);
                c11 = ptpre.Y * (ptnow.X - ptpre.X) - ptpre.X * (ptnow.Y - ptpre.Y);
                c22 = ptnow.Y * (ptnext.X - ptnow.X) - ptnow.X * (ptnext.Y - ptnow.Y);
                a1 = dis * Math.Sqrt(a11 * a11 + b11 * b11) + c11;
                c1 = dis * Math.Sqrt(a22 * a22 + b22 * b22) + c22;
                // This is an exact test for parallel edges; otherwise Cramer's rule solves a11·x +
                // b11·y = −a1 and a22·x + b22·y = −c1. Example: (0,0),(10,0),(10,10) with dis 1
                // shifts the edges to y = 1 and x = 9, so the determinant is 100 and the new
                // vertex is (9,1).
                if (a11 * b22 != a22 * b11)
                {
                    ptnew = new Position();
                    ptnew.X = (b11 * c1 - b22 * a1) / (a11 * b22 - a22 * b11);
                    ptnew.Y = (a22 * a1 - a11 * c1) / (a11 * b22 - a22 * b11);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    // X, Y, A, CX, CY and CR are overwritten on the copy from the first pass,
                    // while its adjusted R is kept.
                    offset_pt_array[i + 1].X = ptnew.X;
                    offset_pt_array[i + 1].Y = ptnew.Y;
                    offset_pt_array[i + 1].A = ptnew.A;
                    offset_pt_array[i + 1].CX = ptnew.CX;
                    offset_pt_array[i + 1].CY = ptnew.CY;
                    offset_pt_array[i + 1].CR = ptnew.CR;
                }
                else
                {
                    // Parallel or repeated-point case: the vertex is moved by dis along the left
                    // normal of the incoming edge, whose direction angle c22 now holds.
                    c22 = Math.Atan2((ptnow.Y - ptpre.Y), (ptnow.X - ptpre.X));
                    ptnew = new Position();
                    ptnew.X = ptnow.X - dis * Math.Sin(c22);
                    ptnew.Y = ptnow.Y + dis * Math.Cos(c22);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    offset_pt_array[i + 1].X = ptnew.X;
                    offset_pt_array[i + 1].Y = ptnew.Y;
                    offset_pt_array[i + 1].A = ptnew.A;
                    offset_pt_array[i + 1].CX = ptnew.CX;
                    offset_pt_array[i + 1].CY = ptnew.CY;
                    offset_pt_array[i + 1].CR = ptnew.CR;
                }
            }
            // For a closed outline, the last vertex is solved with neighbours n−2 and 0, then
            // vertex 0 with neighbours n−1 and 1, by the same line intersection.
            if (closedi == true)
            {
                ptpre = ptarray[n - 2];
                ptnow = ptarray[n - 1];
                ptnext = ptarray[0];
                a11 = ptnow.Y - ptpre.Y;
                a22 = ptnext.Y - ptnow.Y;
                b11 = -(ptnow.X - ptpre.X);
                b22 = -(ptnext.X - ptnow.X);
                c11 = ptpre.Y * (ptnow.X - ptpre.X) - ptpre.X * (ptnow.Y - ptpre.Y);
                c22 = ptnow.Y * (ptnext.X - ptnow.X) - ptnow.X * (ptnext.Y - ptnow.Y);
                a1 = dis * Math.Sqrt(a11 * a11 + b11 * b11) + c11;
                c1 = dis * Math.Sqrt(a22 * a22 + b22 * b22) + c22;
                if (a11 * b22 != a22 * b11)
                {
                    ptnew = new Position();
                    ptnew.X = (b11 * c1 - b22 * a1) / (a11 * b22 - a22 * b11);
                    ptnew.Y = (a22 * a1 - a11 * c1) / (a11 * b22 - a22 * b11);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    offset_pt_array[n - 1].X = ptnew.X;
                    offset_pt_array[n - 1].Y = ptnew.Y;
                    offset_pt_array[n - 1].A = ptnew.A;
                    offset_pt_array[n - 1].CX = ptnew.CX;
                    offset_pt_array[n - 1].CY = ptnew.CY;
                    offset_pt_array[n - 1].CR = ptnew.CR;
                }
                else
                {
                    c22 = Math.Atan2((ptnow.Y - ptpre.Y), (ptnow.X - ptpre.X));
                    ptnew = new Position();
                    ptnew.X = ptnow.X - dis * Math.Sin(c22);
                    ptnew.Y = ptnow.Y + dis * Math.Cos(c22);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    offset_pt_array[n - 1].X = ptnew.X;
                    offset_pt_array[n - 1].Y = ptnew.Y;
                    offset_pt_array[n - 1].A = ptnew.A;
                    offset_pt_array[n - 1].CX = ptnew.CX;
                    offset_pt_array[n - 1].CY = ptnew.CY;
                    offset_pt_array[n - 1].CR = ptnew.CR;
                }
                ptpre = ptarray[n - 1];
                ptnow = ptarray[0];
                ptnext = ptarray[1];
                a11 = ptnow.Y - ptpre.Y;
                a22 = ptnext.Y - ptnow.Y;
                b11 = -(ptnow.X - ptpre.X);
                b22 = -(ptnext.X - ptnow.X);
                c11 = ptpre.Y * (ptnow.X - ptpre.X) - ptpre.X * (ptnow.Y - ptpre.Y);
                c22 = ptnow.Y * (ptnext.X - ptnow.X) - ptnow.X * (ptnext.Y - ptnow.Y);
                a1 = dis * Math.Sqrt(a11 * a11 + b11 * b11) + c11;
                c1 = dis * Math.Sqrt(a22 * a22 + b22 * b22) + c22;
                if (a11 * b22 != a22 * b11)
                {
                    ptnew = new Position();
                    ptnew.X = (b11 * c1 - b22 * a1) / (a11 * b22 - a22 * b11);
                    ptnew.Y = (a22 * a1 - a11 * c1) / (a11 * b22 - a22 * b11);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    offset_pt_array[0].X = ptnew.X;
                    offset_pt_array[0].Y = ptnew.Y;
                    offset_pt_array[0].A = ptnew.A;
                    offset_pt_array[0].CX = ptnew.CX;
                    offset_pt_array[0].CY = ptnew.CY;
                    offset_pt_array[0].CR = ptnew.CR;
                }
                else
                {
                    c22 = Math.Atan2((ptnow.Y - ptpre.Y), (ptnow.X - ptpre.X));
                    ptnew = new Position();
                    ptnew.X = ptnow.X - dis * Math.Sin(c22);
                    ptnew.Y = ptnow.Y + dis * Math.Cos(c22);
                    ptnew.A = ptnow.A;
                    ptnew.CX = ptnow.CX;
                    ptnew.CY = ptnow.CY;
                    ptnew.CR = ptnow.CR;
                    offset_pt_array[0].X = ptnew.X;
                    offset_pt_array[0].Y = ptnew.Y;
                    offset_pt_array[0].A = ptnew.A;
                    offset_pt_array[0].CX = ptnew.CX;
                    offset_pt_array[0].CY = ptnew.CY;
                    offset_pt_array[0].CR = ptnew.CR;
                }
            }
            else
            {
                // For an open outline each end has only one edge, so it is moved by dis along that
                // edge's left normal, the same side as the interior vertices. c22 is taken from
                // the reversed edge direction, which is why the signs differ from the parallel
                // branch.
                ptpre = ptarray[n - 2];
                ptnow = ptarray[n - 1];
                c22 = Math.Atan2((ptpre.Y - ptnow.Y), (ptpre.X - ptnow.X));
                ptnew = new Position();
                ptnew.X = ptnow.X + dis * Math.Sin(c22);
                ptnew.Y = ptnow.Y - dis * Math.Cos(c22);
                ptnew.A = ptnow.A;
                ptnew.CX = ptnow.CX;
                ptnew.CY = ptnow.CY;
                ptnew.CR = ptnow.CR;
                offset_pt_array[n - 1].X = ptnew.X;
                offset_pt_array[n - 1].Y = ptnew.Y;
                offset_pt_array[n - 1].A = ptnew.A;
                offset_pt_array[n - 1].CX = ptnew.CX;
                offset_pt_array[n - 1].CY = ptnew.CY;
                offset_pt_array[n - 1].CR = ptnew.CR;

                ptpre = ptarray[1];
                ptnow = ptarray[0];
                c22 = Math.Atan2((ptnow.Y - ptpre.Y), (ptnow.X - ptpre.X));
                ptnew = new Position();
                ptnew.X = ptnow.X + dis * Math.Sin(c22);
                ptnew.Y = ptnow.Y - dis * Math.Cos(c22);
                ptnew.A = ptnow.A;
                ptnew.CX = ptnow.CX;
                ptnew.CY = ptnow.CY;
                ptnew.CR = ptnow.CR;
                offset_pt_array[0].X = ptnew.X;
                offset_pt_array[0].Y = ptnew.Y;
                offset_pt_array[0].A = ptnew.A;
                offset_pt_array[0].CX = ptnew.CX;
                offset_pt_array[0].CY = ptnew.CY;
                offset_pt_array[0].CR = ptnew.CR;
            }
            return offset_pt_array;
        }

        ///<summary>
        /// 求出多边形的面积
        /// </summary>
        public static double Get_Pline_Area(System.Collections.Generic.List<Position> pt_arrayi)
        {
            // Sums (y_prev + y_i)·(x_i − x_prev)/2 over every edge including the closing one, a
            // signed trapezoid form of the shoelace formula. For the square
            // (0,0),(1,0),(1,1),(0,1), which runs counter-clockwise with y up, the sum is −1; the
            // clockwise order gives +1.
            double Areai = 0;
            try
            {
                // Fewer than three points enclose nothing, so the area is 0.
                if (pt_arrayi.Count < 3) return 0;
                double pi2_y = pt_arrayi[0].Y;
                double pi2_x = pt_arrayi[0].X;
                double pi_x, pi_y;
                for (int i = 1; i < pt_arrayi.Count; i++)
                {
                    pi_x = pt_arrayi[i].X;
                    pi_y = pt_arrayi[i].Y;
                    Areai = Areai + ((pi2_y + pi_y) * (pi_x - pi2_x)) / 2;
                    pi2_x = pi_x;
                    pi2_y = pi_y;
                }
                // Adds the closing edge from the last point back to the first.
                pi_x = pt_arrayi[0].X;
                pi_y = pt_arrayi[0].Y;
                Areai = Areai + ((pi2_y + pi_y) * (pi_x - pi2_x)) / 2;
            }
            catch (Exception e)
            {
                throw e;
            }
            return Areai;
        }
        ///<summary>
        /// 通过解三角方程组求出圆心的坐标
        ///</summary>
        public static bool getArcA(Position pt1, Position pt2, Position pt3,
            ref Position ptc, ref double r)
        {
            // Finds the circumcentre as the crossing of the perpendicular bisectors of pt1–pt2 and
            // pt2–pt3. It writes only ptc.X and ptc.Y and sets r to the distance from the centre
            // to pt2. Example: (1,0),(0,1),(−1,0) give slopes q 1 and k −1, a centre at (0,0) and
            // r 1.
            double x1 = pt1.X, y1 = pt1.Y, x2 = pt2.X, y2 = pt2.Y, x3 = pt3.X, y3 = pt3.Y, xx, yy;
            double k, m, o, p, q, temp;
            // Two y values closer than 1e-6 are treated as equal, because the bisector slope
            // −dx/dy divides by their difference.
            double min = 0.000001;
            bool flag = false;
            // When all three points are level, the method returns false and leaves ptc and r
            // unchanged.
            if (Math.Abs(y1 - y2) < min && Math.Abs(y2 - y3) < min) 	// 三点在同一水平线上
            {
                return flag;
            }
            else if (Math.Abs(y2 - y1) < min)		// y2=y1 此时不能计算出K1
            {
                // pt1–pt2 is horizontal, so its bisector is the vertical line x = (x1+x2)/2, and
                // the centre's y is read off the pt2–pt3 bisector at that x.
                k = -(x3 - x2) / (y3 - y2);
                m = (x2 + x3) / 2;
                p = (y2 + y3) / 2;
                xx = (x2 + x1) / 2;
                yy = k * (xx - m) + p;
            }
            else if (Math.Abs(y3 - y2) < min)	// y3=y2 此时不能计算出K2
            {
                // Mirror case: pt2–pt3 is horizontal, so its bisector is x = (x2+x3)/2 and y comes
                // from the pt1–pt2 bisector.
                q = -(x2 - x1) / (y2 - y1);
                o = (x2 + x1) / 2;
                temp = (y1 + y2) / 2;
                xx = (x3 + x2) / 2;
                yy = q * (xx - o) + temp;
            }
            else	// 无限定条件
            {
                q = -(x2 - x1) / (y2 - y1);		// 斜率K1
                k = -(x3 - x2) / (y3 - y2);		// 斜率K2
                o = (x2 + x1) / 2;
                p = (y2 + y3) / 2;
                temp = (y1 + y2) / 2;
                m = (x2 + x3) / 2;
                // Solves q(x − o) + temp = k(x − m) + p for x, the crossing of the two bisector
                // lines.
                xx = (q * o - k * m + p - temp) / (q - k);
                yy = q * (xx - o) + temp;
            }
            double tx = x2 - xx;
            double ty = y2 - yy;
            temp = tx * tx + ty * ty;
            r = Math.Sqrt(temp);
            ptc.X = xx;
            ptc.Y = yy;
            return true;
        }



        ///<summary>
        /// 根据当前点，前后点得到以当前点为端点切与相邻两点的圆弧
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pointArray"></param>
        public static void GetArcVert(Position pt, Position pt1, Position pt2, List<Position> pointArray)
        {
            // Clears pointArray and fills it with three points: arc start, arc end, centre. When A
            // is "A" and a circle is found, pt lies on a three-point arc and the neighbours
            // themselves become the ends. Otherwise pt is a sharp corner rounded by a fillet of
            // radius pt.R.
            Position a = new Position();
            Position b = new Position();
            Position c = new Position();
            double R = 0;

            // 先采用经典的以3点定圆的方法求弧PtFirst,PtSecond,PtMid
            if ((pt.A == "A") && (getArcA(pt1, pt, pt2, ref c, ref R)))		// 调用函数getArcA
            {
                // This overwrites R on the caller's Position, so later drawing code that reads R
                // gets the fitted radius.
                pt.R = R;
                a = pt1;
                b = pt2;

                pointArray.Clear();
                pointArray.Add(a);
                pointArray.Add(b);
                pointArray.Add(c);
            }
            else
            {
                try
                {
                    //计算三角形的面积
                    double area = GetTriArea(pt1, pt, pt2);
                    //计算当前点到前后点的角度
                    double thetaA = Math.Atan2(pt1.Y - pt.Y, pt1.X - pt.X);
                    double thetaB = Math.Atan2(pt2.Y - pt.Y, pt2.X - pt.X);
                    // Example: corner (0,0), pt1 (10,0), pt2 (0,10), R 2 give thetaA 0, thetaB 90°
                    // and area +50, so detaTheta is 90°. The centre lies 2/sin45° = 2.828 along
                    // 45°, at (2,2), and the tangent distance is 2/tan45° = 2, so the ends are
                    // (2,0) and (0,2).
                    double thetaMid = (thetaA + thetaB) / 2;
                    double detaTheta = thetaA - thetaB;
                    if (area > 0) detaTheta = thetaB - thetaA;
                    double theta_Len = pt.R / Math.Sin(detaTheta / 2);              //计算的是当前点到圆心的距离

                    //圆心x
                    b.X = pt.X + theta_Len * Math.Cos(thetaMid);
                    //圆心y
                    b.Y = pt.Y + theta_Len * Math.Sin(thetaMid);
                    b.R = pt.R;
                    //当前点到切点的距离
                    double tmp = pt.R / Math.Tan(detaTheta / 2);
                    //两个切点  start 0  end 1 圆心 2
                    a.X = pt.X + tmp * Math.Cos(thetaA);
                    a.Y = pt.Y + tmp * Math.Sin(thetaA);
                    c.X = pt.X + tmp * Math.Cos(thetaB);
                    c.Y = pt.Y + tmp * Math.Sin(thetaB);
                    // The order is a (toward pt1), c (toward pt2), then the centre b, matching the
                    // [start, end, centre] layout of the three-point branch.
                    pointArray.Clear();
                    pointArray.Add(a);
                    pointArray.Add(c);
                    pointArray.Add(b);
                }
                catch (Exception e)
                {
                    throw e;        //异常抛出
                }
            }
        }



        /// <summary>
        /// 根据点集生成图形路径
        /// </summary>
        /// <param name="l"></param>
        /// <param name="w"></param>
        /// <param name="PointArray"></param>
        /// <param name="point"></param>
        public static GraphicsPath GetGraphicsPath(float l, float w, List<Position> PointArray, Point point, string matmpr = "", string oclass = "")
        {
            // Builds a closed path with coordinates truncated to int. Walking from index 1, a
            // straight point adds the edge from its predecessor only when that predecessor is
            // straight too. Each rounded point adds its own lead-in line, arc and lead-out line,
            // ending at the neighbour or at a neighbouring arc's tangent point. The edge into
            // point 0 is added after the loop.
            GraphicsPath Gpath = new GraphicsPath();
            try
            {
                int e = PointArray.Count;
                List<Position> pointArray = new List<Position>();
                List<Position> pointArray2 = new List<Position>();
                
                //判断当前点是不是有圆弧
                for (int i = 1; i < e; i++)
                {
                    //如果当前点不是弧
                    if (PointArray[i].R == 0)
                    {
                        //如果当前点是初始点
                        if (i == 1)
                        {
                            //如果原点不是弧
                            if (PointArray[0].R == 0)
                            {
                                Gpath.AddLine(
                                    (int)PointArray[i - 1].X,
                                    (int)PointArray[i - 1].Y,
                                    (int)PointArray[i].X,
                                    (int)PointArray[i].Y);
                            }
                            else
                            {
                                // Point 0 is rounded, so its fillet is computed with point 1 as
                                // pt1 and the last point as pt2. pointArray2 then holds [tangent
                                // toward point 1, tangent toward the last point, centre]. The
                                // first entry starts the edge to point 1, and the rest is used by
                                // the closing step.
                                var start = PointArray[0];
                                var middle = PointArray[1];
                                var end = PointArray[e-1];
                                GetArcVert(start, middle, end, pointArray2);
                                Position ptp = pointArray2[0];
                                Gpath.AddLine(
                                (int)ptp.X,
                                (int)ptp.Y,
                                (int)PointArray[i].X,
                                (int)PointArray[i].Y);
                            }
                        }
                        else if (PointArray[i - 1].R == 0)
                        {
                            // Skipped when point i−1 is rounded, since that point's branch already
                            // drew its lead-out line up to here.
                            Gpath.AddLine(
                                (int)PointArray[i-1].X,
                                (int)PointArray[i-1].Y,
                                (int)PointArray[i].X,
                                (int)PointArray[i].Y);
                        }

 
                    }

                    //如果当前点是弧
                    if (PointArray[i].R != 0)
                    {
                        //存储当前端点信息
                        Position center = PointArray[i];
                        // start and end are the raw neighbours, wrapping to point 0 after the last
                        // point.
                        Position start = PointArray[i - 1];
                        //判断下一点
                        Position end;
                        if (i != e - 1) { end = PointArray[i + 1]; }
                        else
                        {
                            end = PointArray[0];
                        }
                        // pointArray receives [arc start, arc end, centre] for this point; the
                        // same list is cleared and refilled for every rounded point.
                        GetArcVert(center, start, end, pointArray);

                        #region 处理下一点的弧信息
                        //如果下一点也是弧
                        if (end.R != 0)
                        {
                            // The next point is rounded too, so the lead-out line must stop at
                            // that arc's start: its first tangent point, computed with this point
                            // as predecessor.
                            List<Position> pointArray3 = new List<Position>();
                            if (i + 1 < e - 1)
                            {
                                GetArcVert(end, center, PointArray[i + 2], pointArray3);
                            }
                            else
                            {
                                GetArcVert(
                                    end,//当前点
                                    center,//前
                                    PointArray[0],//后
                                    pointArray3//端点
                                    );
                            }
                            end = pointArray3[0];
                        }
                        // The previous point is rounded, so the lead-in line starts at that arc's
                        // end: its second tangent point, computed with this point as successor.
                        if (start.R != 0)
                        {
                            List<Position> pointArray3 = new List<Position>();
                            // When i − 1 is 0, the previous point is point 0, whose predecessor
                            // wraps to the last point.
                            if (i - 1 > 0)
                            {
                                GetArcVert(start, PointArray[i - 2], center, pointArray3); 
                            }
                            else
                            {
                                GetArcVert(start, PointArray[e - 1], center, pointArray3);
                            }
                            start = pointArray3[1];

                        }
    
                        #endregion End 处理下一点的弧信息

                        #region 画弧计算的一些参数
                        //左圆弧端点坐标
                        Position ptp1 = pointArray[0];
                        //右圆弧的端点坐标
                        Position ptp2 = pointArray[1];
                        //圆心坐标
                        int x0 = (int)pointArray[2].X;
                        int y0 = (int)pointArray[2].Y;
                        #endregion

                        // Draws the lead-in straight line from the previous point, or the previous
                        // arc's end, to this arc's start.
                        Gpath.AddLine((int)start.X, (int)start.Y,//当前半径线的端点
                          (int)ptp1.X, (int)ptp1.Y);//端点

                        // Computes the angles of both arc ends around the truncated centre,
                        // converts them to degrees using 3.14159 and moves them into 0..360. GDI+
                        // measures these angles clockwise from +x in y-down screen coordinates.
                        double tanThetaA = Math.Atan2(ptp1.Y - y0, ptp1.X - x0) * 180 / 3.14159;
                        double tanThetaB = Math.Atan2(ptp2.Y - y0, ptp2.X - x0) * 180 / 3.14159;
                        if (tanThetaA < 0)
                            tanThetaA += 360;

                        if (tanThetaB < 0)
                            tanThetaB += 360;
                        //求弧中左右两个端点的夹角
                        var deta_theta = tanThetaB - tanThetaA;
                        // The rectangle side comes from the source point's R, which GetArcVert may
                        // just have replaced with a fitted radius when A is "A".
                        var r1 = PointArray[i].R;
                        int xo = (int)x0 - (int)r1;
                        int yo = (int)y0 - (int)r1;


                        // The sweep is the raw signed difference of the end angles; for example,
                        // ends at 350° and 10° give −340°.
                        Gpath.AddArc(xo, yo, (int)(2 * r1), (int)(2 * r1), Convert.ToSingle(tanThetaA),
                            Convert.ToSingle((deta_theta)));//添加一段弧

                        Gpath.AddLine((int)ptp2.X, (int)ptp2.Y, (int)end.X, (int)end.Y); //添加一条线
                    }
                }

                #region 将最后一个点和第一个点链接起来
                // Closing step: a straight point 0 gets the edge from the last point only when
                // that point is also straight. A rounded last point has already drawn its lead-out
                // line toward point 0.
                if (PointArray[0].R == 0)
                {
                    if (PointArray[e - 1].R == 0)
                    Gpath.AddLine(
                                    (int)PointArray[e - 1].X,
                                    (int)PointArray[e - 1].Y,
                                    (int)PointArray[0].X,
                                    (int)PointArray[0].Y);
                }
                else
                {
                    // Rounded point 0 reuses pointArray2 from the i == 1 branch, which runs only
                    // when point 1 has R 0. The closing step draws the last point's edge to the
                    // tangent toward it, then the arc of point 0.
                    Position end = pointArray2[1];
                    Gpath.AddLine((int)PointArray[e - 1].X,
                        (int)PointArray[e - 1].Y,
                        (int)end.X,
                        (int)end.Y);

                    //左圆弧端点坐标
                    var ptp1 = pointArray2[0];
                    //右圆弧的端点坐标
                    var ptp2 = pointArray2[1];
                    var x0 = (int)pointArray2[2].X;
                    var y0 = (int)pointArray2[2].Y;
                    // Uses the same angle, sweep and rectangle computation as in the loop, with
                    // point 0's radius.
                    double tanThetaA = Math.Atan2(ptp1.Y - y0, ptp1.X - x0) * 180 / 3.14159;
                    double tanThetaB = Math.Atan2(ptp2.Y - y0, ptp2.X - x0) * 180 / 3.14159;
                    if (tanThetaA < 0)
                        tanThetaA += 360;

                    if (tanThetaB < 0)
                        tanThetaB += 360;
                    var deta_theta = tanThetaB - tanThetaA;
                    var r1 = PointArray[0].R;
                    int xo = (int)x0 - (int)r1;
                    int yo = (int)y0 - (int)r1;

                    Gpath.AddArc(xo, yo, (int)(2 * r1), (int)(2 * r1), Convert.ToSingle(tanThetaA),
                        Convert.ToSingle(deta_theta));//添加一段弧
                }
                #endregion
            }
            catch (Exception e)
            {
                throw e;
            }

            return Gpath ;

        }




        /// <summary>
        /// Draws the closed outline straight onto graph with float coordinates, using the corner
        /// scheme of GetGraphicsPath but starting at index 0 and checking each arc's direction.
        /// Point 0 must have R 0, because a rounded point reads its predecessor at index i − 1. A
        /// point whose A is "A" is drawn as a three-point arc through its neighbours with no lead
        /// lines; other rounded points are fillets with lead-in and lead-out lines.
        /// </summary>
        public static void ExcuteGraphics(Graphics graph, Pen pen, float l, float w, List<Position> PointArray, PointF point, string matmpr = "", string oclass = "")
        {
            try
            {
                int e = PointArray.Count;
                List<Position> pointArray = new List<Position>();
                List<Position> pointArray2 = new List<Position>();
                for (int i = 0; i < e; i++)
                {
                    // A straight point draws the edge to its successor only when the successor is
                    // also straight; a rounded successor draws its own lead-in.
                    if (PointArray[i].R == 0)
                    {
                        Position start;
                        Position end;
                        start = PointArray[i];
                        if (i == PointArray.Count - 1)
                            end = PointArray[0];
                        else
                          end = PointArray[i + 1];
                        if (end.R == 0)
                            graph.DrawLine(pen, (float)start.X, (float)start.Y, (float)end.X, (float)end.Y);
                    }
                    if (PointArray[i].R != 0)
                    {
                        Position pt = PointArray[i];
                        Position pt1 = PointArray[i - 1];
                        Position pt2;
                        if (i == e - 1)
                        {
                            pt2 = PointArray[0];

                        }
                        else
                        {
                            pt2 = PointArray[i + 1];

                        }
                        // pointArray gets [arc start, arc end, centre]. A rounded neighbour then
                        // replaces pt2 or pt1 with that neighbour's tangent point, so the lines
                        // run from arc to arc.
                        GetArcVert(pt, pt1, pt2, pointArray);
                        if (pt2.R != 0)
                        {
                            pointArray2 = new List<Position>();
                            if (i + 1 < e - 1)
                            {
                                GetArcVert(pt2, pt, PointArray[i + 2], pointArray2);
                            }
                            else
                            {
                                GetArcVert(pt2, pt, PointArray[0], pointArray2);
                            }
                            pt2 = pointArray2[0];
                        }
                        if (pt1.R != 0)
                        {
                            pointArray2 = new List<Position>();
                            if (i - 1 > 0)
                            {
                                GetArcVert(pt1, PointArray[i - 2], pt, pointArray2);
                            }
                            else
                            {
                                GetArcVert(pt1, PointArray[e - 1], pt, pointArray2);
                            }
                            pt1 = pointArray2[1];

                        }
      
                        Position ptp1 = pointArray[0];//左边点
                        Position ptp2 = pointArray[1];//右边点
                        float x0 = (float)pointArray[2].X;
                        float y0 = (float)pointArray[2].Y;
                        // A three-point arc runs between the neighbours, or the neighbouring arcs'
                        // tangent points, and needs no lead-in line.
                        if (pt.A == "A")
                        {
                            ptp1 = pt1;
                            ptp2 = pt2;
                        }
                        else
                            graph.DrawLine(pen, (float)pt1.X, (float)pt1.Y, (float)ptp1.X, (float)ptp1.Y);

                        // End angles are in degrees, rounded to two decimals and moved into
                        // 0..360. For example, ends at −90° and 0° become 270 and 0, giving a raw
                        // sweep of −270.
                        double tanThetaA = Math.Atan2(ptp1.Y - y0, ptp1.X - x0) * 180 / Math.PI;
                        double tanThetaB = Math.Atan2(ptp2.Y - y0, ptp2.X - x0) * 180 / Math.PI;

                        tanThetaA = Math.Round(tanThetaA, 2);
                        tanThetaB = Math.Round(tanThetaB, 2);
                        if (tanThetaA < 0)
                            tanThetaA += 360;
                        if (tanThetaB < 0)
                            tanThetaB += 360;
                        var deta_theta = tanThetaB - tanThetaA;
                        var r1 = PointArray[i].R;
                        float xo = x0 - (float)r1;
                        float yo = y0 - (float)r1;
                        //通过求一个三角形的面积 用给定的3个点 接着通过求一个圆弧角的中点，然后求三角形的面积，如果两者符号相反，沿着相反的方向画弧
                        double area1 = GetTriArea(pt1, pt, pt2);
                        Position mPoint = new Position();
                        mPoint.X = x0 + r1 * Math.Cos((tanThetaA + deta_theta / 2) * Math.PI / 180);
                        mPoint.Y = y0 + r1 * Math.Sin((tanThetaA + deta_theta / 2) * Math.PI / 180);
                        double area2 = GetTriArea(ptp1, mPoint, ptp2);
                        // Opposite signs mean the proposed arc bulges against the corner's
                        // orientation, so the other sweep between the same ends is taken.
                        if (area1 * area2 < 0)
                        {
                            // Negative sweep: adding 360 gives the complementary arc in the
                            // positive direction. For example, ends at 350° and 10° give −340,
                            // which becomes a 20° sweep starting at 350°.
                            if (deta_theta < 0)
                            {
                                deta_theta += 360;
                                if (deta_theta >= 269.0)
                                {
                                    deta_theta = 360 - deta_theta;
                                    tanThetaA = tanThetaB;
                                }
                            }
                            else
                            {
                                // Positive sweep: the complement is taken and the start is moved
                                // to the other end, so the arc goes the other way around the
                                // circle.
                                deta_theta = 360 - deta_theta;
                                var temp = tanThetaA;
                                tanThetaA = tanThetaB;
                                tanThetaB = temp;
                                if (deta_theta >= 269.0)
                                {
                                    deta_theta = 360 - deta_theta;
                                    tanThetaA = tanThetaB;
                                }
                            }
                        } 
                        else if (deta_theta >= 269.0)
                        {
                            deta_theta = 360 - deta_theta;
                            tanThetaA = tanThetaB;
                        }
                        // The bounding square has side 2R around the centre, with R taken from the
                        // source point, possibly refitted by GetArcVert.
                        graph.DrawArc(pen, xo, yo, (float)(2 * r1), (float)(2 * r1), Convert.ToSingle(tanThetaA),
                            Convert.ToSingle((deta_theta)));
                        // Draws the lead-out line from the arc end to the successor, or to the
                        // next arc's start; three-point arcs skip it.
                        if (pt.A != "A")
                            graph.DrawLine(pen, (float)ptp2.X, (float)ptp2.Y, (float)pt2.X, (float)pt2.Y);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Returns copies of the point at index, its predecessor and its successor, in that order,
        /// wrapping at both ends. Only X, Y, R and A are copied, so edits to the result do not
        /// reach datas. At least two points are needed, since index 0 always reads index 1.
        /// </summary>
        public static List<Position> PointArray(List<Position> datas, int index)
        {
            List<Position> PointArray = new List<Position>();
            try
            {
                Position p = new Position();
                Position p1 = new Position();
                Position p2 = new Position();
                p.X = datas[index].X;
                p.Y = datas[index].Y;
                p.R = datas[index].R;
                p.A = datas[index].A;
                PointArray.Add(p);
                if (index == 0)
                {
                    p1.X = datas[datas.Count - 1].X;
                    p1.Y = datas[datas.Count - 1].Y;
                    p1.R = datas[datas.Count - 1].R;
                    p1.A = datas[datas.Count - 1].A;
                    p2.X = datas[index + 1].X;
                    p2.Y = datas[index + 1].Y;
                    p2.R = datas[index + 1].R;
                    p2.A = datas[index + 1].A;
                }
                else
                    if (index == datas.Count - 1)
                    {
                        p1.X = datas[index - 1].X;
                        p1.Y = datas[index - 1].Y;
                        p1.R = datas[index - 1].R;
                        p1.A = datas[index - 1].A;
                        p2.X = datas[0].X;
                        p2.Y = datas[0].Y;
                        p2.R = datas[0].R;
                        p2.A = datas[0].A;
                    }
                    else
                    {
                        p1.X = datas[index - 1].X;
                        p1.Y = datas[index - 1].Y;
                        p1.R = datas[index - 1].R;
                        p1.A = datas[index - 1].A;
                        p2.X = datas[index + 1].X;
                        p2.Y = datas[index + 1].Y;
                        p2.R = datas[index + 1].R;
                        p2.A = datas[index + 1].A;
                    }
                PointArray.Add(p1);
                PointArray.Add(p2);
            }
            catch (Exception e)
            {
                throw e;
            }
            return PointArray;
        }

        /// <summary>
        ///getPointArray
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static List<Position> getPointArray(string[] datas, double l, double w)
        {
            // Parses "y,x,r" strings: field 0 becomes Y and field 1 becomes X, the same swap as
            // ArrangementShapeRote. A is set only when the array holds exactly five strings, and
            // then to each string's radius text. A string with fewer than three fields throws.
            List<Position> list = new List<Position>();
            try
            {
                int J = 0;
                foreach (var data in datas)
                {
                    Position position = new Position();
                    position.X = Convert.ToDouble(datas[J].Split(',')[1]);
                    position.Y = Convert.ToDouble(datas[J].Split(',')[0]);
                    position.R = Convert.ToDouble(datas[J].Split(',')[2]);
                    if (datas.Length == 5)
                    {
                        position.A = datas[J].Split(',')[2];
                    }
                    list.Add(position);
                    J++;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }
        /// <summary>
        ///getPointArray
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static List<Position> getPointArray(string[] datas)
        {
            // Parses "x,y,r" strings without swapping. A sixth field, when present, goes to A,
            // where GetArcVert and ExcuteGraphics look for the value "A" that marks a three-point
            // arc.
            List<Position> list = new List<Position>();
            try
            {
                int J = 0;
                foreach (var data in datas)
                {
                    Position position = new Position();
                    position.X = Convert.ToDouble(datas[J].Split(',')[0]);
                    position.Y = Convert.ToDouble(datas[J].Split(',')[1]);
                    position.R = Convert.ToDouble(datas[J].Split(',')[2]);
                    if (datas[J].Split(',').Length > 5)
                    {
                        position.A = datas[J].Split(',')[5];
                    }
                    list.Add(position);
                    J++;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }
        /// <summary>
        /// 判断点是否在由一系列坐标点组成的多边形内
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="pt"></param>
        public static bool IsInEdge(List<Position> pts, Position pt)
        {
            // Tests the point against the polygon through the listed vertices only, so arcs are
            // ignored. Coordinates are multiplied by 100 and cast to float for both the polygon
            // and the point.
            PointF[] points = new PointF[pts.Count];
            for (int i = 0; i < pts.Count; i++)
            {
                PointF p = new PointF();
                p.X = (float)pts[i].X * 100f;
                p.Y = (float)pts[i].Y * 100f;
                points[i] = p;
            }
            #region 图形生成器  graphicPath graphicPath
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // AddPolygon closes the shape. With the path's default alternate fill mode, areas
            // enclosed an even number of times count as outside, and IsVisible reports whether the
            // point falls in the filled region.
            path.AddPolygon(points);
            Region region = new Region(path);
            bool bflag = region.IsVisible((float)pt.X * 100, (float)pt.Y * 100);
            #endregion
            return bflag;
        }


        /// <summary>
        /// 判断是否是凸弧
        /// </summary>
        public static bool isTuArc(List<Position> pts, int index)
        {
            // Takes the neighbours of index with wrap-around and reports whether the midpoint of
            // the chord between them lies inside the outline. Example: in the square
            // (0,0),(10,0),(10,10),(0,10) every corner's chord midpoint is (5,5), which is inside,
            // so each corner returns true. offset_ptarray grows the radius on true and shrinks it
            // on false.
            Position p = pts[index];
            Position pre, post;
            if (index == 0)
            {
                pre = pts[pts.Count - 1];
                post = pts[1];
            }
            else
                if (index == pts.Count - 1)
                {
                    pre = pts[pts.Count - 2];
                    post = pts[0];
                }
                else
                {
                    pre = pts[index - 1];
                    post = pts[index + 1];
                }
            Position middleP = new Position();
            middleP.X = (pre.X + post.X) / 2;
            middleP.Y = (pre.Y + post.Y) / 2;
            return IsInEdge(pts, middleP);
        }

        /// <summary>
        /// 通过三点求圆心坐标
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        /// <param name="ptc"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public bool getArcA(Position pt1, Position pt2, Position pt3, 
            Position ptc, double r)
        {
            // Uses the same bisector construction as the static getArcA, but r is a value
            // parameter, so only the return value and the writes to ptc.X and ptc.Y reach the
            // caller. Calls written with ref, as in getArcVert, bind to the static overload
            // instead.
            double x1 = pt1.X, y1 = pt1.Y, x2 = pt2.X, y2 = pt2.Y, x3 = pt3.X, y3 = pt3.Y, xx, yy;
            double k, m, o, p, q, temp;
            double min = 0.000001;
            bool flag = false;
            if (Math.Abs(y1 - y2) < min && Math.Abs(y2 - y3) < min)
            {
                return flag;
                
            }
            else if (Math.Abs(y2 - y1) < min)
            {
                k = -(x3 - x2) / (y3 - y2);
                m = (x2 + x3) / 2;
                p = (y2 + y3) / 2;
                xx = (x2 + x1) / 2;
                yy = k * (xx - m) + p;
                
            }
            else if (Math.Abs(y3 - y2) < min)
            {
                q = -(x2 - x1) / (y2 - y1);
                o = (x2 + x1) / 2;
                temp = (y1 + y2) / 2;
                xx = (x3 + x2) / 2;
                yy = q * (xx - o) + temp;
                
            }
            else	// 无限定条件
            {
                q = -(x2 - x1) / (y2 - y1);		// 斜率K1
                k = -(x3 - x2) / (y3 - y2);		// 斜率K2
                o = (x2 + x1) / 2;
                p = (y2 + y3) / 2;
                temp = (y1 + y2) / 2;
                m = (x2 + x3) / 2;
                xx = (q * o - k * m + p - temp) / (q - k);
                yy = q * (xx - o) + temp;
                
            }
            double tx = x2 - xx;
            double ty = y2 - yy;
            temp = (tx * tx) + (ty * ty);
            r = Math.Abs(temp);
            ptc.X = xx;
            ptc.Y = yy;
            return true;
        }
        /// <summary>
        ///  求出弧的两个端点和圆心
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pointArray"></param>
        /// <returns></returns>
        public int getArcVert(Position pt, Position pt1, Position pt2, List<Position> pointArray)
        {
            // Returns 1 when the three-point circle through pt1, pt and pt2 has a radius within
            // 10% of pt.R, and 0 when it falls back to a fillet of radius pt.R. In both cases
            // pointArray is cleared and filled with [arc start, arc end, centre]. Unlike
            // GetArcVert, it ignores A.
            Position a = new Position();
            Position b = new Position();
            Position c = new Position();
            double R = 0;
            double epsilon;
            int r;
            if (getArcA(pt1, pt, pt2, ref c, ref R))		// 调用函数getArcA
            {
                // Example: pt.R 10 and fitted radius 10.5 give 0.05, so the fitted arc is used and
                // pt.R becomes 10.5; a fitted 12 gives 0.2 and falls through. When pt.R is 0 the
                // ratio is infinite or undefined, so the comparison fails and the fillet path
                // runs.
                epsilon = Math.Abs(1.0 - R / pt.R);	// 三点求出的R与给定R偏差小于10%时采用三点圆弧
                if (epsilon < 0.1)
                {
                    pt.R = R;
                    a = pt1;
                    b = pt2;
                    pointArray.Clear();
                    pointArray.Add(a);
                    pointArray.Add(b);
                    pointArray.Add(c);
                    r = 1;
                    return r;
                }
            }

            //计算三角形的面积
            double area = GetTriArea(pt1, pt, pt2);
            //计算当前点到前后点的角度
            double thetaA = Math.Atan2(pt1.Y - pt.Y, pt1.X - pt.X);
            double thetaB = Math.Atan2(pt2.Y - pt.Y, pt2.X - pt.X);
            // Uses the same fillet construction as GetArcVert; the result is ordered [tangent
            // toward pt1, tangent toward pt2, centre] and the centre's R is left unset.
            double thetaMid = (thetaA + thetaB) / 2;
            double detaTheta = thetaA - thetaB;
            if (area > 0) detaTheta = thetaB - thetaA;
            double theta_Len = pt.R / Math.Sin(detaTheta / 2);              //计算的是当前点到圆心的距离

            //圆心x
            c.X = pt.X + theta_Len * Math.Cos(thetaMid);
            //圆心y
            c.Y = pt.Y + theta_Len * Math.Sin(thetaMid);
            //当前点到切点的距离
            double tmp = pt.R / Math.Tan(detaTheta / 2);
            //两个切点
            a.X = pt.X + tmp * Math.Cos(thetaA);
            a.Y = pt.Y + tmp * Math.Sin(thetaA);
            b.X = pt.X + tmp * Math.Cos(thetaB);
            b.Y = pt.Y + tmp * Math.Sin(thetaB);
            pointArray.Clear();
            pointArray.Add(a);
            pointArray.Add(b);
            pointArray.Add(c);
            r = 0;

            return r;
        }

        ///<summary>
        ///半径补偿求出圆心坐标
        ///</summary>
        ///<return>
        /// 获得圆心坐标
        /// </return>
        public static bool getAreCenterVert(Position pt, Position pt1, Position pt2, Position point)
        {
            // Places point at distance pt.R from pt along the direction toward pt2; for example,
            // pt (0,0), pt2 (10,0) and R 3 give (3,0). Only point.X and point.Y are written, and
            // the method returns true in every case.
            double TanThetaPt2 = Math.Atan2((pt2.Y - pt.Y), (pt2.X - pt.X));
            point.X = pt.X + pt.R * Math.Cos(TanThetaPt2);
            point.Y = pt.Y + pt.R * Math.Sin(TanThetaPt2);
            return true;
        }



    }
}
