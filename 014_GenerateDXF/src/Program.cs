/*
 * Turns the cut outlines of shaped panels listed in a BOM XML file into DXF files, one closed
 * netDxf polyline per panel. Main and generateDXF both select the panel objects, read each panel's
 * Shape string and pass it to generate. generate parses the semicolon-separated points and turns
 * every entry that carries an arc centre into a bulge on its polyline vertex, using the sweep from
 * getArcA1. getShape2 is a separate path: it rescales or clips a shape and expands its rounded
 * corners with getArcVert and getArcA, and both of those use the sign of get_pline_area1 to choose
 * an arc's direction. Position carries points between all these methods, and on the arc-start
 * points these methods produce, its R field holds a sweep angle in radians rather than a radius.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using netDxf;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Objects;
using netDxf.Tables;

namespace GenerateDXF
{
    /// <summary>
    /// Every method is static, and the nested Position type is the working point record for all the
    /// geometry code.
    /// </summary>
    public class Program
    {
      

        /// <summary>
        /// Float-based point record that pairs an outline point with an arc centre, an arc angle
        /// and a string type tag; RType starts as an empty string rather than null.
        /// </summary>
        public class CX_Point
        {
            /// <summary>
            /// 异形槽线的起点和终点
            /// </summary>
            public PointF cxPT { get; set; }
            /// <summary>
            /// 异形槽线的弧心点
            /// </summary>
            public PointF RCenterPT { get; set; }
            /// <summary>
            /// 异形槽线弧心角
            /// </summary>
            public float RLen { get; set; }
            /// <summary>
            /// 异形槽点类型
            /// </summary>
            public string RType = "";
        }
        /// <summary>
        /// Reads the BOM from CNC\crm\bom.xml under the current directory and writes each panel's
        /// DXF into CNC\crm\dxf\, named after the panel's NodeID. A panel without the shape data is
        /// reported and skipped, a failed generate prints nothing, and the final ReadLine keeps the
        /// console open.
        /// </summary>
        static void Main(string[] args)
        {
            List<Position> p = new List<Position>();
            string shape = "0.0,0.0,0.0;762.5,0.0,0.0;762.5,468.8,49.3,713.3,468.8,1;720.3,517.5,0.0;42.3,517.5,49.3,49.3,468.8,1;0.0,468.8,0.0";

            // The paths are joined with backslashes, and the output folder ends with one because
            // generate appends the file name directly.
            string xmlpath = System.Environment.CurrentDirectory + @"\CNC\crm\bom.xml";
            string filedxf = System.Environment.CurrentDirectory + @"\CNC\crm\dxf\";

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(xmlpath);
            // The // steps match descendants at any depth, so an Object counts wherever it sits
            // below a SingleGroup, as long as its ObjType attribute equals the given value
            // exactly.
            XmlNodeList xmlNodes = xmldoc.SelectNodes("SceneBOM//ComposeGroup//SingleGroup//Object[@ObjType='异形板']");
            foreach (XmlNode node in xmlNodes)
            {
                XmlNode shapeNode = node.SelectSingleNode("CutShape");
                string pointData = null;
                try
                {
                    // A missing CutShape element and a missing Shape attribute both throw here.
                    // The catch turns either case into the console message and leaves pointData
                    // null.
                    pointData = shapeNode.Attributes["Shape"].Value;
                }
                catch
                {

                    Console.WriteLine(node.Attributes["NodeID"].Value + "失败缺少Shape数据");
                }
                if (pointData != null)
                {
                    // generate catches its own errors and returns false, so one bad panel does not
                    // stop the loop.
                    bool state = generate(pointData, node.Attributes["NodeID"].Value, filedxf);
                    if (state)
                    {
                        Console.WriteLine(node.Attributes["NodeID"].Value + "成功");
                    }
                   
                }

            }

            Console.ReadLine();

        }


        /// <summary>
        /// Batch form of Main that takes the XML path and an output folder and returns a status
        /// string. Files are named after each panel's CncCode Code attribute instead of its NodeID,
        /// and "1" means a panel had no CutShape element.
        /// </summary>
        public static string generateDXF(string inputfile, string outputfile)
        {
            try
            {
                // state holds only the latest generate result, while failed stays set once any
                // panel fails. With no matching panels, state stays false and the result is "2".
                bool state = false;
                bool failed = false;
                string xmlpath = inputfile;

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(xmlpath);
                XmlNodeList xmlNodes = xmldoc.SelectNodes("SceneBOM//ComposeGroup//SingleGroup//Object[@ObjType='异形板']");
                if (xmlNodes == null) return "1";
                foreach (XmlNode node in xmlNodes)
                {
                    XmlNode shapeNode = node.SelectSingleNode("CutShape");
                    XmlNode cncNode = node.SelectSingleNode("CncCode");
                    // Returning here abandons the remaining panels, but DXF files already written
                    // for earlier panels stay on disk.
                    if (shapeNode == null) return "1";
                    string pointData = null;
                    try
                    {
                        pointData = shapeNode.Attributes["Shape"].Value;
                    }
                    catch
                    {

                        state = false;
                        failed = true;
                    }
                    if (pointData != null)
                    {
                        // A missing CncCode element or Code attribute throws here, and the outer
                        // catch then returns the exception message instead of a status code.
                        state = generate(pointData, cncNode.Attributes["Code"].Value, outputfile);
                        if (!state)
                        {
                            failed = true;
                        }

                    }

                }



                // "0" only when every panel produced its DXF, "2" when any failed. Any exception
                // returns its message instead.
                return state && !failed ? "0" : "2";
            }
            catch (Exception ex)
            {

                return ex.Message;
            }

        }
        /// <summary>
        /// 生成DXF
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool generate(string shape, string filename, string fileurl)
        {

            // Each entry is either X,Y for a straight corner or X,Y,R,cx,cy,Type for a corner
            // whose outgoing segment is an arc around (cx, cy); three or four fields leave R at 0
            // and ignore the extra values. A null shape, a non-numeric field, an entry of one or
            // exactly five fields, or an I/O error is caught and returns false.
            try
            {
                string savefilename = fileurl;

                // fileurl is used as a plain prefix, so it must end with a path separator for the
                // file to land inside the folder created here.
                if (!Directory.Exists(savefilename))
                {
                    Directory.CreateDirectory(savefilename);
                }
                List<Position> p1 = new List<Position>();
                string[] str1 = shape == null ? null : shape.Split(';');

                for (int i = 0; i < str1.Length; i++)
                {
                    string str = str1[i];

                    var position = new Position();

                    position.X = Convert.ToDouble(str.Split(',')[0]);
                    position.Y = Convert.ToDouble(str.Split(',')[1]);

                    // More than four fields marks an arc entry. With exactly five fields, index 5
                    // is out of range and the catch returns false.
                    if (str.Split(',').Length > 4)
                    {
                        position.cx = Convert.ToDouble(str.Split(',')[3]);
                        position.cy = Convert.ToDouble(str.Split(',')[4]);
                        position.R = Convert.ToDouble(str.Split(',')[2]);
                        position.Type = Convert.ToInt32(str.Split(',')[5]);
                    }
                    else
                    {

                        position.R = 0;
                    }

                    p1.Add(position);

                }

                var res = new LwPolyline();



                for (var j = 0; j < p1.Count; j++)
                {



                    // The vertex is added before its bulge is set, so index j always exists in
                    // res.Vertexes.
                    res.Vertexes.Add(new LwPolylineVertex(p1[j].X, p1[j].Y));
                    //如果有半径
                    if (p1[j].R != 0)
                    {
                        // R acts only as a flag here: the bulge depends on the sweep angle alone,
                        // and the radius follows from the centre and the two end points.
                        Position pp = new Position();
                        Position pp1 = new Position();
                        Position pp2 = new Position();

                        // The values pass through float, so the angle computation works with about
                        // seven significant digits.
                        pp.X = (float)p1[j].X;
                        pp.Y = (float)p1[j].Y;

                        pp2.X = (float)p1[j].cx;
                        pp2.Y = (float)p1[j].cy;
                        pp2.R = (float)p1[j].R;
                        pp2.Type = p1[j].Type;
                        // An arc segment ends at the next point; on the last entry that is the first point (the polyline is closed).
                        pp1.X = (float)p1[(j + 1) % p1.Count].X;
                        pp1.Y = (float)p1[(j + 1) % p1.Count].Y;

                        Position[] a1 = new Position[3];

                        // Example: vertex (10,0), centre (0,0) and next vertex (0,10) give a sweep
                        // of π/2 and a bulge of tan(π/8) ≈ 0.414, a counterclockwise quarter
                        // circle; the reverse order gives −0.414. Because the sweep lies in (−π,
                        // π], each arc takes the shorter way round, at most a half circle.
                        double ang = getArcA1(pp2, pp, pp1);
                        res.Vertexes[j].Bulge = Math.Tan(ang / 4);

                    }



                }

                // Closing the polyline adds the segment from the last vertex back to the first,
                // and that is where the last entry's bulge applies.
                res.IsClosed = true;
                var doc = new DxfDocument();
                doc.AddEntity(res);

                doc.Save(savefilename + filename + ".dxf");
                return true;
            }
            catch (Exception ex)
            {

                return false;
            }

        }


        /// <summary>
        /// 由起止角计算凸度
        /// </summary>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        /// <returns></returns>

        public static double GetBulge(double startAngle, double endAngle)
        {
            // The sweep runs counterclockwise from startAngle to endAngle in radians, and a
            // negative difference is wrapped once by 2π. Example: start 3π/2 and end π/2 give −π,
            // which wraps to π, so the bulge is 1, a half circle.
            var epsilon = endAngle - startAngle;
            if (epsilon < 0)
            {
                epsilon = 2 * Math.PI + epsilon;
            }
            double b = 0.0;
            b = Math.Tan(epsilon / 4);
            return b;
        }


        /// <summary>
        /// 转异形
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="listposition"></param>
        /// <param name="swapxy"></param>
        /// <param name="cutl"></param>
        /// <param name="cutd"></param>

        public static bool getShape2(string shape, List<Position> listposition, bool swapxy = false, double cutl = 0, double cutd = 0)
        {
            // Appends the processed points to listposition, which the caller owns and may pass in
            // non-empty. Returns false only for a null shape or an outline of zero width or
            // height; a malformed entry throws out of the method.
            string[] str1 = shape == null ? null : shape.Split(';');

            if (str1 == null) return false;
            List<Position> listposition1 = new List<Position>();
            for (int i = 0; i < str1.Length; i++)
            {
                string s1 = str1[i];
                Position p1 = new Position();
                p1.X = Convert.ToDouble(s1.Split(',')[0]);
                p1.Y = Convert.ToDouble(s1.Split(',')[1]);
                // Unlike in generate, every entry needs a third field. Entries with more than four
                // fields also need a sixth, and only the value "A" there sets Type 1; every other
                // entry keeps Type 0.
                p1.R = Convert.ToDouble(s1.Split(',')[2]);
                if (s1.Split(',').Length > 4)
                {
                    if (s1.Split(',')[5] == "A") p1.Type = 1;
                }
                else
                    p1.Type = 0;


                listposition1.Add(p1);
            }

            //计算原多边形的最小坐标及宽,高
            Position p2 = getMinPt(listposition1);
            Position p3 = getMaxPt(listposition1);
            double xlen = p3.X - p2.X, ylen = p3.Y - p2.Y;
            if (xlen == 0 || ylen == 0) return false;

            //如果指定切割长度小于原长度则多边形收缩，否则多边形移动
            if (cutl > 0 && cutd > 0)
            {
                // If either target size exceeds the outline, both axes are stretched independently
                // to fill the box from the origin; otherwise the outline is moved to the origin
                // and clipped. Example: a 100 × 50 outline with cutl 200 and cutd 50 doubles each
                // X and keeps Y. With cutl 80 and cutd 40, it is moved, and any X above 80 or Y
                // above 40 is set to that limit. If cutl or cutd is not positive, the coordinates
                // stay as parsed.
                if (cutl > xlen || cutd > ylen)
                {
                    for (int j = 0; j < listposition1.Count; j++)
                    {
                        listposition1[j].X = (listposition1[j].X - p2.X) * cutl / xlen;
                        listposition1[j].Y = (listposition1[j].Y - p2.Y) * cutd / ylen;
                    }
                }
                else
                {
                    for (int j = 0; j < listposition1.Count; j++)
                    {
                        listposition1[j].X = listposition1[j].X - p2.X;
                        listposition1[j].Y = listposition1[j].Y - p2.Y;
                        if (listposition1[j].X > cutl) listposition1[j].X = cutl;
                        if (listposition1[j].Y > cutd) listposition1[j].Y = cutd;
                    }
                }
            }

            int i1 = 0;
            while (i1 < listposition1.Count)
            {
                // Straight entries are appended by reference, so a later change to that entry's R
                // also changes the output point.
                if (listposition1[i1].R == 0)
                {
                    //无切割半径，即为直线线段
                    listposition.Add(listposition1[i1]);

                }
                else if (listposition1[i1].R != 0 && listposition1[i1].Type == 0)
                {
                    //外弧  (内切割半径） ，通过计算获取外弧的起始和终点
                    //外弧数据为外轮廓线和2个切割点
                    Position pt = listposition1[i1];
                    Position pt1;
                    // Neighbours wrap around, so the first corner's previous point is the last
                    // entry and the last corner's next point is the first.
                    if (i1 == 0) pt1 = listposition1[listposition1.Count - 1]; else pt1 = listposition1[i1 - 1];
                    Position pt2;
                    if (i1 == listposition1.Count - 1) pt2 = listposition1[0]; else pt2 = listposition1[i1 + 1];
                    Position[] pointArray = new Position[3];
                    // The rounded corner is replaced by its two tangent points, and the first one
                    // carries the signed sweep in R.
                    getArcVert(pt, pt1, pt2, pointArray);

                    Position ptn1 = pointArray[0];
                    Position ptn2 = pointArray[1];

                    listposition.Add(ptn1);
                    listposition.Add(ptn2);

                }
                else if (listposition1[i1].R != 0 && listposition1[i1].Type == 1)
                {
                    //内弧（起始：6     圆弧线起终点   圆弧切割点  终点：1）计算获取内弧对应的起始点和终点
                    //内弧是由外弧的2个切割点和上一组外弧的终点形成的
                    Position pt = listposition1[i1];
                    Position pt1;
                    if (i1 == 0) pt1 = listposition1[listposition1.Count - 1]; else pt1 = listposition1[i1 - 1];
                    Position pt2;
                    if (i1 == listposition1.Count - 1) pt2 = listposition1[0]; else pt2 = listposition1[i1 + 1];
                    Position ptc = new Position();
                    double r = 0;
                    // A Type 1 entry is a point on the arc. The circle through the previous,
                    // current and next entries gives the sweep, which is stored on the last output
                    // point so that the arc runs from there to the next entry; the Type 1 point
                    // itself is not output.
                    if (getArcA(pt1, pt, pt2, ref ptc, ref r))
                    {
                        if (listposition.Count == 0)
                        {
                            // When nothing has been output yet, the previous entry is emitted
                            // first as the arc start. When i1 is 0 that entry is the last input
                            // entry, and setting its R to 0 also makes the loop emit it again
                            // later as a straight point.
                            pt1.R = 0;
                            listposition.Add(pt1);

                        }

                        listposition[listposition.Count - 1].R = ptc.R;
                    }
                    else
                    {
                        // getArcA fails only when all three points share a Y within 1e-6, and the
                        // point is then kept as a straight corner.
                        pt.R = 0;
                        listposition.Add(pt);
                        //无切割半径，即为直线线段
                    }
                }
                i1++;
            }


            return true;
        }
        public static double getArcVert1(Position pt, Position pt1, Position pt2)
        {
            // Uses the same construction as getArcVert but only returns angle3 − angle2, after
            // negating angle2 for Type 1. It does not run getArcVert's side-of-chord check, so its
            // value can differ from the sweep getArcVert stores.
            Position lt = new Position();
            Position lt1 = new Position();
            Position ptc = new Position();

            double direction = getTriArea(pt1, pt, pt2);
            //第1切点
            double angle2 = Math.Atan2((pt1.Y - pt.Y), (pt1.X - pt.X));
            //第2切点
            double angle3 = Math.Atan2((pt2.Y - pt.Y), (pt2.X - pt.X));

            double AngleAvg = (angle2 + angle3) / 2;
            double Angle = angle2 - angle3;
            if (direction > 0) Angle = angle3 - angle2;

            //计算弧心点    
            double dis = pt.R / Math.Sin(Angle / 2);
            ptc.X = pt.X + dis * Math.Cos(AngleAvg);
            ptc.Y = pt.Y + dis * Math.Sin(AngleAvg);
            ptc.R = 0;

            //计算弧长起点
            double dis1 = pt.R / Math.Tan(Angle / 2);
            lt.X = pt.X + dis1 * Math.Cos(angle2);
            lt.Y = pt.Y + dis1 * Math.Sin(angle2);
            //计算弧长终点
            lt1.X = pt.X + dis1 * Math.Cos(angle3);
            lt1.Y = pt.Y + dis1 * Math.Sin(angle3);
            lt1.R = 0;

            //重新计算弧起点和终点的角度  
            angle2 = Math.Atan2((lt.Y - ptc.Y), (lt.X - ptc.X));
            angle3 = Math.Atan2((lt1.Y - ptc.Y), (lt1.X - ptc.X));
            if (pt.Type == 1)
            {
                angle2 = -angle2;
            }
            Angle = angle3 - angle2;
            //判断角度是否合理
            //使用交叉相乘法判断弧线的正负                       

            Position ptx = new Position();
            ptx.X = ptc.X + pt.R * (double)Math.Cos(angle2 + Angle / 2);
            ptx.Y = ptc.Y + pt.R * (double)Math.Sin(angle2 + Angle / 2);
            double interp = getTriArea(lt, ptx, lt1);

            return Angle;
        }

      
        public static double getArcA1(Position ptc, Position pt1, Position pt3)
        {
            // Angles are measured around ptc, to pt1 for the start and to pt3 for the end; a
            // positive result means a counterclockwise arc. Example: a start at 170° and an end at
            // −170° give −340° raw, which becomes +20°.
            double startangle = Math.Atan2((pt1.Y - ptc.Y), (pt1.X - ptc.X));
            double endangle = Math.Atan2((pt3.Y - ptc.Y), (pt3.X - ptc.X));

            // Atan2 gives values in (-π, π], so the raw difference lies in (-2π, 2π). It is brought
            // into (-π, π], the arc's own sweep, before its sign is used for the bulge.
            double c = endangle - startangle;
            if (c > Math.PI) c -= 2 * Math.PI;
            if (c <= -Math.PI) c += 2 * Math.PI;

            return c;
        }
        //计算2个切点和圆心值
        public static void getArcVert(Position pt, Position pt1, Position pt2, Position[] pointArray)
        {
            // Rounds the corner pt with radius pt.R between its neighbours pt1 and pt2. It fills
            // pointArray, which needs at least three slots, with the tangent point on the pt1 edge
            // (its R set to the signed sweep), the tangent point on the pt2 edge and the arc
            // centre.
            Position lt = new Position();
            Position lt1 = new Position();
            Position ptc = new Position();

            // get_pline_area1 is positive for clockwise order, so direction > 0 means the outline
            // turns clockwise at pt.
            double direction = getTriArea(pt1, pt, pt2);
            //第1切点
            double angle2 = Math.Atan2((pt1.Y - pt.Y), (pt1.X - pt.X));
            //第2切点
            double angle3 = Math.Atan2((pt2.Y - pt.Y), (pt2.X - pt.X));

            double AngleAvg = (angle2 + angle3) / 2;
            double Angle = angle2 - angle3;
            if (direction > 0) Angle = angle3 - angle2;

            //计算弧心点    
            double dis = pt.R / Math.Sin(Angle / 2);
            // The centre lies on the bisector at R / sin(half the corner angle) from the corner,
            // and each tangent point lies at R / tan(half angle) along its edge. Example: the
            // corner (0,0) between (10,0) and (0,10) with R 2 gives direction 50, Angle π/2,
            // centre (2,2) and tangent points (2,0) and (0,2).
            ptc.X = pt.X + dis * Math.Cos(AngleAvg);
            ptc.Y = pt.Y + dis * Math.Sin(AngleAvg);
            ptc.R = 0;

            //计算弧长起点
            double dis1 = pt.R / Math.Tan(Angle / 2);
            lt.X = pt.X + dis1 * Math.Cos(angle2);
            lt.Y = pt.Y + dis1 * Math.Sin(angle2);
            //计算弧长终点
            lt1.X = pt.X + dis1 * Math.Cos(angle3);
            lt1.Y = pt.Y + dis1 * Math.Sin(angle3);
            lt1.R = 0;

            //重新计算弧起点和终点的角度  
            angle2 = Math.Atan2((lt.Y - ptc.Y), (lt.X - ptc.X));
            angle3 = Math.Atan2((lt1.Y - ptc.Y), (lt1.X - ptc.X));
            // The raw difference comes first; in the example it is π − (−π/2) = 3π/2, and its
            // midpoint (3.41, 3.41) lies on the far side of the chord.
            Angle = angle3 - angle2;
            //判断角度是否合理
            //使用交叉相乘法判断弧线的正负                       

            Position ptx = new Position();
            ptx.X = ptc.X + pt.R * (double)Math.Cos(angle2 + Angle / 2);
            ptx.Y = ptc.Y + pt.R * (double)Math.Sin(angle2 + Angle / 2);
            double interp = getTriArea(lt, ptx, lt1);


            // A midpoint on the opposite side of the chord from the corner's turn means the arc
            // goes the wrong way round. Negative angles are then moved into [0, 2π) and the sweep
            // is taken again, and if it is still wrong it is negated. In the example, angle2
            // becomes 3π/2, the sweep −π/2 puts the midpoint at (0.59, 0.59) near the corner, and
            // that clockwise quarter turn is kept.
            if (direction * interp < 0)
            {
                if (angle2 < 0) angle2 = Math.PI * 2 + angle2;
                if (angle3 < 0) angle3 = Math.PI * 2 + angle3;
                Angle = angle3 - angle2;

                ptx.X = ptc.X + pt.R * (double)Math.Cos(angle2 + Angle / 2);
                ptx.Y = ptc.Y + pt.R * (double)Math.Sin(angle2 + Angle / 2);
                interp = getTriArea(lt, ptx, lt1);
                if (direction * interp < 0) Angle = -Angle;
            }

            lt.R = Angle;
            pointArray[0] = lt;
            pointArray[1] = lt1;
            pointArray[2] = ptc;


        }
        //计算弧心点和半径
        public static bool getArcA(Position pt1, Position pt2, Position pt3, ref Position ptc, ref double r)
        {
            // Finds the circle through pt1, pt2 and pt3 by intersecting the perpendicular
            // bisectors of pt1–pt2 and pt2–pt3. It writes the centre into ptc and the radius into
            // r, and sets ptc.R to the signed sweep from pt1 to pt3 that passes through pt2. ptc
            // must not be null, because its fields are set rather than the object replaced.
            double x1 = pt1.X, y1 = pt1.Y, x2 = pt2.X, y2 = pt2.Y, x3 = pt3.X, y3 = pt3.Y, x, y;
            double maxdouble = 0.000001;
            bool ret = false;
            // When both pairs are level in Y there is no bisector slope to intersect, and this is
            // the only case that returns false.
            if (Math.Abs(y1 - y2) < maxdouble && Math.Abs(y2 - y3) < maxdouble)
            {
                return ret;
            }
            double k1, k2, k3, m1, n1, q1, q2;

            //顶点y坐标y1相同，则y坐标为直线的中点横坐标和y
            if (Math.Abs(y2 - y1) < maxdouble)
            {
                // A level pt1–pt2 pair has a vertical bisector at x = (x1 + x2) / 2, which is put
                // into the other bisector's line equation.
                k2 = -(x3 - x2) / (y3 - y2); m1 = (x2 + x3) / 2; n1 = (y2 + y3) / 2;
                x = (x2 + x1) / 2; y = (k2) * (x - m1) + n1;
            }
            else if (Math.Abs(y3 - y2) < maxdouble)
            {
                k1 = -(x2 - x1) / (y2 - y1); m1 = (x1 + x2) / 2; n1 = (y1 + y2) / 2;
                x = (x3 + x2) / 2; y = k1 * (x - m1) + n1;
            }
            else
            {
                // Each bisector is y = k(x − midpoint x) + midpoint y, with k the negative
                // reciprocal of the chord slope, and equating the two bisectors gives x. Example:
                // (1,0), (0,1) and (−1,0) give k1 = 1, k2 = −1 and the centre (0,0), with r = 1.
                k1 = -(x2 - x1) / (y2 - y1); k2 = -(x3 - x2) / (y3 - y2); m1 = (x1 + x2) / 2;
                n1 = (x2 + x3) / 2; q1 = (y1 + y2) / 2; q2 = (y2 + y3) / 2;
                x = (k1 * m1 - k2 * n1 + q2 - q1) / (k1 - k2); y = k1 * (x - m1) + q1;
            }
            //计算半径

            double mx = x2 - x; double my = y2 - y; double mxmy = mx * mx + my * my;
            r = Math.Sqrt(mxmy);
            ptc.X = x;
            ptc.Y = y;


            //计算角度差    经过三点计算弧长度
            double angle2 = Math.Atan2((pt1.Y - ptc.Y), (pt1.X - ptc.X));
            double angle3 = Math.Atan2((pt3.Y - ptc.Y), (pt3.X - ptc.X));

            double Angle = angle3 - angle2;
            //判断角度是否合理
            //使用交叉相乘法判断弧线的正负   
            double AngleType = getTriArea(pt1, pt2, pt3);
            Position ptx = new Position();
            ptx.X = x + r * (double)Math.Cos(angle2 + Angle / 2);
            ptx.Y = y + r * (double)Math.Sin(angle2 + Angle / 2);
            double interp = getTriArea(pt1, ptx, pt3);

            // The side-of-chord check from getArcVert keeps the arc passing through pt2. In the
            // example, the raw sweep π puts the midpoint at (0,1), on pt2's side, so ptc.R stays
            // π.
            if (AngleType * interp < 0)
            {
                if (angle3 < 0) angle3 = Math.PI * 2 + angle3;
                if (angle2 < 0) angle2 = Math.PI * 2 + angle2;

                Angle = angle3 - angle2;
                ptx.X = x + r * (double)Math.Cos(angle2 + Angle / 2);
                ptx.Y = y + r * (double)Math.Sin(angle2 + Angle / 2);
                interp = getTriArea(pt1, ptx, pt3);
                if (AngleType * interp < 0) Angle = -Angle;
            }




            ptc.R = Angle;
            return true;
        }


        //计算面积
        public static double getTriArea(Position pt1, Position pt2, Position pt3)
        {
            // Signed area of the triangle; callers use only its sign, as the turn direction of pt1
            // → pt2 → pt3.
            Position[] larr = new Position[3];
            larr[0] = pt1;
            larr[1] = pt2;
            larr[2] = pt3;
            return get_pline_area1(larr);

        }
        public static double get_pline_area1(Position[] pt_arrayi)
        {

            double detsum = 0.0;
            // Sums the trapezoids (y_prev + y_i)(x_i − x_prev)/2 around the closed polygon, which
            // is the shoelace area with the opposite sign, positive for clockwise order with Y up.
            // Example: (10,0), (0,0), (0,10) gives 0 + 0 + 50 = 50. Fewer than three points return
            // 0.
            if (pt_arrayi.Length < 3) return 0;
            double up;
            double xi3;
            double yi;
            double xi_1;

            //算法1
            double totalArea = 0.0;
            up = pt_arrayi[0].Y;
            xi_1 = pt_arrayi[0].X;
            for (var i = 1; i < pt_arrayi.Length; i++)
            {
                xi3 = pt_arrayi[i].X;
                yi = pt_arrayi[i].Y;
                totalArea += (up + yi) * (xi3 - xi_1) / 2;
                xi_1 = xi3;
                up = yi;
            }
            // The closing edge from the last point back to the first completes the polygon.
            xi3 = pt_arrayi[0].X;
            yi = pt_arrayi[0].Y;
            totalArea += (up + yi) * (xi3 - xi_1) / 2;

            return totalArea;
        }




        public static Position getMinPt(List<Position> VertList)
        {
            // Minimum X and minimum Y are found independently, so the result is the bounding-box
            // corner and need not be an input point; an empty list gives (0,0).
            Position p = new Position();
            p.X = 0;
            p.Y = 0;
            p.R = 0;
            if (VertList.Count == 0)
                return p;
            double xmin = VertList[0].X;
            double ymin = VertList[0].Y;

            for (var i = 1; i < VertList.Count; i++)
            {

                if (VertList[i].X < xmin)
                    xmin = VertList[i].X;
                if (VertList[i].Y < ymin)
                    ymin = VertList[i].Y;
            }
            p.X = xmin;
            p.Y = ymin;
            return p;
        }
        public static Position getMaxPt(List<Position> VertList)
        {
            // Mirrors getMinPt with maxima, with xmin and ymin holding the running maxima.
            Position p = new Position();
            p.X = 0;
            p.Y = 0;
            p.R = 0;
            if (VertList.Count == 0)
                return p;
            double xmin = VertList[0].X;
            double ymin = VertList[0].Y;

            for (var i = 1; i < VertList.Count; i++)
            {

                if (VertList[i].X > xmin)
                    xmin = VertList[i].X;
                if (VertList[i].Y > ymin)
                    ymin = VertList[i].Y;
            }
            p.X = xmin;
            p.Y = ymin;
            return p;
        }
        /// <summary>
        /// R holds a corner or arc radius on input, but a signed sweep in radians on the arc-start
        /// points made by getArcVert, getArcA and getShape2. cx and cy are filled only by generate.
        /// Type is the parsed sixth field in generate, and in getShape2 it is 1 for entries tagged
        /// "A".
        /// </summary>
        public class Position
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double R { get; set; }
            public double cx { get; set; }
            public double cy { get; set; }
            public int Type { get; set; }


        }
    }


    /// <summary>
    /// Numbering starts at 1, so default(PointHType) is 0 and matches no member; only Line carries
    /// a Description attribute.
    /// </summary>
    public enum PointHType
    {

        /// <summary>
        /// 直线
        /// </summary>
        [Description("直线")]
        Line = 1,

        /// <summary>
        /// 外圆弧
        /// </summary>
        OutCricle = 2,


        /// <summary>
        /// 内圆弧
        /// </summary>
        InCricle = 3,
    }
}
