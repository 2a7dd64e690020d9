/*
 * Draws one panel face as a dimensioned sketch on a GDI+ surface. The board outline goes at a
 * fixed pixel offset, and each drill hole or slot of the face gets a black outline with cyan
 * extension and dimension lines to the nearer board edges. The code reads the face from the tree
 * node and parses the board size. It draws the outline, then hands the same origin to the shared
 * coordinate-system and global-dimension helpers of DrawingHelper. It then loops over the drill
 * list, where the face code picks how each item is placed and dimensioned. Every rotated label
 * changes the graphics transform and resets it before the next drawing call.
 */
using CNCFileTranslate.ComponentGallery;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// Returns without drawing anything when the node has no FaceModel. Otherwise board
        /// coordinates are added to a fixed origin with no scaling, so one board unit is one pixel.
        /// Any exception from parsing or drawing is caught and thrown again to the caller, and
        /// whatever was drawn before the failure stays on the surface.
        /// </summary>
        public static void DrawingPTP160PanelFace(Graphics graph, CustomTreeNode treeNode)
        {
            // The catch below does not recover; it only passes the exception on. Bad numeric text
            // in the face or in any drill item stops the loop partway.
            try
            {
                Pen pen = new Pen(Color.Black, 1);//画笔对象
                pen.EndCap = LineCap.ArrowAnchor;
                pen.StartCap = LineCap.ArrowAnchor;
                pen.DashStyle = DashStyle.Solid;//实线

                // pen1 draws the cyan dimension line between two extension lines. The extension
                // lines themselves use the stock Pens.Cyan, and labels are drawn in black.
                Pen pen1 = new Pen(Color.Cyan, 1);//画笔对象
                pen.EndCap = LineCap.ArrowAnchor;
                pen.StartCap = LineCap.ArrowAnchor;
                pen.DashStyle = DashStyle.Solid;//实线

                FaceDataModel faceDataModel = treeNode.FaceModel;
                // Checked before any parsing or drawing, so a node without a face leaves the
                // surface untouched.
                if (faceDataModel == null) return;

                string width = faceDataModel.Width;//板件宽度
                string height = faceDataModel.Height;//板件高度

                // float.Parse uses the current culture and throws on null or non-numeric text.
                // That exception reaches the caller through the catch below.
                var boardWidth = float.Parse(width);
                var boardHeight = float.Parse(height);

                // Convert.ToInt32 rounds to the nearest integer and sends ties to the even one, so
                // 600.5 becomes 600 and 601.5 becomes 602. The rounded size drives the outline and
                // the half-width and half-height tests. The label values that subtract from a
                // board edge use the unrounded boardWidth and boardHeight.
                int drawingBoardWidth = Convert.ToInt32(boardWidth);
                int drawingBoardHeight = Convert.ToInt32(boardHeight);

                // The 100-pixel margin leaves room for dimension lines drawn up to 60 pixels left
                // of and 50 pixels above the board. Because there is no scale, a panel 2400 wide
                // reaches x = 2500 on the surface.
                Point start = new Point(100, 100);
                // The outline is drawn first, so the cyan lines and black shapes drawn later for
                // each item lie on top of it.
                graph.DrawRectangle(Pens.Black, start.X, start.Y, drawingBoardWidth, drawingBoardHeight);
                // Both helpers get the same origin as the outline, and the global dimension gets a
                // scale of 1 to match the unscaled drawing here.
                DrawingCoordinateSystem(graph, start);//画坐标系
                DrawingGlobalDimension(graph, start, drawingBoardWidth, drawingBoardHeight, 1, "", "");//绘制全局板件尺寸

                // Each item is drawn on its own: first its dimension lines and labels inside the
                // switch, then its black shape after the switch.
                foreach (DrillDataMode drillDataModel in faceDataModel.DrillDataList)//开始绘制加工成型图表
                {
                    var name = drillDataModel.Name;
                    // Diam serves as the hole diameter for round holes and as the slot width for
                    // slots. Both the rectangle height and the diameter dimension use it.
                    var diam = Convert.ToSingle(drillDataModel.Diam); ;//钻孔(铣槽)直径
                    var depth = Convert.ToSingle(drillDataModel.Depth); ;//深度
                    var face = Convert.ToInt32(drillDataModel.Face); ;//面(0表示正面;1表示反面) (2表示左侧面;3表示右侧面) (4表示上侧面;5表示下侧面)
                    var length = Convert.ToSingle(drillDataModel.Length); ;//铣槽长度
                    

                    var X = Convert.ToSingle(drillDataModel.X);; //加工中心点(开始点)x坐标
                    var Y = Convert.ToSingle(drillDataModel.Y);  //加工中心点(开始点)y坐标

                    // Faces 0 and 1 place items by XA and YA. Faces 2 and 3 use ZA for the
                    // horizontal position and YA for the vertical one. Faces 4 and 5 use XA
                    // horizontally and ZA vertically.
                    var XA = Convert.ToSingle(drillDataModel.XA);  //A点(开始点)x坐标
                    var YA = Convert.ToSingle(drillDataModel.YA);  //A点(开始点)y坐标
                    var ZA = Convert.ToSingle(drillDataModel.ZA);  //A点(开始点)z坐标

                    // XE and YE are read only by the slot branches, which need the slot's second
                    // end.
                    var XE = Convert.ToSingle(drillDataModel.XE);  //E点(结束点)x坐标
                    var YE = Convert.ToSingle(drillDataModel.YE);  //E点(结束点)y坐标


                    // These three locals are scratch points reused for several lines within one
                    // case. elementStart stays at (0,0) if no case assigns it.
                    System.Drawing.PointF elementStart = new System.Drawing.PointF();//起绘坐标
                    System.Drawing.PointF referenceOriginPointA = new System.Drawing.PointF();//参考原点A
                    System.Drawing.PointF referenceOriginPointB = new System.Drawing.PointF();//参考原点B

                    // A face value outside 0 to 5 matches no case. elementStart then stays (0,0),
                    // so the shape is drawn at the surface's top-left corner with no dimension
                    // lines.
                    switch (face)
                    {
                        case 0:
                            // Only an item named exactly "开槽" is drawn as a slot rectangle; every
                            // other name is drawn as a round hole.
                            if (name == "开槽")
                            {
                                // The rectangle starts at the smaller of XA and XE and is centred
                                // on YA. For example, with XA 200, XE 50, YA 80 and diam 8, it
                                // starts at (150, 176) relative to the surface.
                                elementStart = new System.Drawing.PointF(start.X + Math.Min(XA, XE), start.Y + YA - (diam / 2));//起绘坐标
                                // The first extension line runs 10 pixels down from the slot's
                                // lower edge at XA. The second, built from XE and YE, does the
                                // same at the other end.
                                referenceOriginPointB = new System.Drawing.PointF(start.X + XA, start.Y + YA + (diam / 2));//参考原点B
                                PointF pointBEnd = new System.Drawing.PointF(start.X + XA, start.Y + YA + (diam / 2) + 10);//结束点B

                                graph.DrawLine(Pens.Cyan, referenceOriginPointB, pointBEnd);
                                System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XE, start.Y + YE + (diam / 2));//参考原点E
                                System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XE, start.Y + YE + (diam / 2) + 10);//结束点

                                graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                PointF bottomFirstPoint = new PointF(start.X + XA, start.Y + YA + (diam / 2) + 10);//起始底部第一个点
                                PointF bottomSecondPoint = new PointF(start.X + XE, start.Y + YE + (diam / 2) + 10);//起始底部第二个点
                                // This dimension line joins the lower tips of the two extension
                                // lines. Its second end uses YE, so if YE differs from YA the line
                                // slants.
                                graph.DrawLine(pen1, bottomFirstPoint, bottomSecondPoint);
                                // The length label goes at the slot's left end plus half its
                                // length, that is its midpoint. With XA 200, XE 50 and length 150
                                // the label starts at start.X + 125. The label's y uses YA in both
                                // branches.
                                if (XA < XE)
                                {
                                    endPointFB = new PointF(start.X + XA + length / 2, start.Y + YA + (diam / 2) + 10);//结束底部第二个点
                                }
                                else
                                {
                                    endPointFB = new PointF(start.X + XE + length / 2, start.Y + YA + (diam / 2) + 10);//结束底部第二个点
                                }

                                // DrawString treats the point as the top-left of the text, so the
                                // label begins at the midpoint and extends to the right, just
                                // below the dimension line.
                                graph.DrawString(length.ToString(), new Font("宋体", 8), Brushes.Black, endPointFB);//绘制字符串

                                //绘制开槽直径
                                referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + YA -(diam / 2));
                                // The diameter extension lines start at the board's left edge, not
                                // at the slot, and run 20 pixels out at the slot's upper and lower
                                // edges.
                                PointF diamPoint = new PointF(start.X - 20, start.Y + YA - (diam / 2));
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, diamPoint);

                                referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + YA + (diam / 2));
                                diamPoint = new PointF(start.X - 20, start.Y + YA + (diam / 2));
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, diamPoint);

                                PointF pointDiamA = new PointF(start.X - 20, start.Y + YA - (diam / 2));
                                PointF pointDiamB = new PointF(start.X - 20, start.Y + YA + (diam / 2));
                                // The vertical cyan line at x = start.X - 20 spans exactly diam
                                // pixels between the two extension lines.
                                graph.DrawLine(pen1, pointDiamA, pointDiamB);

                                //直径标注
                                pointDiamB = new PointF(start.X - 20, start.Y + YA);
                                // The text is rotated by moving the origin to the label point and
                                // rotating 90 degrees counter-clockwise, then drawing at (0,0).
                                // This makes the text read bottom-to-top along the vertical
                                // dimension line.
                                graph.TranslateTransform(pointDiamB.X, pointDiamB.Y); 
                                graph.RotateTransform(-90); 
                                graph.DrawString(diam.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                // The reset has to come before the next drawing call, or every
                                // later line would be shifted and rotated. It restores the
                                // identity transform, so any transform the caller had set on graph
                                // is gone after the first rotated label.
                                graph.ResetTransform();
                            }
                            else
                            {
                                // The hole's bounding square has its top-left corner one radius up
                                // and left of (XA, YA), so DrawEllipse centres the circle on that
                                // point. With XA 100, YA 50 and diam 10, the corner is at (195,
                                // 145) and the centre at (200, 150).
                                elementStart = new System.Drawing.PointF(start.X + XA - (diam / 2), start.Y + YA - (diam / 2));
                                // The half-width uses integer division, so for a 601-wide board
                                // the limit is 300. A hole at XA 300 is dimensioned from the left
                                // edge and one at 300.5 from the right. Exactly half goes left
                                // here, while the YA tests below send exactly half to the bottom.
                                if (XA <= drawingBoardWidth / 2)
                                {


                                    // The X dimension from the left edge uses two vertical
                                    // extension lines, each 40 pixels up from the top edge, at x =
                                    // 0 and at x = XA. The cyan dimension line joins their tops.
                                    referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y);
                                    referenceOriginPointB = new System.Drawing.PointF(start.X, start.Y - 40);

                                    //绘制x轴参考原点第一条辅助线
                                    graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                    //绘制X轴第二条辅助线
                                    System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XA, start.Y);
                                    System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XA, start.Y - 40);

                                    graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);
                                    //绘制X轴第三条辅助线
                                    referenceOriginPointB = new PointF(start.X, start.Y - 40);
                                    endPointFB = new PointF(start.X + XA, start.Y - 40);
                                    graph.DrawLine(pen1, referenceOriginPointB, endPointFB);

                                    // The XA label sits 50 pixels above the board and starts 20
                                    // pixels left of the hole's extension line.
                                    PointF pointAA = new PointF(start.X + XA - 20, start.Y - 50);
                                    graph.DrawString(XA.ToString(), new Font("宋体", 8), Brushes.Black, pointAA);
                                    // A hole in the upper half, by the integer half-height, gets
                                    // its Y dimension from the top edge and shows YA. Otherwise it
                                    // is measured from the bottom edge.
                                    if (YA < drawingBoardHeight / 2)
                                    {
                                        //绘制y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y);
                                        // The Y extension lines run 50 pixels left from the left
                                        // edge, at the top edge and at YA. The dimension line
                                        // joins their outer ends.
                                        referenceOriginPointB = new System.Drawing.PointF(start.X - 50, start.Y);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X - 50, start.Y);
                                        PointF pointCD = new PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);




                                        //Y轴绘制
                                        pointYC = new PointF(start.X - 60, start.Y + YA);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);                       
                                        graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制Y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + drawingBoardHeight);
                                        referenceOriginPointB = new System.Drawing.PointF(start.X - 50, start.Y + drawingBoardHeight);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制Y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X - 50, start.Y + drawingBoardHeight);
                                        PointF pointCD = new PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);

                                        // The label shows the distance to the bottom edge. With
                                        // height 400 and YA 300, YA is not below 200, so the text
                                        // is 100. The anchor is moved 20 pixels down because
                                        // rotated text grows upward from its anchor.
                                        pointYC = new PointF(start.X - 60, start.Y + YA + 20);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                }
                                else
                                {
                                    //绘制X轴参考原点第一条辅助线
                                    referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y);
                                    referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y - 40);
                                    graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                    //绘制X轴第二条辅助线
                                    System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XA, start.Y);
                                    System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XA, start.Y - 40);

                                    graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);
                                    //绘制X轴第三条辅助线
                                    referenceOriginPointB = new PointF(start.X + XA, start.Y - 40);
                                    endPointFB = new PointF(start.X + drawingBoardWidth, start.Y - 40);
                                    graph.DrawLine(pen1, referenceOriginPointB, endPointFB);

                                    // The label shows boardWidth minus XA. With width 600 and XA
                                    // 450 it reads 150, placed 20 pixels right of the hole's
                                    // extension line.
                                    PointF pointAA = new PointF(start.X + XA + 20, start.Y - 50);
                                    graph.DrawString((boardWidth - XA).ToString(), new Font("宋体", 8), Brushes.Black, pointAA);

                                    if (YA < drawingBoardHeight / 2)
                                    {
                                        //绘制y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y);
                                        // On the right side the extension lines reach 50 pixels
                                        // past the edge. The dimension line and the rotated label
                                        // sit 30 pixels out, inside those lines.
                                        referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 50, start.Y);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X + drawingBoardWidth + 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y);
                                        PointF pointCD = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);


  
                                        //Y轴绘制
                                        pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);                        
                                        graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制Y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + drawingBoardHeight);
                                        referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 50, start.Y + drawingBoardHeight);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制Y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X + drawingBoardWidth + 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + drawingBoardHeight);
                                        PointF pointCD = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);

                                        pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA + 20);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // The back face uses the same XA and YA as the front face, without
                        // mirroring. It differs only in where labels go and, on the right, in
                        // 30-pixel rather than 50-pixel extension lines.
                        case 1:

                            if (name == "开槽")
                            {
                                elementStart = new System.Drawing.PointF(start.X + Math.Min(XA, XE), start.Y + YA - (diam / 2));//起绘坐标
                                referenceOriginPointB = new System.Drawing.PointF(start.X + XA, start.Y + YA + (diam / 2));//参考原点B
                                PointF pointBEnd = new System.Drawing.PointF(start.X + XA, start.Y + YA + (diam / 2) + 10);//结束点B

                                graph.DrawLine(Pens.Cyan, referenceOriginPointB, pointBEnd);
                                System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XE, start.Y + YE + (diam / 2));//参考原点E
                                System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XE, start.Y + YE + (diam / 2) + 10);//结束点

                                graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                PointF bottomFirstPoint = new PointF(start.X + XA, start.Y + YA + (diam / 2) + 10);//起始底部第一个点
                                PointF bottomSecondPoint = new PointF(start.X + XE, start.Y + YE + (diam / 2) + 10);//起始底部第二个点
                                graph.DrawLine(pen1, bottomFirstPoint, bottomSecondPoint);
                                if (XA<XE)
                                {
                                    endPointFB = new PointF(start.X + XA + length / 2, start.Y + YA + (diam / 2) + 10);//结束底部第二个点
                                }
                                else
                                {
                                    endPointFB = new PointF(start.X + XE + length / 2, start.Y + YA + (diam / 2) + 10);//结束底部第二个点
                                }
                               
                                // For a back-face slot, the diameter is marked with the two
                                // 20-pixel extension lines and the rotated value only. No vertical
                                // line is drawn between them.
                                graph.DrawString(length.ToString(), new Font("宋体", 8), Brushes.Black, endPointFB);//绘制字符串

                                //绘制开槽直径
                                referenceOriginPointA = new System.Drawing.PointF(start.X , start.Y + YA -(diam / 2));
                                PointF diamPoint = new PointF(start.X - 20, start.Y + YA - (diam / 2));
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, diamPoint);

                                referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + YA + (diam / 2));
                                diamPoint = new PointF(start.X - 20, start.Y + YA + (diam / 2));
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, diamPoint);

                                //直径标注
                                PointF pointDiamB = new PointF(start.X - 20, start.Y + YA);
                                
                                graph.TranslateTransform(pointDiamB.X, pointDiamB.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(diam.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                graph.ResetTransform();
                            }
                            else
                            {
                                elementStart = new System.Drawing.PointF(start.X + XA - (diam / 2), start.Y + YA - (diam / 2));
                                if (XA <= drawingBoardWidth / 2)
                                {


                                    referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y);
                                    referenceOriginPointB = new System.Drawing.PointF(start.X, start.Y - 40);

                                    //绘制x轴参考原点第一条辅助线
                                    graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                    //绘制X轴第二条辅助线
                                    System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XA, start.Y);
                                    System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XA, start.Y - 40);

                                    graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);
                                    //绘制X轴第三条辅助线
                                    referenceOriginPointB = new PointF(start.X, start.Y - 40);
                                    endPointFB = new PointF(start.X + XA, start.Y - 40);
                                    graph.DrawLine(pen1, referenceOriginPointB, endPointFB);

                                    // Here the XA label starts at the middle of the left dimension
                                    // line, for example at start.X + 75 when XA is 150.
                                    PointF pointAA = new PointF(start.X + XA/2, start.Y - 50);
                                    graph.DrawString(XA.ToString(), new Font("宋体", 8), Brushes.Black, pointAA);
                                    if (YA < drawingBoardHeight / 2)
                                    {
                                        //绘制y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y);
                                        referenceOriginPointB = new System.Drawing.PointF(start.X - 50, start.Y);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X - 50, start.Y);
                                        PointF pointCD = new PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);
                                        // The rotated YA label is anchored on the dimension line
                                        // itself, 50 pixels left, rather than 10 pixels beyond it
                                        // as on the front face.
                                        pointYC = new PointF(start.X - 50, start.Y + YA);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制Y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + drawingBoardHeight);
                                        referenceOriginPointB = new System.Drawing.PointF(start.X - 50, start.Y + drawingBoardHeight);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制Y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X - 50, start.Y + drawingBoardHeight);
                                        PointF pointCD = new PointF(start.X - 50, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);

                                        // The bottom-edge label is moved 30 pixels down before
                                        // rotating, so its text starts below the hole's extension
                                        // line.
                                        pointYC = new PointF(start.X - 50, start.Y + YA + 30);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                }
                                else
                                {
                                    //绘制X轴参考原点第一条辅助线
                                    referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y);
                                    referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y - 40);
                                    graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                    //绘制X轴第二条辅助线
                                    System.Drawing.PointF endPointFA = new System.Drawing.PointF(start.X + XA, start.Y);
                                    System.Drawing.PointF endPointFB = new System.Drawing.PointF(start.X + XA, start.Y - 40);

                                    graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);
                                    //绘制X轴第三条辅助线
                                    referenceOriginPointB = new PointF(start.X + XA, start.Y - 40);
                                    endPointFB = new PointF(start.X + drawingBoardWidth, start.Y - 40);
                                    graph.DrawLine(pen1, referenceOriginPointB, endPointFB);

                                    // The label starts midway between XA and the right edge. With
                                    // width 600 and XA 450 that is start.X + 525, and the label
                                    // reads 150.
                                    PointF pointAA = new PointF(start.X + XA +(drawingBoardWidth- XA)/2, start.Y - 50);
                                    graph.DrawString((boardWidth - XA).ToString(), new Font("宋体", 8), Brushes.Black, pointAA);

                                    if (YA < drawingBoardHeight / 2)
                                    {
                                        //绘制y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y);
                                        // On the back face the right-side extension lines reach 30
                                        // pixels, the same offset as the dimension line and the
                                        // label.
                                        referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 30, start.Y);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y);
                                        PointF pointCD = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);

                                        pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制Y轴参考原点第一条辅助线
                                        referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + drawingBoardHeight);
                                        referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 30, start.Y + drawingBoardHeight);
                                        graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                        //绘制Y轴第二条辅助线
                                        endPointFA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                        endPointFB = new System.Drawing.PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(Pens.Cyan, endPointFA, endPointFB);

                                        //绘制Y轴第三条辅助线
                                        PointF pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + drawingBoardHeight);
                                        PointF pointCD = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA);
                                        graph.DrawLine(pen1, pointYC, pointCD);

                                        pointYC = new PointF(start.X + drawingBoardWidth + 30, start.Y + YA + 20);
                                        graph.TranslateTransform(pointYC.X, pointYC.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                         
                            break;
                        case 2:
                            // The left side face is drawn inside the same board rectangle. ZA
                            // gives the horizontal position and YA the vertical, so the circle is
                            // centred at (ZA, YA) from the origin.
                            elementStart = new System.Drawing.PointF(start.X + ZA - (diam / 2), start.Y + YA - (diam / 2));

                            // Side faces get only a vertical dimension, to the top or bottom edge
                            // by the same integer half-height test. The extension lines reach 35
                            // pixels left of the board.
                            if (YA < drawingBoardHeight / 2)
                            {
                                //绘制Y轴参考原点第一条辅助线
                                referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y);
                                referenceOriginPointB = new System.Drawing.PointF(start.X - 35, start.Y);
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                //绘制Y轴第二条辅助线
                                System.Drawing.PointF endPointFA1 = new System.Drawing.PointF(start.X, start.Y + YA);
                                System.Drawing.PointF endPointFB1 = new System.Drawing.PointF(start.X - 35, start.Y + YA);
                                graph.DrawLine(Pens.Cyan, endPointFA1, endPointFB1);

                                //绘制Y轴第三条辅助线
                                PointF pointYC = new PointF(start.X - 35, start.Y);
                                PointF pointCD = new PointF(start.X - 35, start.Y + YA);
                                graph.DrawLine(pen1, pointYC, pointCD);

                                // The label anchor is 45 pixels left, 10 pixels past the dimension
                                // line, at the hole's height.
                                pointYC = new PointF(start.X - 45, start.Y + YA);
                                graph.TranslateTransform(pointYC.X, pointYC.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                graph.ResetTransform();
                            }
                            else
                            {
                                //绘制Y轴参考原点第一条辅助线
                                referenceOriginPointA = new System.Drawing.PointF(start.X, start.Y + drawingBoardHeight);
                                referenceOriginPointB = new System.Drawing.PointF(start.X - 35, start.Y + drawingBoardHeight);
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                //绘制Y轴第二条辅助线
                                System.Drawing.PointF endPointFA1 = new System.Drawing.PointF(start.X, start.Y + YA);
                                System.Drawing.PointF endPointFB1 = new System.Drawing.PointF(start.X - 35, start.Y + YA);
                                graph.DrawLine(Pens.Cyan, endPointFA1, endPointFB1);

                                //绘制Y轴第三条辅助线
                                PointF pointYC = new PointF(start.X - 35, start.Y + drawingBoardHeight);
                                PointF pointCD = new PointF(start.X - 35, start.Y + YA);
                                graph.DrawLine(pen1, pointYC, pointCD);

                                // Distance to the bottom edge, anchored 20 pixels lower so the
                                // rotated text starts below the extension line.
                                pointYC = new PointF(start.X - 45, start.Y + YA + 20);
                                graph.TranslateTransform(pointYC.X, pointYC.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                graph.ResetTransform();
                            }

                           
                            break;
                        case 3:
                            // The right side face places the hole like face 2, with ZA horizontal
                            // and YA vertical, but dimensions it 15 pixels right of the board's
                            // right edge.
                            elementStart = new System.Drawing.PointF(start.X + ZA - (diam / 2), start.Y + YA - (diam / 2));

                            if (YA < drawingBoardHeight / 2)
                            {
                                //绘制Y轴参考原点第一条辅助线
                                referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y);
                                referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 15, start.Y);
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                //绘制Y轴第二条辅助线
                                System.Drawing.PointF endPointFA1 = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                System.Drawing.PointF endPointFB1 = new System.Drawing.PointF(start.X + drawingBoardWidth + 15, start.Y + YA);
                                graph.DrawLine(Pens.Cyan, endPointFA1, endPointFB1);

                                //绘制Y轴第三条辅助线
                                PointF pointYC = new PointF(start.X + drawingBoardWidth + 15, start.Y);
                                PointF pointCD = new PointF(start.X + drawingBoardWidth + 15, start.Y + YA);
                                graph.DrawLine(pen1, pointYC, pointCD);

                                // The rotated label is anchored on the dimension line at the
                                // hole's height, with no extra gap.
                                pointYC = new PointF(start.X + drawingBoardWidth + 15, start.Y + YA);
                                graph.TranslateTransform(pointYC.X, pointYC.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString(YA.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                graph.ResetTransform();
                            }
                            else
                            {
                                //绘制Y轴参考原点第一条辅助线
                                referenceOriginPointA = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + drawingBoardHeight);
                                referenceOriginPointB = new System.Drawing.PointF(start.X + drawingBoardWidth + 15, start.Y + drawingBoardHeight);
                                graph.DrawLine(Pens.Cyan, referenceOriginPointA, referenceOriginPointB);
                                //绘制Y轴第二条辅助线
                                System.Drawing.PointF endPointFA1 = new System.Drawing.PointF(start.X + drawingBoardWidth, start.Y + YA);
                                System.Drawing.PointF endPointFB1 = new System.Drawing.PointF(start.X + drawingBoardWidth + 15, start.Y + YA);
                                graph.DrawLine(Pens.Cyan, endPointFA1, endPointFB1);

                                
                                //绘制Y轴第三条辅助线
                                PointF pointYC = new PointF(start.X + drawingBoardWidth + 15, start.Y + drawingBoardHeight);
                                PointF pointCD = new PointF(start.X + drawingBoardWidth + 15, start.Y + YA);
                                graph.DrawLine(pen1, pointYC, pointCD);

                                // The bottom-edge distance label is moved 20 pixels down, as in
                                // the other bottom-edge branches.
                                pointYC = new PointF(start.X + drawingBoardWidth + 15, start.Y + YA + 20);
                                graph.TranslateTransform(pointYC.X, pointYC.Y);
                                graph.RotateTransform(-90);
                                graph.DrawString((boardHeight - YA).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0f, 0f));
                                graph.ResetTransform();
                            }
                            break;
                        case 4:
                            // The top and bottom faces use XA horizontally and ZA vertically and
                            // draw no dimension lines, only the shape below.
                            elementStart = new System.Drawing.PointF(start.X + XA - (diam / 2), start.Y + ZA - (diam / 2));
                            break;
                        case 5:
                            elementStart = new System.Drawing.PointF(start.X + XA - (diam / 2), start.Y + ZA - (diam / 2));
                            break;
                    }

                    // The shape is drawn last, in black, over its dimension lines. A slot becomes
                    // an axis-aligned rectangle length wide and diam tall from elementStart. A
                    // hole becomes a circle of diameter diam in the square at elementStart. On
                    // faces 2 to 5 a slot rectangle uses an elementStart computed like a hole's.
                    if (name== "开槽")
                    {
                        //绘制长方形
                        graph.DrawRectangle(Pens.Black, elementStart.X, elementStart.Y, length, diam);
                    }
                    else
                    {
                        //绘制圆形
                        graph.DrawEllipse(Pens.Black, elementStart.X, elementStart.Y, diam, diam);
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception object is thrown again, so parse and drawing errors reach
                // the caller just as they would without the try.
                throw ex;
            }
        
        }
    }
}
