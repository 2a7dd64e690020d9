/*
 * Draws a scaled preview of one panel from a tool node. It reads the panel's Length and Width from
 * Var children and draws one outline, or two stacked outlines when the CncCode element carries
 * both Code1 and Code2. It then draws each DrillData/Drill entry as a shape, most of them with
 * dimension lines and labels. Everything runs top to bottom in one static method of the partial
 * DrawingHelper class, which calls DrawingCoordinateSystem and DrawingGlobalDimension once for
 * each outline. Model values are multiplied by scals and offset from pt, so the caller picks both
 * the zoom and where the preview lands on graph. Face 0 entries and face 2 to 5 entries are placed
 * on the first outline. Face 1 entries go on the second outline, or on the first when only one
 * code is present.
 */
using System;
using System.Drawing;
using System.Xml;


namespace CNCFileTranslate.Drawing
{
    /// <summary>
    /// 绘画辅助类
    /// </summary>
    public partial class DrawingHelper
    {
        /// <summary>
        /// Draws into graph with model units multiplied by scals and offset from pt. Each rotated
        /// label ends with ResetTransform, which leaves graph with an identity transform, so all
        /// coordinates here are plain page coordinates.
        /// </summary>
        public static void DrawingPanel111(Graphics graph, XmlNode toolNode, PointF pt, Rectangle rect, float scals)
        {

            // A failure inside is caught and thrown again, so the caller sees it, and whatever was
            // drawn before the failure stays on graph. Failures include a missing Var or attribute
            // node and a value that does not parse as a number.
            try
            {
                // A null node draws nothing at all, not even the outline.
                if (toolNode == null)
                {
                    return;
                }

                #region 画笔定义
                // This pen has arrowheads at both ends and draws only the dimension lines between
                // extension lines. Extension lines use Pens.Cyan and the part shapes use
                // Pens.Black. The pen is built once and shared by every drill drawn below.
                Pen pen = new Pen(Color.Cyan, 1.0f);
                pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                #endregion

                #region 基本变量定义

                // Each size is a Var child picked by its NickName attribute. All three must exist
                // and carry a Value attribute. A missing node gives null here, and the Attributes
                // access below then throws, which the catch rethrows.
                XmlNode nodeLength = toolNode.SelectSingleNode("Var[@NickName='Length']");
                XmlNode nodeWidth = toolNode.SelectSingleNode("Var[@NickName='Width']");
                XmlNode nodeThickness = toolNode.SelectSingleNode("Var[@NickName='Thickness']");
                string strLength = nodeLength.Attributes.GetNamedItem("Value").Value;
                string strWidth = nodeWidth.Attributes.GetNamedItem("Value").Value;
                string strThickness = nodeThickness.Attributes.GetNamedItem("Value").Value;

                // Convert.ToSingle parses with the current culture, so the Value text must use
                // that culture's decimal separator.
                float fLength = Convert.ToSingle(strLength);
                float fWidth = Convert.ToSingle(strWidth);
                float fThickness = Convert.ToSingle(strThickness);

                // The integer copies set the outline size and the half-way thresholds, while the
                // float copies feed the label arithmetic. Convert.ToInt32 rounds to the nearest
                // whole number and to even on a tie, so 400.5 becomes 400 and 401.5 becomes 402.
                int iLength = Convert.ToInt32(fLength);
                int iWidth = Convert.ToInt32(fWidth);

                // The sizes are swapped so the outline is always drawn with its longer side along
                // X, and fLength and fWidth with them, so the labels that subtract from them
                // measure to the drawn edges. For example, Length 400 and Width 600 give a 600 x
                // 400 outline and labels of 400 - YA.
                if (iLength < iWidth)
                {
                    int iTemp;
                    iTemp = iLength;
                    iLength = iWidth;
                    iWidth = iTemp;
                    float fTemp = fLength;
                    fLength = fWidth;
                    fWidth = fTemp;
                }
                #endregion

                PointF pt11, pt12;
                PointF pt21, pt22;

                pt11 = new PointF();
                pt12 = new PointF();
                pt21 = new PointF();
                pt22 = new PointF();
                // Both codes start empty, so a missing CncCode element or a missing Code1 or Code2
                // attribute counts the same as an empty value in the tests below.
                string CncCode1 = "";
                string CncCode2 = "";
                XmlNode nodeCode = toolNode.SelectSingleNode("CncCode");
                if (nodeCode != null)
                {
                    XmlNode aCode1 = nodeCode.Attributes.GetNamedItem("Code1");
                    XmlNode aCode2 = nodeCode.Attributes.GetNamedItem("Code2");

                    if (aCode1 != null)
                    {
                        CncCode1 = aCode1.Value;
                    }
                    if (aCode2 != null)
                    {
                        CncCode2 = aCode2.Value;
                    }
                }
                // With neither code set the method stops before drawing anything, so a tool node
                // without CncCode produces no preview.
                if (CncCode1 == "" && CncCode2 == "")
                   
                {
                    return;
                }
                // When both codes are set, two outlines are drawn, one per code. When exactly one
                // is set, control falls through to the single-outline branch.
                if (CncCode1 != "" && CncCode2 != "")
                    
                {
                    //第一面
                    pt11 = new PointF(pt.X + 100 * scals, pt.Y + 100 * scals); ;
                    // The outline's top-left corner is 100 scaled units right of and below pt, and
                    // its size is the rounded, swapped length and width. For example, Length 600
                    // and Width 400 at scals 0.5 give a 300 by 200 rectangle at (pt.X + 50, pt.Y +
                    // 50).
                    graph.DrawRectangle(Pens.Black, pt11.X, pt11.Y, iLength * scals, iWidth * scals);
                    DrawingCoordinateSystem(graph, pt11);
                    // The coordinate marker and overall dimensions are drawn at the outline corner
                    // before any drill, so the drill shapes paint on top of them.
                    DrawingGlobalDimension(graph, pt11, iLength, iWidth, scals, "", "");
                    //第二面
                    pt12 = new PointF(pt.X + 100 * scals, pt.Y + (iWidth + 400) * scals);
                    graph.DrawRectangle(Pens.Black, pt12.X, pt12.Y, iLength * scals, iWidth * scals);
                    DrawingCoordinateSystem(graph, pt12);
                    DrawingGlobalDimension(graph, pt12, iLength, iWidth, scals, "", "");
                }
                else
                {
                    //单面
                    pt11 = new PointF(pt.X + 100 * scals, pt.Y + 100 * scals);
                    // With a single outline, pt12 is the same corner as pt11, so the face 1
                    // entries below land on the same outline as the face 0 entries.
                    pt12 = pt11;
                    graph.DrawRectangle(Pens.Black, pt11.X, pt11.Y, iLength * scals, iWidth * scals);
                    DrawingCoordinateSystem(graph, pt11);
                    DrawingGlobalDimension(graph, pt11, iLength, iWidth, scals, "", "");
                }

                // An empty list, or no DrillData element, leaves just the outline or outlines on
                // graph.
                XmlNodeList nodeList = toolNode.SelectNodes("DrillData/Drill");
                foreach (XmlNode nodeDrillData in nodeList)
                {
                    // Name, Diam, Depth and Face are read for every entry. If any of them is
                    // missing or not numeric, the exception ends the loop, and the drills already
                    // drawn stay.
                    string strName = nodeDrillData.Attributes.GetNamedItem("Name").Value;
                    float fDiam = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("Diam").Value);
                    float fDepth = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("Depth").Value);
                    int iFace = Convert.ToInt32(nodeDrillData.Attributes.GetNamedItem("Face").Value);

                    // These are declared inside the loop, so each entry starts from zero and no
                    // value carries over from the previous entry.
                    float fMachinX = 0f;
                    float fMachinY = 0f;
                    float fMachinXA = 0f;
                    float fMachinYA = 0f;
                    float fMachinZA = 0f;
                    float fMachinXE = 0f;
                    float fMachinYE = 0f;
                    float fMachinLength = 0f;
                    // Entries named 开槽 carry a run from XA, YA to XE, YE, plus a Length. Other
                    // entries are single points at XA, YA and also read ZA. Each branch requires
                    // every attribute it reads.
                    if (strName == "开槽")
                    {
                        fMachinLength = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("Length").Value);
                        fMachinX = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("X").Value);
                        fMachinY = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("Y").Value);
                        fMachinXA = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("XA").Value);
                        fMachinYA = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("YA").Value);
                        fMachinXE = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("XE").Value);
                        fMachinYE = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("YE").Value);
                    }
                    else
                    {
                        fMachinX = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("X").Value);
                        fMachinY = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("Y").Value);
                        fMachinXA = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("XA").Value);
                        fMachinYA = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("YA").Value);
                        fMachinZA = Convert.ToSingle(nodeDrillData.Attributes.GetNamedItem("ZA").Value);
                    }

                    // The pt parameter is reused here as a scratch point for the shape's corner.
                    // The original origin is no longer needed, because pt11 and pt12 already hold
                    // the outline corners.
                    pt = new PointF();
                    // Face chooses which outline corner the shape is measured from and how it is
                    // drawn. Faces 0 and 1 draw a groove rectangle or a hole circle with full
                    // dimensions. Faces 2 and 3 draw a Depth by Diam rectangle with a Y dimension.
                    // Faces 4 and 5 draw a Diam by Depth rectangle with no dimension. Any other
                    // value draws nothing.
                    switch (iFace)
                    {
                        case 0:
                            if (strName == "开槽")
                            {
                                // These are the start and end of the groove in page coordinates,
                                // relative to the first outline's corner.
                                pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y + fMachinYA * scals);
                                pt22 = new PointF(pt11.X + fMachinXE * scals, pt11.Y + fMachinYE * scals);
                                // The groove rectangle starts at the smaller of XA and XE and
                                // extends to the right by Length. It is centred on YA with a
                                // height of Diam. For example, XA 50, YA 100, Diam 6 and Length
                                // 300 give a rectangle from (50, 97) that is 300 by 6. YE is used
                                // only for the dimension line.
                                graph.DrawRectangle(Pens.Black, Math.Min(pt21.X, pt22.X), pt21.Y - fDiam / 2 * scals, fMachinLength * scals, fDiam * scals);
                                // Two short extension lines drop 10 units from the groove's lower
                                // edge, one at XA using YA and one at XE using YE. The length
                                // dimension below spans between them.
                                pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y + (fMachinYA + fDiam / 2) * scals);
                                pt22 = new PointF(pt11.X + fMachinXA * scals, pt11.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + fMachinXE * scals, pt11.Y + (fMachinYE + fDiam / 2) * scals);
                                pt22 = new PointF(pt11.X + fMachinXE * scals, pt11.Y + (fMachinYE + fDiam / 2 + 10) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                pt22 = new PointF(pt11.X + fMachinXE * scals, pt11.Y + (fMachinYE + fDiam / 2 + 10) * scals);
                                // The arrowed dimension line joins the lower ends of those
                                // extension lines, so it slopes when YA and YE differ.
                                graph.DrawLine(pen, pt21, pt22);
                                // The length label sits over the middle of the groove, measured
                                // from whichever of XA and XE is smaller. For example, XA 50, XE
                                // 350 and Length 300 put it at X 200, and XA 350 with XE 50 also
                                // puts it at 200. The label's Y always comes from YA.
                                if (fMachinXA < fMachinXE)
                                {
                                    pt22 = new PointF(pt11.X + (fMachinXA + fMachinLength / 2) * scals, pt11.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                }
                                else
                                {
                                    pt22 = new PointF(pt11.X + (fMachinXE + fMachinLength / 2) * scals, pt11.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                }
                                // The text is the Length attribute, not the distance between XA
                                // and XE.
                                graph.DrawString(fMachinLength.ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                // The groove's width is dimensioned on the outline's left side.
                                // Two extension lines run 20 units left from the groove's edges at
                                // YA minus and plus half Diam, and the arrowed line joins them.
                                pt21 = new PointF(pt11.X, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                                pt22 = new PointF(pt11.X - 20 * scals, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X, pt11.Y + (fMachinYA + fDiam / 2) * scals);
                                pt22 = new PointF(pt11.X - 20 * scals, pt11.Y + (fMachinYA + fDiam / 2) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X - 20 * scals, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                                pt22 = new PointF(pt11.X - 20 * scals, pt11.Y + (fMachinYA + fDiam / 2) * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                pt22 = new PointF(pt11.X - 20 * scals, pt11.Y + fMachinYA * scals);
                                // To write vertical text, the origin moves to the label point and
                                // the axes rotate by -90 degrees, so the string drawn at (0, 0)
                                // reads upward from there. ResetTransform then restores the
                                // identity transform before anything else is drawn.
                                graph.TranslateTransform(pt22.X, pt22.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(fDiam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                // The hole's circle is drawn from its bounding box, whose corner
                                // is the centre XA, YA less half the diameter. For example, XA
                                // 100, YA 50 and Diam 8 give an 8 by 8 box from (96, 46) before
                                // scaling.
                                pt = new PointF(pt11.X + (fMachinXA - fDiam / 2) * scals, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                                graph.DrawEllipse(Pens.Black, pt.X, pt.Y, fDiam * scals, fDiam * scals);
                                // Holes in the left half are dimensioned from the left edge, and
                                // the rest from the right edge. iLength / 2 is integer division,
                                // so iLength 601 gives 300, and XA 300.5 counts as right half.
                                if (fMachinXA <= iLength / 2)
                                {
                                    // Extension lines rise 40 units above the top edge at the
                                    // outline's left corner and at XA, and the arrowed line at
                                    // that height spans them.
                                    pt21 = new PointF(pt11.X, pt11.Y);
                                    pt22 = new PointF(pt11.X, pt11.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y);
                                    pt22 = new PointF(pt11.X + fMachinXA * scals, pt11.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt11.X, pt11.Y - 40 * scals);
                                    pt22 = new PointF(pt11.X + fMachinXA * scals, pt11.Y - 40 * scals);
                                    graph.DrawLine(pen, pt21, pt22);
                                    // The X label starts at XA, 50 units above the top edge.
                                    pt22 = new PointF(pt11.X + fMachinXA * scals, pt11.Y - 50 * scals);
                                    graph.DrawString(fMachinXA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                    // Page Y grows downward, so pt11.Y is the top edge. Holes with
                                    // YA under iWidth / 2 are dimensioned from the top edge. The
                                    // rest are dimensioned from the bottom edge and labelled with
                                    // the remaining distance.
                                    if (fMachinYA < iWidth / 2)
                                    {
                                        // Extension lines run 50 units left from the top-left
                                        // corner and from the hole's Y, and the arrowed line joins
                                        // them at that offset.
                                        pt21 = new PointF(pt11.X, pt11.Y);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X, pt11.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X - 50 * scals, pt11.Y);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        // The rotated label is placed 60 units left of the edge at
                                        // the hole's Y, so it reads upward from the hole's height.
                                        pt22 = new PointF(pt11.X - 60 * scals, pt11.Y + fMachinYA * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        pt21 = new PointF(pt11.X, pt11.Y + iWidth * scals);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y + iWidth * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X, pt11.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X - 50 * scals, pt11.Y + iWidth * scals);
                                        pt22 = new PointF(pt11.X - 50 * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        // The label starts 20 units below YA before rotation and
                                        // shows fWidth - YA. For example, Width 400 and YA 300
                                        // give 100.
                                        pt22 = new PointF(pt11.X - 60 * scals, pt11.Y + (fMachinYA + 20) * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                                else
                                {
                                    // For right-half holes, extension lines rise 40 units at the
                                    // right edge and at XA, and the arrowed line spans them at
                                    // that height.
                                    pt21 = new PointF(pt11.X + iLength * scals, pt11.Y);
                                    pt22 = new PointF(pt11.X + iLength * scals, pt11.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y);
                                    pt22 = new PointF(pt11.X + fMachinXA * scals, pt11.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt11.X + fMachinXA * scals, pt11.Y - 40 * scals);
                                    pt22 = new PointF(pt11.X + iLength * scals, pt11.Y - 40 * scals);
                                    graph.DrawLine(pen, pt21, pt22);
                                    // The label starts 20 units right of XA and 50 units above the
                                    // top edge.
                                    pt22 = new PointF(pt11.X + (fMachinXA + 20) * scals, pt11.Y - 50 * scals);
                                    // In the right half, the X label is the distance to the right
                                    // edge. For example, with Length 2000 and XA 1700 the label is
                                    // 300. The subtraction uses fLength, swapped like iLength but
                                    // not rounded.
                                    graph.DrawString((fLength - fMachinXA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                    // The Y dimension for right-half holes is drawn to the right
                                    // of the outline, with extension lines reaching 50 units out
                                    // and the arrowed line at 30.
                                    if (fMachinYA < iWidth / 2)
                                    {
                                        pt21 = new PointF(pt11.X + iLength * scals, pt11.Y);
                                        pt22 = new PointF(pt11.X + (iLength + 50) * scals, pt11.Y);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt11.X + (iLength + 50) * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y);
                                        pt22 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        // Here the rotated label starts on the dimension line
                                        // itself, at the hole's Y.
                                        pt22 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y + fMachinYA * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + iWidth * scals);
                                        pt22 = new PointF(pt11.X + (iLength + 50) * scals, pt11.Y + iWidth * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt11.X + (iLength + 50) * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y + iWidth * scals);
                                        pt22 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        pt22 = new PointF(pt11.X + (iLength + 30) * scals, pt11.Y + (fMachinYA + 20) * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Face 1 repeats the face 0 drawing, measured from pt12, the second
                        // outline's corner. Some offsets differ. The left X label starts 20 units
                        // left of XA, and the left Y labels sit 50 rather than 60 units out. The
                        // right X label starts at XA itself, and on the right side the extension
                        // lines reach 30 rather than 50 units.
                        case 1:
                            if (strName == "开槽")
                            {
                                // The groove on the second outline gets the same rectangle and the
                                // same length and width dimensions as face 0, with pt12 as the
                                // corner.
                                pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y + fMachinYA * scals);
                                pt22 = new PointF(pt12.X + fMachinXE * scals, pt12.Y + fMachinYE * scals);
                                graph.DrawRectangle(Pens.Black, Math.Min(pt21.X, pt22.X), pt21.Y - fDiam / 2 * scals, fMachinLength * scals, fDiam * scals);
                                pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y + (fMachinYA + fDiam / 2) * scals);
                                pt22 = new PointF(pt12.X + fMachinXA * scals, pt12.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt12.X + fMachinXE * scals, pt12.Y + (fMachinYE + fDiam / 2) * scals);
                                pt22 = new PointF(pt12.X + fMachinXE * scals, pt12.Y + (fMachinYE + fDiam / 2 + 10) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                pt22 = new PointF(pt12.X + fMachinXE * scals, pt12.Y + (fMachinYE + fDiam / 2 + 10) * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                if (fMachinXA < fMachinXE)
                                {
                                    pt22 = new PointF(pt12.X + (fMachinXA + fMachinLength / 2) * scals, pt12.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                }
                                else
                                {
                                    pt22 = new PointF(pt12.X + (fMachinXE + fMachinLength / 2) * scals, pt12.Y + (fMachinYA + fDiam / 2 + 10) * scals);
                                }
                                graph.DrawString(fMachinLength.ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                pt21 = new PointF(pt12.X, pt12.Y + (fMachinYA - fDiam / 2) * scals);
                                pt22 = new PointF(pt12.X - 20 * scals, pt12.Y + (fMachinYA - fDiam / 2) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt12.X, pt12.Y + (fMachinYA + fDiam / 2) * scals);
                                pt22 = new PointF(pt12.X - 20 * scals, pt12.Y + (fMachinYA + fDiam / 2) * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt12.X - 20 * scals, pt12.Y + (fMachinYA - fDiam / 2) * scals);
                                pt22 = new PointF(pt12.X - 20 * scals, pt12.Y + (fMachinYA + fDiam / 2) * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                pt22 = new PointF(pt12.X - 20 * scals, pt12.Y + fMachinYA * scals);
                                graph.TranslateTransform(pt22.X, pt22.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(fDiam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                // The hole circle on the second outline uses a bounding-box corner
                                // at the centre less half Diam, as in face 0.
                                pt = new PointF(pt12.X + (fMachinXA - fDiam / 2) * scals, pt12.Y + (fMachinYA - fDiam / 2) * scals);
                                graph.DrawEllipse(Pens.Black, pt.X, pt.Y, fDiam * scals, fDiam * scals);
                                // This is the same half-length split as face 0, with the same
                                // integer division of iLength.
                                if (fMachinXA <= iLength / 2)
                                {
                                    pt21 = new PointF(pt12.X, pt12.Y);
                                    pt22 = new PointF(pt12.X, pt12.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y);
                                    pt22 = new PointF(pt12.X + fMachinXA * scals, pt12.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt12.X, pt12.Y - 40 * scals);
                                    pt22 = new PointF(pt12.X + fMachinXA * scals, pt12.Y - 40 * scals);
                                    graph.DrawLine(pen, pt21, pt22);
                                    pt22 = new PointF(pt12.X + (fMachinXA - 20) * scals, pt12.Y - 50 * scals);
                                    graph.DrawString(fMachinXA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                    if (fMachinYA < iWidth / 2)
                                    {
                                        pt21 = new PointF(pt12.X, pt12.Y);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X, pt12.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X - 50 * scals, pt12.Y);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + fMachinYA * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        pt21 = new PointF(pt12.X, pt12.Y + iWidth * scals);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + iWidth * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X, pt12.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X - 50 * scals, pt12.Y + iWidth * scals);
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        // The bottom-referenced label starts 30 units below YA
                                        // here, against 20 for face 0.
                                        pt22 = new PointF(pt12.X - 50 * scals, pt12.Y + (fMachinYA + 30) * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                                else
                                {
                                    pt21 = new PointF(pt12.X + iLength * scals, pt12.Y);
                                    pt22 = new PointF(pt12.X + iLength * scals, pt12.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y);
                                    pt22 = new PointF(pt12.X + fMachinXA * scals, pt12.Y - 40 * scals);
                                    graph.DrawLine(Pens.Cyan, pt21, pt22);
                                    pt21 = new PointF(pt12.X + fMachinXA * scals, pt12.Y - 40 * scals);
                                    pt22 = new PointF(pt12.X + iLength * scals, pt12.Y - 40 * scals);
                                    graph.DrawLine(pen, pt21, pt22);
                                    // The right-half X label starts at XA, 50 units above the top
                                    // edge, and shows fLength - XA.
                                    pt22 = new PointF(pt12.X + fMachinXA * scals, pt12.Y - 50 * scals);
                                    graph.DrawString((fLength - fMachinXA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, pt22);
                                    if (fMachinYA < iWidth / 2)
                                    {
                                        pt21 = new PointF(pt12.X + iLength * scals, pt12.Y);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X + iLength * scals, pt12.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + fMachinYA * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        pt21 = new PointF(pt12.X + iLength * scals, pt12.Y + iWidth * scals);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + iWidth * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X + iLength * scals, pt12.Y + fMachinYA * scals);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(Pens.Cyan, pt21, pt22);
                                        pt21 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + iWidth * scals);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + fMachinYA * scals);
                                        graph.DrawLine(pen, pt21, pt22);
                                        pt22 = new PointF(pt12.X + (iLength + 30) * scals, pt12.Y + (fMachinYA + 20) * scals);
                                        graph.TranslateTransform(pt22.X, pt22.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Face 2 draws a rectangle Depth wide and Diam high, starting at XA and
                        // centred on YA. It is always on the first outline, even when a second
                        // outline exists. For example, XA 0, YA 200, Depth 30 and Diam 8 give a
                        // box from (0, 196) that is 30 by 8.
                        case 2:
                            pt = new PointF(pt11.X + fMachinXA * scals, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                            graph.DrawRectangle(Pens.Black, pt.X, pt.Y, fDepth * scals, fDiam * scals);
                            // Only a Y dimension is drawn, on the left side 35 units out. It
                            // measures from the top edge when YA is in the upper half and from the
                            // bottom edge otherwise.
                            if (fMachinYA < iWidth / 2)
                            {
                                pt21 = new PointF(pt11.X, pt11.Y);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X, pt11.Y + fMachinYA * scals);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X - 35 * scals, pt11.Y);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                // The label is placed 45 units left at the hole's Y and rotated to
                                // read upward.
                                pt21 = new PointF(pt11.X - 45 * scals, pt11.Y + fMachinYA * scals);
                                graph.TranslateTransform(pt21.X, pt21.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                pt21 = new PointF(pt11.X, pt11.Y + iWidth * scals);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y + iWidth * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X, pt11.Y + fMachinYA * scals);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X - 35 * scals, pt11.Y + iWidth * scals);
                                pt22 = new PointF(pt11.X - 35 * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                // The bottom-referenced label moves 20 units down from YA and
                                // shows fWidth - YA.
                                pt21 = new PointF(pt11.X - 45 * scals, pt11.Y + (fMachinYA + 20) * scals);
                                graph.TranslateTransform(pt21.X, pt21.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            break;
                        // Face 3 mirrors face 2 along X: the rectangle ends at XA and reaches
                        // Depth to the left. For example, XA 600 and Depth 30 give a box from X
                        // 570 to 600.
                        case 3:
                            pt = new PointF(pt11.X + (fMachinXA - fDepth) * scals, pt11.Y + (fMachinYA - fDiam / 2) * scals);
                            graph.DrawRectangle(Pens.Black, pt.X, pt.Y, fDepth * scals, fDiam * scals);
                            if (fMachinYA < iWidth / 2)
                            {
                                // Its Y dimension is on the right side, 15 units out, with the
                                // label starting on the dimension line.
                                pt21 = new PointF(pt11.X + iLength * scals, pt11.Y);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + fMachinYA * scals);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                pt21 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + fMachinYA * scals);
                                graph.TranslateTransform(pt21.X, pt21.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(fMachinYA.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                // When YA is at or past iWidth / 2, the distance is measured from
                                // the bottom edge and labelled fWidth - YA.
                                pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + iWidth * scals);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + iWidth * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + iLength * scals, pt11.Y + fMachinYA * scals);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(Pens.Cyan, pt21, pt22);
                                pt21 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + iWidth * scals);
                                pt22 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + fMachinYA * scals);
                                graph.DrawLine(pen, pt21, pt22);
                                pt21 = new PointF(pt11.X + (iLength + 15) * scals, pt11.Y + (fMachinYA + 20) * scals);
                                graph.TranslateTransform(pt21.X, pt21.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((fWidth - fMachinYA).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            break;
                        // Face 4 draws a rectangle Diam wide and Depth tall, centred on XA,
                        // starting at YA and running downward. No dimension lines are drawn.
                        case 4:
                            pt = new PointF(pt11.X + (fMachinXA - fDiam / 2) * scals, pt11.Y + fMachinYA * scals);
                            graph.DrawRectangle(Pens.Black, pt.X, pt.Y, fDiam * scals, fDepth * scals);
                            break;
                        // Face 5 draws the same rectangle but ending at YA and reaching Depth
                        // upward. For example, YA 400 and Depth 30 span Y 370 to 400.
                        case 5:
                            pt = new PointF(pt11.X + (fMachinXA - fDiam / 2) * scals, pt11.Y + (fMachinYA - fDepth) * scals);
                            graph.DrawRectangle(Pens.Black, pt.X, pt.Y, fDiam * scals, fDepth * scals);
                            break;
                        // Face values outside 0 to 5 are skipped without error.
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception is passed on to the caller. Nothing is logged or drawn
                // here.
                throw ex;
            }
        }
}
}
