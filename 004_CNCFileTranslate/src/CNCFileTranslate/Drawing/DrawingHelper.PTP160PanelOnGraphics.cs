/*
 * Renders a machining drawing for one panel from its XML node: it reads the panel's Length, Width
 * and Thickness variables and its DrillData/Drill entries, draws the outline with axes and overall
 * dimensions, then marks each drill or groove with its position dimensions. All painting goes to a
 * private bitmap through a Graphics made from it, and the caller's Graphics only receives a copy
 * at the end. When any drill has Face 1, a second outline is drawn below the first. Face 0 and 2
 * to 5 marks use the first outline's origin and Face 1 marks use the second. SpecialPanel,
 * DrawingCoordinateSystem and DrawingGlobalDimension are helpers of the same partial class whose
 * output lands on the same bitmap.
 */
using System;

using System.Drawing;
using CNCFileTranslate.ComponentGallery;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;




namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// Draws one panel's outline, dimensions and drill/groove marks onto the caller's Graphics,
        /// one pixel per unit of the XML values. The drawing is made on its own bitmap, which is
        /// copied onto the caller's Graphics, saved and returned.
        /// </summary>
        public static Bitmap DrawingPTP160Panel(Graphics graph, CustomTreeNode treeNode)
        {
            // Any exception inside is rethrown to the caller by the catch below, so nothing
            // partial is returned. Examples are a NullReferenceException from a missing Var node,
            // Transform node or drill attribute, and a FormatException from a non-numeric value.
            // If the failure comes before the final copy, the caller's Graphics is left untouched.
            try
            {
                // treeNode itself must not be null; only a null CurrentNode is handled, by
                // returning null, so callers must check the result before using it.
                XmlNode currentXmlNode = treeNode.CurrentNode;
                if (currentXmlNode == null)
                {
                    return null;
                }
                // pen1 draws the dimension lines themselves, with arrowheads at both ends, while
                // the plain cyan pens draw the extension lines that lead from the part out to each
                // dimension line.
                Pen pen1 = new Pen(Color.Cyan, 1);
                pen1.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                pen1.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                // The XPath selects a direct child Var element whose NickName attribute matches;
                // if none matches, SelectSingleNode returns null and the attribute read below
                // throws.
                XmlNode LengthNode = currentXmlNode.SelectSingleNode("Var[@NickName='Length']");
                XmlNode WidthNode = currentXmlNode.SelectSingleNode("Var[@NickName='Width']");
                XmlNode ThicknessNode = currentXmlNode.SelectSingleNode("Var[@NickName='Thickness']");

                // GetNamedItem returns null when the Value attribute is absent, which also ends in
                // an exception at .Value.
                string panelLengthStr = LengthNode.Attributes.GetNamedItem("Value").Value;
                string panelWidthStr = WidthNode.Attributes.GetNamedItem("Value").Value;
                string panelThicknessStr = ThicknessNode.Attributes.GetNamedItem("Value").Value;
                // Convert.ToSingle parses with the current culture, so a decimal separator in the
                // XML must match the machine's number format.
                float panelLength = Convert.ToSingle(panelLengthStr);
                float panelWidth = Convert.ToSingle(panelWidthStr);
                float panelThickness = Convert.ToSingle(panelThicknessStr);

                // Convert.ToInt32 rounds a float to the nearest integer, with halves going to the
                // even neighbour: 600.4 gives 600, 600.5 gives 600 and 601.5 gives 602. These
                // integers set the bitmap size, outlines and half-way tests, while the printed
                // labels use the unrounded floats.
                int dLength = Convert.ToInt32(panelLength);//工件长度
                int dWidth = Convert.ToInt32(panelWidth);//工件宽度

                // Only Face='1' drills are counted here, and a non-zero count switches the layout
                // to two views. A Drill element without a Face attribute matches neither this
                // query nor the next one.
                XmlNodeList currentFaceDrillNodes = currentXmlNode.SelectNodes("DrillData/Drill[@Face='1']");
                XmlNodeList contraryFaceDrillNodes = currentXmlNode.SelectNodes("DrillData/Drill[@Face!='1']");
                // The bitmap leaves a 100-pixel margin around each view and a 200-pixel gap
                // between views. For example, a 600 by 400 panel gives an 800 by 1200 bitmap, with
                // the front at (100,100) to (700,500) and the back at (100,700) to (700,1100),
                // leaving 100 below. With one view, the lower half stays blank.
                Bitmap bmp = new Bitmap(dLength + 200, dWidth * 2 + 400);
                // The caller's Graphics is kept in target and graph is repointed to a Graphics on
                // the bitmap, so every later draw call lands in the bitmap rather than on the
                // caller's surface.
                Graphics target = graph;
                graph = Graphics.FromImage(bmp);
                // point0 and point1 are the top-left origins of the front and back views, and
                // every mark coordinate below is an offset added to one of them.
                PointF point0 = new PointF();
                PointF point1 = new PointF();
                PointF lineStart = new PointF();
                PointF lineEnd = new PointF();
                //如果工件反面有钻孔数据，则需要绘制正反面，否则则只需要绘制正面
                if (currentFaceDrillNodes.Count != 0)
                {
                    // Two-view layout. The front's axes and overall dimensions are drawn at
                    // (100,100) before SpecialPanel may move point0, while the back's are drawn
                    // after SpecialPanel has returned point1.
                    point0 = new PointF(100, 100);
                    graph.DrawRectangle(Pens.Black, point0.X, point0.Y, dLength, dWidth);
                    //绘制正面坐标系
                    DrawingCoordinateSystem(graph, point0);
                    //绘制正面尺寸
                    DrawingGlobalDimension(graph, point0, dLength, dWidth, 1f, "", "");
                    // The back view starts 200 pixels below the bottom of the front, at y = dWidth
                    // + 300, which is 700 for a 400-wide panel.
                    point1 = new PointF(100, dWidth + 300);
                    graph.DrawRectangle(Pens.Black, point1.X, point1.Y, dLength, dWidth);
                    //特殊加工图形如椭圆形或者弧形等图形，因为孔数据位置不便表示，需要特殊绘制
                    XmlNode transformNode = currentXmlNode.SelectSingleNode("Transform");
                    string shape = transformNode.Attributes.GetNamedItem("Shape") == null ? "" : transformNode.Attributes.GetNamedItem("Shape").Value;
                    // SpecialPanel receives the float size, the shape and the current origin, and
                    // its return value replaces the origin, so every drill mark below is placed
                    // relative to the origin it returns.
                    point0 = SpecialPanel(panelLength, panelWidth, shape, graph, point0, "", "", 1f);
                    point1 = SpecialPanel(panelLength, panelWidth, shape, graph, point1, "", "", 1f);
                    //绘制反面坐标系
                    DrawingCoordinateSystem(graph, point1);
                    //绘制反面尺寸
                    DrawingGlobalDimension(graph, point1, dLength, dWidth, 1f, "", "");

                }
                else
                {
                    // One-view layout, with only the front outline. point1 keeps its default (0,0)
                    // and is read only by case 1 below. Here the axes and dimensions are drawn
                    // after SpecialPanel, using the origin it returns.
                    point0 = new Point(100, 100);
                    graph.DrawRectangle(Pens.Black, point0.X, point0.Y, dLength, dWidth);
                    //特殊加工图形如椭圆形或者弧形等图形，因为孔数据位置不便表示，需要特殊绘制
                    XmlNode transformNode = currentXmlNode.SelectSingleNode("Transform");
                    string shape = transformNode.Attributes.GetNamedItem("Shape") == null ? "" : transformNode.Attributes.GetNamedItem("Shape").Value;
                    point0 = SpecialPanel(panelLength, panelWidth, shape, graph, point0, "", "", 1f);
                    //绘制正面坐标系
                    DrawingCoordinateSystem(graph, point0);
                    //绘制正面尺寸
                    DrawingGlobalDimension(graph, point0, dLength, dWidth, 1f, "", "");
                }


                // Every Drill is processed in document order, front and back alike, and its Face
                // value picks both the view and the kind of mark.
                XmlNodeList drillNodes = currentXmlNode.SelectNodes("DrillData/Drill");
                foreach (XmlNode drillNode in drillNodes)
                {
                    // Name, Diam, Depth and Face must be present on every drill; if any one is
                    // missing, the whole method throws.
                    string drillName = drillNode.Attributes.GetNamedItem("Name").Value;
                    float dDiam = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Diam").Value);
                    float dDepth = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Depth").Value);
                    // Face is parsed as an integer. Values outside 0 to 5 match no case below, so
                    // such a drill is read but nothing is drawn for it.
                    int dFace = Convert.ToInt32(drillNode.Attributes.GetNamedItem("Face").Value);
                    float drillX = 0f;
                    float drillY = 0f;
                    float drillXA = 0f;
                    float drillYA = 0f;
                    float drillZA = 0f;
                    float drillXE = 0f;
                    float drillYE = 0f;
                    float drillLength = 0f;
                    // Entries with the groove name carry a start point XA/YA, an end point XE/YE
                    // and a Length. Every other entry is positioned by XA/YA alone.
                    if (drillName == "开槽")
                    {
                        drillLength = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Length").Value);
                        drillX = Convert.ToSingle(drillNode.Attributes.GetNamedItem("X").Value);
                        drillY = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Y").Value);
                        drillXA = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XA").Value);
                        drillYA = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YA").Value);
                        drillXE = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XE").Value);
                        drillYE = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YE").Value);
                    }
                    else
                    {
                        drillX = Convert.ToSingle(drillNode.Attributes.GetNamedItem("X").Value);
                        drillY = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Y").Value);
                        drillXA = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XA").Value);
                        drillYA = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YA").Value);
                        drillZA = Convert.ToSingle(drillNode.Attributes.GetNamedItem("ZA").Value);
                    }
                    // point2 holds the top-left corner of the bounding box of the current hole or
                    // bore, as GDI+ rectangle and ellipse calls expect.
                    PointF point2 = new PointF();
                    // Faces 0 and 1 draw on the front and back outline. Cases 2 and 3 draw a Depth
                    // by Diam rectangle reaching right or left of XA, and 4 and 5 a Diam by Depth
                    // rectangle reaching down or up from YA. All four of these use the front
                    // origin.
                    switch (dFace)
                    {
                        case 0:
                            if (drillName == "开槽")
                            {
                                // lineStart and lineEnd are reused as scratch points throughout;
                                // here they hold the groove's start and end in bitmap coordinates.
                                lineStart = new PointF(point0.X + drillXA, point0.Y + drillYA);
                                lineEnd = new PointF(point0.X + drillXE, point0.Y + drillYE);
                                // The groove is drawn as a rectangle of drillLength by dDiam,
                                // starting at the smaller of XA and XE and centred vertically on
                                // YA. For example, with YA 50 and Diam 8, it spans y 46 to 54
                                // relative to the origin. YE does not affect the rectangle's shape.
                                graph.DrawRectangle(Pens.Black, Math.Min(lineStart.X, lineEnd.X), lineStart.Y - dDiam / 2, drillLength, dDiam);
                                // Two short cyan extension lines drop 10 pixels below the groove's
                                // lower edge, at XA and at XE, and the arrowed line joining their
                                // ends carries the length label.
                                lineStart = new PointF(point0.X + drillXA, point0.Y + drillYA + dDiam / 2);
                                lineEnd = new PointF(point0.X + drillXA, point0.Y + drillYA + dDiam / 2 + 10);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + drillXE, point0.Y + drillYE + dDiam / 2);
                                lineEnd = new PointF(point0.X + drillXE, point0.Y + drillYE + dDiam / 2 + 10);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + drillXA, point0.Y + drillYA + dDiam / 2 + 10);
                                lineEnd = new PointF(point0.X + drillXE, point0.Y + drillYE + dDiam / 2 + 10);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                // The length label sits at the groove's horizontal midpoint,
                                // measured from whichever of XA and XE is smaller. For example, XA
                                // 100, XE 300 and Length 200 give x = origin + 200. When XA equals
                                // XE, the XE branch is taken and gives the same point.
                                if (drillXA < drillXE)
                                {
                                    lineEnd = new PointF(point0.X + drillXA + drillLength / 2, point0.Y + drillYA + dDiam / 2 + 10);
                                }
                                else
                                {
                                    lineEnd = new PointF(point0.X + drillXE + drillLength / 2, point0.Y + drillYA + dDiam / 2 + 10);
                                }
                                graph.DrawString(drillLength.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                // The groove width, Diam, is dimensioned at the panel's left edge,
                                // using cyan lines running 20 pixels left from both long sides of
                                // the groove, joined by an arrowed vertical line.
                                lineStart = new PointF(point0.X, point0.Y + drillYA - dDiam / 2);
                                lineEnd = new PointF(point0.X - 20, point0.Y + drillYA - dDiam / 2);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X, point0.Y + drillYA + dDiam / 2);
                                lineEnd = new PointF(point0.X - 20, point0.Y + drillYA + dDiam / 2);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X - 20, point0.Y + drillYA - dDiam / 2);
                                lineEnd = new PointF(point0.X - 20, point0.Y + drillYA + dDiam / 2);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                // For a vertical label, the origin is moved to the text anchor and
                                // turned -90 degrees so the string reads upward, then drawn at the
                                // new (0,0). ResetTransform must follow, or every later draw on
                                // this Graphics would be shifted and rotated.
                                lineEnd = new PointF(point0.X - 20, point0.Y + drillYA);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(dDiam.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                // A round hole is a circle of diameter Diam centred on (XA, YA),
                                // so its bounding box starts half a diameter up and to the left.
                                // For example, origin (100,100), XA 32, YA 50 and Diam 8 give a
                                // box at (128,146) of size 8.
                                point2 = new PointF(point0.X + drillXA - dDiam / 2, point0.Y + drillYA - dDiam / 2);
                                graph.DrawEllipse(Pens.Black, point2.X, point2.Y, dDiam, dDiam);
                                // The X dimension is taken from the nearer end of the panel.
                                // dLength / 2 is integer division, so for dLength 601 the test is
                                // XA <= 300. Near the left end, the label is XA itself, measured
                                // from the left corner.
                                if (drillXA <= dLength / 2)
                                {
                                    // Cyan extension lines rise 40 pixels above the top edge, at
                                    // the left corner and at XA. The arrowed line joins them at
                                    // that height, and the text sits 10 pixels higher.
                                    lineStart = new PointF(point0.X, point0.Y);
                                    lineEnd = new PointF(point0.X, point0.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point0.X + drillXA, point0.Y);
                                    lineEnd = new PointF(point0.X + drillXA, point0.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point0.X, point0.Y - 40);
                                    lineEnd = new PointF(point0.X + drillXA, point0.Y - 40);
                                    graph.DrawLine(pen1, lineStart, lineEnd);
                                    lineEnd = new PointF(point0.X + drillXA, point0.Y - 50);
                                    graph.DrawString(drillXA.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    // The same choice is made for Y, but with a strict test, so a
                                    // YA exactly at half the width is measured from the bottom
                                    // edge. For dWidth 400, YA 199 is labelled 199 from the top,
                                    // and YA 200 is labelled 200 from the bottom.
                                    if (drillYA < dWidth / 2)
                                    {
                                        lineStart = new PointF(point0.X, point0.Y);
                                        lineEnd = new PointF(point0.X - 50, point0.Y);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X, point0.Y + drillYA);
                                        lineEnd = new PointF(point0.X - 50, point0.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X - 50, point0.Y);
                                        lineEnd = new PointF(point0.X - 50, point0.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        // The label anchor is 10 pixels left of the dimension
                                        // line, so the rotated text stands beside the line rather
                                        // than on it.
                                        lineEnd = new PointF(point0.X - 60, point0.Y + drillYA);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        // Measured from the bottom edge, the label is the distance
                                        // to that edge, panelWidth - YA, computed from the
                                        // unrounded width; for example, panelWidth 400 and YA 350
                                        // print 50.
                                        lineStart = new PointF(point0.X, point0.Y + dWidth);
                                        lineEnd = new PointF(point0.X - 50, point0.Y + dWidth);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X, point0.Y + drillYA);
                                        lineEnd = new PointF(point0.X - 50, point0.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X - 50, point0.Y + dWidth);
                                        lineEnd = new PointF(point0.X - 50, point0.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        // The anchor is lowered by 20 pixels, and because the
                                        // rotated text runs upward from it, the label starts just
                                        // below the hole's level.
                                        lineEnd = new PointF(point0.X - 60, point0.Y + drillYA + 20);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();

                                    }
                                }
                                else
                                {
                                    // Near the right end, the X dimension runs from XA to the
                                    // right corner and the label is panelLength - XA; for example,
                                    // panelLength 600 and XA 550 print 50, with the label placed
                                    // 20 pixels right of XA.
                                    lineStart = new PointF(point0.X + dLength, point0.Y);
                                    lineEnd = new PointF(point0.X + dLength, point0.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point0.X + drillXA, point0.Y);
                                    lineEnd = new PointF(point0.X + drillXA, point0.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point0.X + drillXA, point0.Y - 40);
                                    lineEnd = new PointF(point0.X + dLength, point0.Y - 40);
                                    graph.DrawLine(pen1, lineStart, lineEnd);
                                    lineEnd = new PointF(point0.X + drillXA + 20, point0.Y - 50);
                                    graph.DrawString((panelLength - drillXA).ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    if (drillYA < dWidth / 2)
                                    {
                                        // On the right side, the Y extension lines reach 50 pixels
                                        // beyond the right edge, and the arrowed line sits 30
                                        // pixels out with the label anchored on it.
                                        lineStart = new PointF(point0.X + dLength, point0.Y);
                                        lineEnd = new PointF(point0.X + dLength + 50, point0.Y);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X + dLength, point0.Y + drillYA);
                                        lineEnd = new PointF(point0.X + dLength + 50, point0.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X + dLength + 30, point0.Y);
                                        lineEnd = new PointF(point0.X + dLength + 30, point0.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        lineEnd = new PointF(point0.X + dLength + 30, point0.Y + drillYA);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(point0.X + dLength, point0.Y + dWidth);
                                        lineEnd = new PointF(point0.X + dLength + 50, point0.Y + dWidth);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X + dLength, point0.Y + drillYA);
                                        lineEnd = new PointF(point0.X + dLength + 50, point0.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point0.X + dLength + 30, point0.Y + dWidth);
                                        lineEnd = new PointF(point0.X + dLength + 30, point0.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        lineEnd = new PointF(point0.X + dLength + 30, point0.Y + drillYA + 20);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Back-view marks repeat the front-view logic with point1 as the origin.
                        // Only some offsets differ, such as 30-pixel rather than 50-pixel
                        // right-side extension lines and a few label anchors.
                        case 1:
                            //反面数据绘制
                            if (drillName == "开槽")
                            {
                                lineStart = new PointF(point1.X + drillXA, point1.Y + drillYA);
                                lineEnd = new PointF(point1.X + drillXE, point1.Y + drillYE);
                                // The groove rectangle follows the same rule as in the front view:
                                // it starts at the smaller of XA and XE and is Length wide and
                                // Diam tall, centred on YA.
                                graph.DrawRectangle(Pens.Black, Math.Min(lineStart.X, lineEnd.X), lineStart.Y - dDiam / 2, drillLength, dDiam);
                                lineStart = new PointF(point1.X + drillXA, point1.Y + drillYA + dDiam / 2);
                                lineEnd = new PointF(point1.X + drillXA, point1.Y + drillYA + dDiam / 2 + 10);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point1.X + drillXE, point1.Y + drillYE + dDiam / 2);
                                lineEnd = new PointF(point1.X + drillXE, point1.Y + drillYE + dDiam / 2 + 10);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point1.X + drillXA, point1.Y + drillYA + dDiam / 2 + 10);
                                lineEnd = new PointF(point1.X + drillXE, point1.Y + drillYE + dDiam / 2 + 10);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                if (drillXA < drillXE)
                                {
                                    lineEnd = new PointF(point1.X + drillXA + drillLength / 2, point1.Y + drillYA + dDiam / 2 + 10);
                                }
                                else
                                {
                                    lineEnd = new PointF(point1.X + drillXE + drillLength / 2, point1.Y + drillYA + dDiam / 2 + 10);
                                }
                                graph.DrawString(drillLength.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                lineStart = new PointF(point1.X, point1.Y + drillYA - dDiam / 2);
                                lineEnd = new PointF(point1.X - 20, point1.Y + drillYA - dDiam / 2);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point1.X, point1.Y + drillYA + dDiam / 2);
                                lineEnd = new PointF(point1.X - 20, point1.Y + drillYA + dDiam / 2);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point1.X - 20, point1.Y + drillYA - dDiam / 2);
                                lineEnd = new PointF(point1.X - 20, point1.Y + drillYA + dDiam / 2);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                lineEnd = new PointF(point1.X - 20, point1.Y + drillYA);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(dDiam.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                // The circle is centred on (XA, YA) relative to the back origin,
                                // so a back hole's position is read in the same axes as the front,
                                // not mirrored.
                                point2 = new PointF(point1.X + drillXA - dDiam / 2, point1.Y + drillYA - dDiam / 2);
                                graph.DrawEllipse(Pens.Black, point2.X, point2.Y, dDiam, dDiam);
                                if (drillXA <= dLength / 2)
                                {
                                    lineStart = new PointF(point1.X, point1.Y);
                                    lineEnd = new PointF(point1.X, point1.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point1.X + drillXA, point1.Y);
                                    lineEnd = new PointF(point1.X + drillXA, point1.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point1.X, point1.Y - 40);
                                    lineEnd = new PointF(point1.X + drillXA, point1.Y - 40);
                                    graph.DrawLine(pen1, lineStart, lineEnd);
                                    // This X label is anchored 20 pixels left of XA, whereas the
                                    // front view anchors it exactly at XA.
                                    lineEnd = new PointF(point1.X + drillXA - 20, point1.Y - 50);
                                    graph.DrawString(drillXA.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    if (drillYA < dWidth / 2)
                                    {
                                        lineStart = new PointF(point1.X, point1.Y);
                                        lineEnd = new PointF(point1.X - 50, point1.Y);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X, point1.Y + drillYA);
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X - 50, point1.Y);
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        // Unlike the front view, the rotated label is anchored on
                                        // the dimension line itself rather than 10 pixels to its
                                        // left.
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(point1.X, point1.Y + dWidth);
                                        lineEnd = new PointF(point1.X - 50, point1.Y + dWidth);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X, point1.Y + drillYA);
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X - 50, point1.Y + dWidth);
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        // For the bottom-measured case, the rotated label here
                                        // starts 30 pixels below the hole level, compared with 20
                                        // in the front view.
                                        lineEnd = new PointF(point1.X - 50, point1.Y + drillYA + 30);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();

                                    }
                                }
                                else
                                {
                                    lineStart = new PointF(point1.X + dLength, point1.Y);
                                    lineEnd = new PointF(point1.X + dLength, point1.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point1.X + drillXA, point1.Y);
                                    lineEnd = new PointF(point1.X + drillXA, point1.Y - 40);
                                    graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(point1.X + drillXA, point1.Y - 40);
                                    lineEnd = new PointF(point1.X + dLength, point1.Y - 40);
                                    graph.DrawLine(pen1, lineStart, lineEnd);
                                    lineEnd = new PointF(point1.X + drillXA, point1.Y - 50);
                                    graph.DrawString((panelLength - drillXA).ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    if (drillYA < dWidth / 2)
                                    {
                                        // The right-side Y extension lines here are only 30 pixels
                                        // long and end exactly at the arrowed line, 30 pixels out
                                        // from the edge.
                                        lineStart = new PointF(point1.X + dLength, point1.Y);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X + dLength, point1.Y + drillYA);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X + dLength + 30, point1.Y);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(point1.X + dLength, point1.Y + dWidth);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + dWidth);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X + dLength, point1.Y + drillYA);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA);
                                        graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(point1.X + dLength + 30, point1.Y + dWidth);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA);
                                        graph.DrawLine(pen1, lineStart, lineEnd);
                                        lineEnd = new PointF(point1.X + dLength + 30, point1.Y + drillYA + 20);
                                        graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();

                                    }
                                }
                            }
                            break;
                        case 2:
                            // A Face 2 bore is a Depth by Diam rectangle whose left side is at XA,
                            // centred on YA. For example, XA 0, YA 50, Depth 30 and Diam 8 give x
                            // 0 to 30 and y 46 to 54 relative to the origin. Only its Y position
                            // is dimensioned, 35 pixels left of the left edge.
                            point2 = new PointF(point0.X + drillXA, point0.Y + drillYA - dDiam / 2);
                            graph.DrawRectangle(Pens.Black, point2.X, point2.Y, dDepth, dDiam);
                            // As for holes, a YA below half the width (integer division) is
                            // measured from the top edge, and any other YA is labelled panelWidth
                            // - YA, measured from the bottom edge.
                            if (drillYA < dWidth / 2)
                            {
                                lineStart = new PointF(point0.X, point0.Y);
                                lineEnd = new PointF(point0.X - 35, point0.Y);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X, point0.Y + drillYA);
                                lineEnd = new PointF(point0.X - 35, point0.Y + drillYA);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X - 35, point0.Y);
                                lineEnd = new PointF(point0.X - 35, point0.Y + drillYA);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                lineEnd = new PointF(point0.X - 45, point0.Y + drillYA);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                lineStart = new PointF(point0.X, point0.Y + dWidth);
                                lineEnd = new PointF(point0.X - 35, point0.Y + dWidth);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X, point0.Y + drillYA);
                                lineEnd = new PointF(point0.X - 35, point0.Y + drillYA);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X - 35, point0.Y + dWidth);
                                lineEnd = new PointF(point0.X - 35, point0.Y + drillYA);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                lineEnd = new PointF(point0.X - 45, point0.Y + drillYA + 20);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();

                            }
                            break;
                        case 3:
                            // A Face 3 bore ends at XA and extends Depth to its left; for example,
                            // XA 600 and Depth 30 give x 570 to 600. Its Y dimension sits 15
                            // pixels right of the right edge.
                            point2 = new PointF(point0.X + drillXA - dDepth, point0.Y + drillYA - dDiam / 2);
                            graph.DrawRectangle(Pens.Black, point2.X, point2.Y, dDepth, dDiam);
                            if (drillYA < dWidth / 2)
                            {
                                lineStart = new PointF(point0.X + dLength, point0.Y);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + dLength, point0.Y + drillYA);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + dLength + 15, point0.Y);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(drillYA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();
                            }
                            else
                            {
                                lineStart = new PointF(point0.X + dLength, point0.Y + dWidth);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + dWidth);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + dLength, point0.Y + drillYA);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA);
                                graph.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(point0.X + dLength + 15, point0.Y + dWidth);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA);
                                graph.DrawLine(pen1, lineStart, lineEnd);
                                lineEnd = new PointF(point0.X + dLength + 15, point0.Y + drillYA + 20);
                                graph.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((panelWidth - drillYA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graph.ResetTransform();

                            }
                            break;
                        case 4:
                            // A Face 4 box is Diam wide, centred on XA, and ends at YA, extending
                            // Depth upward; for example, YA 400 and Depth 30 give y 370 to 400. No
                            // dimension lines are drawn for it.
                            point2 = new PointF(point0.X + drillXA - dDiam / 2, point0.Y + drillYA - dDepth);
                            graph.DrawRectangle(Pens.Black, point2.X, point2.Y, dDiam, dDepth);
                            break;
                        case 5:
                            // A Face 5 box starts at YA and extends Depth downward; for example,
                            // YA 0 and Depth 30 give y 0 to 30. Like Face 4, it gets no dimension
                            // lines.
                            point2 = new PointF(point0.X + drillXA - dDiam / 2, point0.Y + drillYA);
                            graph.DrawRectangle(Pens.Black, point2.X, point2.Y, dDiam, dDepth);
                            break;
                    }
                }

                // The output path is a fixed file name in the process's current working directory,
                // so where it lands depends on how the process was started, and every call writes
                // the same path.
                string file = System.IO.Path.Combine(Environment.CurrentDirectory, "mirolin.jpg");

                // The finished bitmap is painted at the caller's (0,0) at its full pixel size, so
                // the caller's surface must be at least dLength + 200 by 2 * dWidth + 400 to show
                // it all.
                target.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                if (bmp != null)
                {
                    // Saving happens after the copy. If the file cannot be written, the caller's
                    // Graphics already holds the drawing, yet the exception still reaches the
                    // caller through the catch below and no bitmap is returned.
                    bmp.Save(file);
                }
                // The same bitmap that was copied and saved is returned, and ownership of it
                // passes to the caller.
                return bmp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
