/*
 * Builds outlines of a closed contour of PointH vertices whose corners are plain (Line), rounded
 * inward (InCricle) or bridged by an outer arc (OutCricle). N_SetPointsIsArc must run first: it
 * fills each arc point's tangent points, centre, radius and angles through CalToolArc. The drawing
 * and path methods then read those fields. They walk the list once, and each vertex emits the
 * piece of outline that ends at it, measured from its cyclic predecessor. GetXMLData and
 * SetXMLData map the corner kind to XML attributes. N_PathIsLine and N_PathIsArc build bands of a
 * given width around one segment or arc, and CalMenhode computes a fillet's tangent points, centre
 * and angle range for a single corner.
 */
using CXML_XMLHelper;
using CXMTWall;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace ScenseBase
{
    /// <summary>
    /// 绘图辅助类
    /// </summary>
    public class Helper_DrawGraph
    {
        /// <summary>
        /// 并行锁对象
        /// </summary>
        public static Object callock = new Object();
        /// <summary>
        /// 设置点的是否是弧线点，以及圆心坐标和起点终点坐标
        /// </summary>
        /// <param name="allPTs">所有点的集合</param>   
        public static void N_SetPointsIsArc(List<PointH> allPTs)
        {
            #region 计算有弧线的其弧线起始点
            //求出有弧度的弧线起始点                  
            for (int i = 0; i < allPTs.Count; i++)
            {
                PointH optPT = allPTs[i];
                PointH lastPT, nextPT;
                // Neighbours wrap around, so the list is a closed loop: point 0's predecessor is
                // the last point, and the last point's successor is point 0. An empty list skips
                // the loop, but a single point fails here, because index 1 is out of range.
                if (i == 0)
                {
                    lastPT = allPTs.Last();
                    nextPT = allPTs[i + 1];
                }
                else if (i == allPTs.Count - 1)
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs.First();
                }
                else
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs[i + 1];
                }
                // Inward corners with no radius get 1000. Each is handed, with both neighbours, to
                // CalToolArc.SetInCirCleArc. The drawing methods later read N_CutStartPT,
                // N_CutEndPT, N_RCenterPT, N_StartAng and N_EndAng of such points.
                if (optPT.N_Type == PointHType.InCricle)
                {
                    optPT.N_Radius = optPT.N_Radius == 0 ? 1000 : optPT.N_Radius;
                    CalToolArc.SetInCirCleArc(optPT, lastPT, nextPT, optPT.N_Radius);
               }
                else
                {
                    // Every point that is not an inward corner, OutCricle included, leaves this
                    // pass with radius 0. An outer arc whose diameter stays at 0 is skipped by the
                    // drawing methods.
                    optPT.N_Radius = optPT.N_Radius = 0;
                }
            }
            //求出无弧度的弧线起始点和末端点               
            for (int i = 0; i < allPTs.Count; i++)
            {
                // This second pass must follow the first, because it reads the tangent points that
                // the first pass produced for inward corners.
                PointH optPT = allPTs[i];
                PointH lastPT, nextPT;
                if (i == 0)
                {
                    lastPT = allPTs.Last();
                    nextPT = allPTs[i + 1];
                }
                else if (i == allPTs.Count - 1)
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs.First();
                }
                else
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs[i + 1];
                }
                // Only OutCricle points do work here; Line and InCricle points fall through the
                // switch unchanged.
                switch (optPT.N_Type)
                {
                    case PointHType.OutCricle:
                        // When a neighbour is an inward corner, its tangent end (or start) point
                        // replaces it, so the outer arc meets the trimmed end of that rounded
                        // corner instead of its vertex. A new PointH carries those coordinates,
                        // and the neighbour in the list is not passed on.
                        if (lastPT.N_Type == PointHType.InCricle)
                        {
                            lastPT = new PointH(lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y);
                        }
                        if (nextPT.N_Type == PointHType.InCricle)
                        {
                            nextPT = new PointH(nextPT.N_CutStartPT.X, nextPT.N_CutStartPT.Y);
                        }
                        //计算外切圆弧线的起点终点和圆心
                        CalToolArc.SetOutCricle(optPT, lastPT, nextPT);
                        break;
                }
            }
            #endregion
        }
        /// <summary>
        /// 获取用于三维绘图的闭合区域点集(不绘制表面轮廓边线)
        /// </summary>
        /// <param name="allPTs">所有点集合</param>
        /// <param name="m_g">二维绘图句柄</param>
        /// <param name="pen">闭合区域的画笔</param>
        /// <param name="isclose">是否闭合</param>
        public static void N_GetClosePath_NotFill(List<PointH> allPTs, Graphics m_g, Pen pen,bool isclose)
        {
            for (int i = 0; i < allPTs.Count; i++)
            {
                // With isclose false, index 0 is skipped. That drops the edge from the last vertex
                // back to the first, and any arc at vertex 0, which leaves an open outline.
                if (isclose == false && i == 0) continue;

                PointH optPT = allPTs[i];
                //使用上一点及本点绘制。 
                PointH lastPT, nextPT;
                if (i == 0)
                {
                    lastPT = allPTs.Last();
                    nextPT = allPTs[i + 1];
                }
                else if (i == allPTs.Count - 1)
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs.First();
                }
                else
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs[i + 1];
                }

                // A straight vertex after a straight vertex joins the two vertices. After an
                // inward corner, the line starts from that corner's tangent end N_CutEndPT. After
                // an outer-arc point neither branch draws, so the outer arc alone links the two.
                if (optPT.N_Type == PointHType.Line)
                {
                    if (lastPT.N_Type == PointHType.Line)
                    {
                        m_g.DrawLine(pen, lastPT.X, lastPT.Y, optPT.X, optPT.Y);
                    }
                    else if (lastPT.N_Type == PointHType.InCricle)
                    {
                        m_g.DrawLine(pen, lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.X, optPT.Y);
                    }
                }
                else if (optPT.N_Type == PointHType.InCricle)
                {
                    // For an inward corner, the connecting line ends at its tangent start
                    // N_CutStartPT rather than at the vertex, and the fillet arc follows.
                    if (lastPT.N_Type == PointHType.InCricle)
                    {
                        m_g.DrawLine(pen, lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                    }
                    else if (lastPT.N_Type == PointHType.Line)
                    {
                        m_g.DrawLine(pen, lastPT.X, lastPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                    }
                    // The bounding square is centred on N_RCenterPT with side 2·radius: centre
                    // (100, 50) and radius 20 give x 80, y 30 and size 40. GDI+ reads DrawArc's
                    // last argument as a sweep in degrees, so N_EndAng acts as the sweep from
                    // N_StartAng.
                    float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                    float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                    float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                    m_g.DrawArc(pen, R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                }
                else if (optPT.N_Type == PointHType.OutCricle)
                {
                    // Outer arcs get no connecting line; they are drawn only when the diameter is
                    // above 0.
                    float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                    float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                    float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                    if (R_3 > 0)
                    {
                        m_g.DrawArc(pen, R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                    }
                }
            }
        }

        /// <summary>
        /// 线性路径
        /// </summary>
        /// <param name="OptPT"></param>
        /// <param name="NextPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static System.Drawing.Drawing2D.GraphicsPath N_PathIsLine(PointF OptPT, PointF NextPT, float length)
        {
            PointF lastptf = OptPT;
            PointF ptf = NextPT;
            // The result is a closed rectangle of total width length around OptPT→NextPT. (xz1,
            // yz1) is perpendicular to the segment and has size length/2 when a is the segment
            // length. For (0,0)→(10,0) with length 4: a = 10, xz1 = 0 and yz1 = -2, giving ptf1
            // (0,-2), ptf2 (10,-2), ptf3 (0,2) and ptf4 (10,2).
            double a = CalTool.GetLineLength(lastptf.X, lastptf.Y, ptf.X, ptf.Y);
            float xz1 = Convert.ToSingle(-(ptf.Y - OptPT.Y) * length / (a * 2));
            float yz1 = Convert.ToSingle(-(ptf.X - OptPT.X) * length / (a * 2));
            PointF ptf1 = new PointF(OptPT.X - xz1, OptPT.Y + yz1);
            PointF ptf2 = new PointF(ptf.X - xz1, ptf.Y + yz1);
            PointF ptf3 = new PointF(OptPT.X + xz1, OptPT.Y - yz1);
            PointF ptf4 = new PointF(ptf.X + xz1, ptf.Y - yz1);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // The edges run ptf3→ptf1→ptf2→ptf4→ptf3: start side, one offset edge, far side, then
            // the other offset edge back to the first corner.
            path.AddLine(ptf3, ptf1);
            path.AddLine(ptf1, ptf2);
            path.AddLine(ptf2, ptf4);
            path.AddLine(ptf4, ptf3);
            return path;
        }

        /// <summary>
        /// 弧线路径
        /// </summary>
        /// <param name="OptPT"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static System.Drawing.Drawing2D.GraphicsPath N_PathIsArc(PointH OptPT, float length)
        {
            PointF lastPT = new PointF();
            PointF nextPT = new PointF();
            lastPT.X = OptPT.N_CutStartPT.X;
            lastPT.Y = OptPT.N_CutStartPT.Y;
            nextPT.X = OptPT.N_CutEndPT.X;
            nextPT.Y = OptPT.N_CutEndPT.Y;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // Two concentric arcs of radius N_Radius ± length/2 share the point's start angle and
            // sweep, which gives a band of width length along the arc. For example, radius 50 and
            // length 10 give radii 55 and 45, in squares 110 and 90 wide.
            float R_1 = (OptPT.N_Radius + length / 2);
            float R_1_1 = Convert.ToSingle(OptPT.N_RCenterPT.X - R_1);
            float R_2_1 = Convert.ToSingle(OptPT.N_RCenterPT.Y - R_1);
            float R_3_1 = Convert.ToSingle(R_1 * 2);
            float R_2 = (OptPT.N_Radius - length / 2);
            float R_1_2 = Convert.ToSingle(OptPT.N_RCenterPT.X - R_2);
            float R_2_2 = Convert.ToSingle(OptPT.N_RCenterPT.Y - R_2);
            float R_3_2 = Convert.ToSingle(R_2 * 2);
            // Both arcs go into one open figure, so GraphicsPath joins the end of the outer arc to
            // the start of the inner arc with a straight line.
            path.AddArc(R_1_1, R_2_1, R_3_1, R_3_1, OptPT.N_StartAng, OptPT.N_EndAng);
            path.AddArc(R_1_2, R_2_2, R_3_2, R_3_2, OptPT.N_StartAng, OptPT.N_EndAng);
            return path;
        }
        /// <summary>
        /// 获取用于二维绘图的闭合区域点集(绘图)
        /// </summary>
        /// <param name="allPTs">所有点集合</param>
        /// <returns>绘图闭合区域点集</returns>
        public static System.Drawing.Drawing2D.GraphicsPath N_GetClosePath(List<PointH> allPTs, Graphics m_g, Pen pen)
        {
            // Concurrent calls of this overload run one at a time on the shared static lock. The
            // path-only overload and N_GetClosePath_NotFill do not take it.
            lock (callock)
            {
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                // This is the same walk as N_GetClosePath_NotFill with the outline always closed.
                // Every piece drawn is also appended to the path in the same order, so the path
                // starts with the edge from the last vertex to vertex 0.
                for (int i = 0; i < allPTs.Count; i++)
                {
                    PointH optPT = allPTs[i];
                    //使用上一点及本点绘制。 
                    PointH lastPT, nextPT;
                    if (i == 0)
                    {
                        lastPT = allPTs.Last();
                        nextPT = allPTs[i + 1];
                    }
                    else if (i == allPTs.Count - 1)
                    {
                        lastPT = allPTs[i - 1];
                        nextPT = allPTs.First();
                    }
                    else
                    {
                        lastPT = allPTs[i - 1];
                        nextPT = allPTs[i + 1];
                    }

                    // The branches match the outline-only method: lines run from the vertex or the
                    // predecessor's tangent end, and inward corners add a connecting line then
                    // their arc.
                    if (optPT.N_Type == PointHType.Line)
                    {
                        if (lastPT.N_Type == PointHType.Line)
                        {
                            m_g.DrawLine(pen, lastPT.X, lastPT.Y, optPT.X, optPT.Y);
                            path.AddLine(lastPT.X, lastPT.Y, optPT.X, optPT.Y);
                        }
                        else if (lastPT.N_Type == PointHType.InCricle)
                        {
                            m_g.DrawLine(pen, lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.X, optPT.Y);
                            path.AddLine(lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.X, optPT.Y);
                        }
                    }
                    else if (optPT.N_Type == PointHType.InCricle)
                    {
                        if (lastPT.N_Type == PointHType.InCricle)
                        {
                            m_g.DrawLine(pen, lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                            path.AddLine(lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                        }
                        else if (lastPT.N_Type == PointHType.Line)
                        {
                            m_g.DrawLine(pen, lastPT.X, lastPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                            path.AddLine(lastPT.X, lastPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                        }
                        float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                        float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                        float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                        path.AddArc(R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                        m_g.DrawArc(pen, R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                    }
                    else if (optPT.N_Type == PointHType.OutCricle)
                    {
                        float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                        float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                        float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                        // An outer arc whose diameter is not above 0 is neither drawn nor added.
                        if (R_3 > 0)
                        {
                            path.AddArc(R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                            m_g.DrawArc(pen, R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                        }
                    }
                }
                // The path is returned as one open figure and is not disposed here, so the caller
                // owns it.
                return path;
            }
        }
        /// <summary>
        /// 获取用于二维绘图的闭合区域点集(使用时没有单线绘图)
        /// </summary>
        /// <param name="allPTs">所有点集合</param>
        /// <returns>绘图闭合区域点集</returns>
        public static System.Drawing.Drawing2D.GraphicsPath N_GetClosePath(List<PointH> allPTs)
        {
            // This overload builds the same edge and arc sequence without a Graphics and without
            // the lock.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < allPTs.Count; i++)
            {
                PointH optPT = allPTs[i];
                //使用上一点及本点绘制。 
                PointH lastPT, nextPT;
                if (i == 0)
                {
                    lastPT = allPTs.Last();
                    nextPT = allPTs[i + 1];
                }
                else if (i == allPTs.Count - 1)
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs.First();
                }
                else
                {
                    lastPT = allPTs[i - 1];
                    nextPT = allPTs[i + 1];
                }

                if (optPT.N_Type == PointHType.Line)
                {
                    if (lastPT.N_Type == PointHType.Line)
                    {
                        path.AddLine(lastPT.X, lastPT.Y, optPT.X, optPT.Y);
                    }
                    else if (lastPT.N_Type == PointHType.InCricle)
                    {
                        path.AddLine(lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.X, optPT.Y);
                    }
                }
                else if (optPT.N_Type == PointHType.InCricle)
                {
                    if (lastPT.N_Type == PointHType.InCricle)
                    {
                        path.AddLine(lastPT.N_CutEndPT.X, lastPT.N_CutEndPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                    }
                    else if (lastPT.N_Type == PointHType.Line)
                    {
                        path.AddLine(lastPT.X, lastPT.Y, optPT.N_CutStartPT.X, optPT.N_CutStartPT.Y);
                    }
                    float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                    float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                    float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                    path.AddArc(R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                }
                else if (optPT.N_Type == PointHType.OutCricle)
                {
                    float R_1 = Convert.ToSingle(optPT.N_RCenterPT.X - optPT.N_Radius);
                    float R_2 = Convert.ToSingle(optPT.N_RCenterPT.Y - optPT.N_Radius);
                    float R_3 = Convert.ToSingle(optPT.N_Radius * 2);
                    // Like the drawing overloads, this skips the arc while its radius is still 0.
                    if (R_3 > 0)
                    {
                        path.AddArc(R_1, R_2, R_3, R_3, optPT.N_StartAng, optPT.N_EndAng);
                    }
                }
            }
            return path;
        }
        /// <summary>
        /// 获取Xml中点的预定义信息
        /// </summary>
        /// <param name="element">XML中的元素</param>
        /// <param name="optPT">点元素</param>
        /// <returns>赋值后的的点</returns>
        public static PointH GetXMLData(XmlElement element, PointH optPT)
        {
            string type = "";
            float radius = 0;
            XMLHelper.New_GetXmlAttract<String>(element, "type", ref type);
            XMLHelper.New_GetXmlAttract<float>(element, "radius", ref radius);
            // Attribute type "A" marks an outer-arc point. A nonzero radius marks an inward corner
            // and is checked second, so it wins when both are present. If neither applies, N_Type
            // keeps whatever optPT already had.
            if (type == "A")
            {
                optPT.N_Type = PointHType.OutCricle;
            }
            if (radius != 0)
            {
                optPT.N_Type = PointHType.InCricle;
                optPT.N_Radius = radius;
            }
            // The point passed in is changed in place and returned.
            return optPT;
        }
        /// <summary>
        /// 设置元素点属性到XML
        /// </summary>
        /// <param name="element">XML中的要素</param>
        /// <param name="optPT">要素</param>
        /// <returns>是否有属性</returns>
        public static bool SetXMLData(XmlElement element, PointH optTP)
        {
            // This is the inverse of GetXMLData: an inward corner with a nonzero radius writes
            // radius, and an outer arc writes type "A". Line points and radius-0 inward corners
            // write nothing and return false.
            bool isHaveProper = false;
            if (optTP.N_Type == PointHType.InCricle && optTP.N_Radius != 0)
            {
                XMLHelper.New_SetAttrucute<Single>(element, "radius", optTP.N_Radius);
                isHaveProper = true;
            }
            if (optTP.N_Type == PointHType.OutCricle)
            {
                XMLHelper.New_SetAttrucute<string>(element, "type", "A");
                isHaveProper = true;
            }
            return isHaveProper;
        }
    }

    /// <summary>
    /// Fillet geometry for one corner given as PointF values. SetInCirCleArc finds the tangent
    /// points and centre, GetInCircleRage turns them into a start angle and sweep, and
    /// Get_Pline_Area supplies the turn direction.
    /// </summary>
    class CalMenhode
    {
        #region 计算内切弧线计算
        /// <summary>
        /// 根据半径设置弧线
        /// </summary>
        /// <param name="optPT">操作点</param>
        /// <param name="startPT">起始点</param>
        /// <param name="endPT">终止点</param>
        /// <param name="R">半径</param>
        public static List<PointF> SetInCirCleArc(PointF optPT, PointF startPT, PointF endPT, float R)
        {
            PointF p0 = optPT;
            PointF p1 = startPT;
            PointF p2 = endPT;

            // The triangle start→corner→end goes to Get_Pline_Area, whose sign shows which way the
            // path turns at the corner.
            List<PointF> pts = new List<PointF>();
            pts.Add(startPT);
            pts.Add(optPT);
            pts.Add(endPT);

            //判断三点是不是逆时针
            double S = Get_Pline_Area(pts);

            //求路径
            //S<0 逆时针，S>0 顺时针
            double r = Math.Atan2((p1.Y - p0.Y), (p1.X - p0.X));
            // r and r1 are the directions from the corner to its two neighbours. rm is the corner
            // angle, taken as r - r1 or r1 - r depending on the turn sign so that it stays
            // positive for either winding of the same corner.
            double r1 = Math.Atan2((p2.Y - p0.Y), (p2.X - p0.X));
            //求角平分线
            double rre = (r + r1) / 2;
            double rm = r - r1;
            if (S > 0) rm = r1 - r;
            // The centre lies R/sin(rm/2) from the corner along the bisector rre, and each tangent
            // point lies R/tan(rm/2) along its leg. For corner (0,0), start (10,0), end (0,10) and
            // R 2: S = 50, rm = π/2, l = 2 and length ≈ 2.83, so the tangent points are (2,0) and
            // (0,2) and the centre is (2,2).
            double length = R / (Math.Sin(rm / 2));
            double l = R / Math.Tan(rm / 2);
            //求圆心
            List<PointF> ptW = new List<PointF>();

            PointF PP = new PointF();
            PP.X = Convert.ToSingle(p0.X + l * Math.Cos(r));
            PP.Y = Convert.ToSingle(p0.Y + l * Math.Sin(r));
            ptW.Add(PP);

            PointF PP1 = new PointF();
            PP1.X = Convert.ToSingle(p0.X + l * Math.Cos(r1));
            PP1.Y = Convert.ToSingle(p0.Y + l * Math.Sin(r1));
            ptW.Add(PP1);

            PointF PP2 = new PointF();
            PP2.X = Convert.ToSingle(p0.X + length * Math.Cos(rre));
            PP2.Y = Convert.ToSingle(p0.Y + length * Math.Sin(rre));
            ptW.Add(PP2);

            List<float> allSA = GetInCircleRage(ptW, optPT, R);

            // The order is start tangent, end tangent, centre, which is the order GetInCircleRage
            // reads as otherPT[0], [1] and [2].
            return ptW;
        }
        /// <summary>
        /// 根据两个向量求其内侧空间的相关红旗区域
        /// </summary>
        /// <param name="otherPT">指定点</param>
        /// <param name="optPT">操作点</param>
        /// <param name="R">半径</param>
        /// <returns>两个向量求其内侧空间的相关红旗区域</returns>
        public static List<float> GetInCircleRage(List<PointF> otherPT, PointF optPT, float R)
        {
            // This relies on otherPT holding start tangent, end tangent and centre in that order.
            float x1 = otherPT[0].X;
            float y1 = otherPT[0].Y;

            float x, y;
            //求向量
            PointF centp = otherPT[2];
            //单位向量  ;
            double cos1 = (optPT.X - centp.X) / Math.Sqrt(Math.Pow(optPT.Y - centp.Y, 2) + Math.Pow(optPT.X - centp.X, 2));
            double cos2 = (optPT.Y - centp.Y) / Math.Sqrt(Math.Pow(optPT.Y - centp.Y, 2) + Math.Pow(optPT.X - centp.X, 2));
            float x3, y3;
            float r = R;
            x = Convert.ToSingle(r * cos1);
            y = Convert.ToSingle(r * cos2);
            x = centp.X + x;
            y = centp.Y + y;

            x3 = otherPT[1].X;
            y3 = otherPT[1].Y;

            //起始角
            float Rx = centp.X;
            float Ry = centp.Y;
            // Each of the three points becomes an angle from the centre in degrees. The cosine is
            // clamped to ±0.99999, its acos is scaled by 180/3.14, and the angle becomes 360 minus
            // that when the sine is below -0.05. Dividing by R assumes the points lie on the
            // circle of radius R.
            double SAl = Convert.ToDouble(y1 - Ry) / r;
            double SAc = Convert.ToDouble(x1 - Rx) / r;
            if (SAc >= 0.99999) SAc = 0.99999;
            if (SAc <= -0.99999) SAc = -0.99999;
            double SA = Math.Acos(SAc);
            SA = SA / 3.14 * 180;
            if (SAl < -0.05)
            {
                SA = 360 - SA;
            }

            double SOl = Convert.ToDouble(y - Ry) / r;
            double SOc = Convert.ToDouble(x - Rx) / r;
            if (SOc >= 0.99999) SOc = 0.99999;
            if (SOc <= -0.99999) SOc = -0.99999;
            double SO = Math.Acos(SOc);
            SO = SO / 3.14 * 180;
            if (SOl < -0.05)
            {
                SO = 360 - SO;
            }

            double SNl = Convert.ToDouble(y3 - Ry) / r;
            double SNc = Convert.ToDouble(x3 - Rx) / r;
            if (SNc >= 0.99999) SNc = 0.99999;
            if (SNc <= -0.99999) SNc = -0.99999;
            double SN = Math.Acos(SNc);
            SN = SN / 3.14 * 180;
            if (SNl < -0.05)
            {
                SN = 360 - SN;
            }

            // X1 and X2 are the offsets from the start angle to the mid-point and to the end,
            // measured in the direction of increasing angle and wrapped to stay positive.
            double X1;
            if (SA < SO)
            {
                X1 = SO - SA;
            }
            else
            {
                X1 = SO - SA + 360;
            }
            double X2;
            if (SA < SN)
            {
                X2 = SN - SA;
            }
            else
            {
                X2 = SN - SA + 360;
            }

            // When the mid-point offset X1 does not exceed the end offset X2, the arc runs from SA toward
            // SN. Otherwise it starts at SN and sweeps back to SA. The result pair is always the
            // start angle and then a positive sweep in degrees.
            bool isX1MaxThanX2 = false;
            if (X1 > X2)
            {
                isX1MaxThanX2 = true;
            }
            else
            {
                isX1MaxThanX2 = false;
            }
            List<float> f = new List<float>();
            float SAResult = 0;
            float R2Result = 0;
            // For centre (2,2), R 2, start (2,0), end (0,2) and corner (0,0): SA ≈ 269.9, SN ≈
            // 179.8 and SO ≈ 224.9. X1 ≈ 315 exceeds X2 ≈ 269.9, so the result is start ≈ 179.8
            // with sweep ≈ 90.1, which covers the mid-point.
            if (!isX1MaxThanX2)
            {
                if (SN > SA)
                {
                    SAResult = Convert.ToSingle(SA);
                    R2Result = Convert.ToSingle(SN - SA);
                }
                else
                {
                    SAResult = Convert.ToSingle(SA);
                    R2Result = Convert.ToSingle(SN - SA + 360);
                }

            }
            else
            {
                if (SA > SN)
                {
                    SAResult = Convert.ToSingle(SN);
                    R2Result = Convert.ToSingle(SA - SN);
                }
                else
                {
                    SAResult = Convert.ToSingle(SN);
                    R2Result = Convert.ToSingle(SA - SN + 360);
                }
            }

            f.Add(SAResult);
            f.Add(R2Result);
            return f;
        }


        /// <summary>
        /// 判断点集合是否逆时针
        /// </summary>
        /// <param name="pt_arrayi"></param>
        /// <returns></returns>
        static double Get_Pline_Area(List<PointF> pt_arrayi)
        {
            // This sums (y1+y2)(x2-x1)/2 over every edge, including the closing one. The absolute
            // value is the polygon's area and the sign gives its winding. For (10,0), (0,0),
            // (0,10) only the closing edge counts: 10 × 10 / 2 = 50.
            double pd_area = 0;
            // Fewer than three points return 0, which SetInCirCleArc treats like a
            // counterclockwise turn.
            if (pt_arrayi.Count < 3) return 0;
            double x1, y1, x2, y2;
            y1 = pt_arrayi[0].Y; x1 = pt_arrayi[0].X;
            for (int i = 1; i < pt_arrayi.Count; i++)
            {
                x2 = pt_arrayi[i].X; y2 = pt_arrayi[i].Y;
                pd_area = pd_area + (y1 + y2) * (x2 - x1) / 2.0;
                x1 = x2; y1 = y2;
            }
            x2 = pt_arrayi[0].X; y2 = pt_arrayi[0].Y;
            pd_area = pd_area + (y1 + y2) * (x2 - x1) / 2.0;

            return pd_area;
        }
        #endregion
    }
}
