/*
 * Renders one panel face as a machining drawing on a bitmap at one pixel per unit. It sizes the
 * bitmap from the face model's width and height plus a 100 px margin. It then draws the outline,
 * either as a plain rectangle or, for "dbar", "hbar" and "vbar" parts, through SpecialPanel, whose
 * returned origin anchors all later drawing. The coordinate system and overall dimensions follow,
 * then each DrillDataList entry as a circle or slot rectangle with cyan dimension lines. The
 * bitmap is saved under a fixed name in the current directory and returned; null comes back only
 * when there is no face model.
 */
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using CNCFileTranslate.ComponentGallery;
namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        //ptp160板面构件加工图绘制
        public static Bitmap DrawingPTP160PanelFace(CustomTreeNode treeNode)
        {
            // Every failure below leaves through the catch at the end and reaches the caller as an
            // exception: unparsable sizes, missing XML nodes or attributes, or a failed save. A
            // missing face model is the only case answered with null instead.
            try
            {
                Pen blackPen = new Pen(Color.Black, 1);
                blackPen.EndCap = LineCap.ArrowAnchor;
                blackPen.StartCap = LineCap.ArrowAnchor;
                blackPen.DashStyle = DashStyle.Solid;
                // cyanPen puts arrowheads on both ends and draws only the dimension line between
                // two extension lines. The stock Pens.Cyan draws the plain extension lines, so
                // each dimension is made of three cyan lines plus a black label.
                Pen cyanPen = new Pen(Color.Cyan, 1);
                cyanPen.EndCap = LineCap.ArrowAnchor;
                cyanPen.StartCap = LineCap.ArrowAnchor;
                cyanPen.DashStyle = DashStyle.Solid;
                DrillDataMode drillMode = treeNode.DrillMode;
                FaceDataModel faceModel = treeNode.FaceModel;
                // A node without a face model yields null before any bitmap is created, so callers
                // must check the result before using it.
                if (faceModel == null)
                {
                    return null;
                }
                string width;
                string height;
                width = faceModel.Width;
                height = faceModel.Height;
                // keyName stays empty when currNode is null or has no "class" attribute, because
                // the NullReferenceException that either case raises is swallowed below. The part
                // is then handled as an ordinary panel, with a plain rectangle outline and no
                // mirroring of Y positions.
                string keyName = "";
                XmlNode currNode = treeNode.CurrentNode;
                try
                {
                    keyName = currNode.Attributes.GetNamedItem("class").Value;
                }
                catch
                {
                }
                // Parsing follows the current culture's number format, and text that is not a
                // number throws a FormatException that reaches the caller through the outer catch.
                float realW = float.Parse(width);
                float realH = float.Parse(height);
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 600.4 gives
                // 600, 600.5 gives 600 and 601.5 gives 602. These rounded values fix the bitmap
                // size and every edge position drawn below, while the printed labels are computed
                // from the unrounded realW and realH.
                int faceCoordinateW = Convert.ToInt32(realW);
                int faceCoordinateH = Convert.ToInt32(realH);
                
                // The extra 200 px give a 100 px margin on each side for the dimension lines and
                // labels drawn outside the panel; a 600 by 400 panel, for example, gives an 800 by
                // 600 bitmap.
                Bitmap faceImg = new Bitmap(faceCoordinateW + 200, faceCoordinateH + 200);
                
                Graphics graphics = Graphics.FromImage(faceImg);
                // scale is only passed on to SpecialPanel and DrawingGlobalDimension; every
                // coordinate computed in this method adds raw units to centerPoint without
                // multiplying by it.
                float scale = 1f;
                // centerPoint is the panel's top-left corner in bitmap pixels, matching the 100 px
                // margin above. X grows to the right and Y downward, so a drill at ya lies ya
                // pixels below the panel's top edge.
                PointF centerPoint = new PointF(100, 100);
                int generatorFaceImg_W = 0;
                int generatorFaceImg_H = 0;
                string mapDir = "";

                // The three bar key names get extra handling in three places: here for the
                // material direction, for the outline below, and for the Y mirroring inside the
                // drill loop.
                if (keyName == "dbar" || keyName == "hbar" || keyName == "vbar")
                {
                    // For bar parts, the Material child's MapDir attribute is kept in mapDir,
                    // which is handed to SpecialPanel and decides the Y mirroring in the drill
                    // loop. Without a Material node mapDir stays empty and no mirroring happens; a
                    // Material node lacking MapDir throws, and that exception reaches the caller.
                    XmlNode material = currNode.SelectSingleNode("Material");
                    if (material != null)
                    {
                        mapDir = material.Attributes.GetNamedItem("MapDir").Value;
                        if (mapDir == "竖纹")
                        {
                            generatorFaceImg_H = Convert.ToInt32(realW);
                            generatorFaceImg_W = Convert.ToInt32(realH);
                        }
                        else
                        {
                            generatorFaceImg_W = Convert.ToInt32(realW);
                            generatorFaceImg_H = Convert.ToInt32(realH);
                        }
                    }
                    else
                    {
                        generatorFaceImg_W = Convert.ToInt32(realW);
                        generatorFaceImg_H = Convert.ToInt32(realH);
                    }              
                }
                else
                {
                    generatorFaceImg_W = Convert.ToInt32(realW);
                    generatorFaceImg_H = Convert.ToInt32(realH);
                }

                // Ordinary panels get their outline here, with its top-left corner at the origin
                // and the rounded width and height. For width 600 it spans bitmap pixels 100 to
                // 700 horizontally.
                if (keyName != "dbar" && keyName != "hbar" && keyName != "vbar")
                {
                    graphics.DrawRectangle(Pens.Black, (float)((int)centerPoint.X), (float)((int)centerPoint.Y), (float)((int)faceCoordinateW), (float)((int)faceCoordinateH));                
                }
                else
                {
                    // Bar parts must have a Transform child, otherwise the attribute lookup
                    // throws, while a missing Shape attribute is passed on as an empty string. The
                    // point SpecialPanel returns replaces centerPoint, so the coordinate system,
                    // the overall dimensions and every drill position below are offset from it
                    // instead of from (100, 100).
                    XmlNode transform = currNode.SelectSingleNode("Transform");
                    string tShape = transform.Attributes.GetNamedItem("Shape") == null ? "" : transform.Attributes.GetNamedItem("Shape").Value;
                    centerPoint = SpecialPanel(faceCoordinateW, faceCoordinateH, tShape, graphics, centerPoint, mapDir, keyName, scale);
                }
              
               
                //画坐标系
                DrawingCoordinateSystem(graphics, centerPoint);
                //绘制整板尺寸标注
                DrawingGlobalDimension(graphics, centerPoint, faceCoordinateW, faceCoordinateH, scale, "", "");


                // Each entry is drawn on its own, with nothing carried between iterations apart
                // from the shared graphics object. An empty list leaves a drawing with only the
                // outline, axes and overall dimensions.
                foreach (DrillDataMode model in faceModel.DrillDataList)
                {
                    // In the code below, xa and ya place a hole's centre or a slot's first end,
                    // and xe and ye a slot's other end. za replaces one axis on faces 2 to 5, diam
                    // is the hole diameter or slot width, and length is the slot's extent along
                    // its axis.
                    string name = model.Name;
                    float diam = Convert.ToSingle(model.Diam);
                    float depth = Convert.ToSingle(model.Depth);
                    int face = Convert.ToInt32(model.Face);
                    float length = Convert.ToSingle(model.Length);
                    float x = Convert.ToSingle(model.X);
                    float y = Convert.ToSingle(model.Y);
                    float xa = Convert.ToSingle(model.XA);
                    float ya = Convert.ToSingle(model.YA);
                    float za = Convert.ToSingle(model.ZA);
                    float xe = Convert.ToSingle(model.XE);
                    float ye = Convert.ToSingle(model.YE);
                    if ((keyName == "dbar" || keyName == "hbar" || keyName == "vbar")&& mapDir =="横纹")
                    {
                        // For "dbar", "hbar" and "vbar" parts whose MapDir is "横纹", the Y
                        // positions are mirrored about the panel height so that they are measured
                        // from the opposite long edge. For example, with a height of 600, a ya of
                        // 100 becomes 500. Only ya and ye are flipped. The y value and the X
                        // coordinates keep their original values. A vertical slot then has its
                        // ends swapped, so that ya stays its upper end.
                        ya = faceCoordinateH - ya;
                        ye = faceCoordinateH - ye;
                        if (name == "开槽" && xa == xe)
                        {
                            float yTemp = ya;
                            ya = ye;
                            ye = yTemp;
                        }
                    }

                    // All three points start at (0, 0). lineStart and lineEnd are scratch points
                    // reused for every line, and lineEnd is finally reused as the anchor of each
                    // label, which DrawString treats as the text's top-left corner.
                    PointF startPoint = new PointF();
                    PointF lineStart = new PointF();
                    PointF lineEnd = new PointF();

                    // Faces 0 and 1 get both X and Y dimensions, face 2 a Y dimension on the left
                    // edge, face 3 one on the right edge, and faces 4 and 5 only a position. Any
                    // other face value leaves startPoint at (0, 0), so the shape lands in the
                    // bitmap's top-left corner.
                    switch (face)
                    {
                        case 0:
                            // Entries named "开槽" are drawn as slots with one dimension for their
                            // length and one for their width; every other entry is treated as a
                            // round hole.
                            if (name == "开槽")
                            {
                                // For a slot, startPoint is offset by half the width only across
                                // the slot, not along it. The rectangle therefore starts at the
                                // slot's start coordinate, or at the smaller X of its two ends for a
                                // horizontal slot, and extends for its full length.
                                startPoint = xa == xe ? new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + ya) : new PointF(centerPoint.X + Math.Min(xa, xe), centerPoint.Y + ya - diam / 2);
                                // xa equal to xe marks a vertical slot, whose length dimension
                                // runs down its right side. With the origin at (100, 100), xa = xe
                                // = 50, ya = 20, ye = 120, diam 8 and length 100, the extension
                                // lines run from x 154 to 164 at y 120 and 220. The arrow line
                                // joins them at x 164, and the label sits at (164, 170).
                                if (xa == xe)
                                {
                                    lineStart = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y + ya);
                                    lineEnd = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xe + diam / 2, centerPoint.Y + ye);
                                    lineEnd = new PointF(centerPoint.X + xe + diam / 2 + 10, centerPoint.Y + ye);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya);
                                    lineEnd = new PointF(centerPoint.X + xe + diam / 2 + 10, centerPoint.Y + ye);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya + length / 2);
                                }
                                else
                                {
                                    // For a horizontal slot the length dimension hangs 10 px below
                                    // the slot's lower edge. Its label is placed half the length
                                    // to the right of xa, which is the middle of the slot when xe
                                    // lies to the right of xa.
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2);
                                    lineEnd = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2 + 10);
                                    lineEnd = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2 + 10);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa + length / 2, centerPoint.Y + ya + diam / 2 + 10);
                                }
                                // The length label uses the 8 pt "宋体" font and is drawn at
                                // whichever anchor the orientation branch left in lineEnd.
                                graphics.DrawString(length.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                // The width dimension is always drawn 20 px above the panel's top
                                // edge, whatever the slot's own Y position, with extension lines
                                // at xa minus and plus half of diam. For diam 8 and xa 50 these
                                // are at x 146 and 154, and the label starts at (150, 80). A
                                // horizontal slot gets the same horizontal span around xa.
                                lineStart = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y - 20);
                                lineEnd = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 20);
                                graphics.DrawString(diam.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                            }
                            else
                            {
                                // startPoint is the top-left corner of the circle's bounding box,
                                // half a diameter up and left of (xa, ya), so the circle drawn
                                // after the switch is centred on the drill position.
                                startPoint = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + ya - diam / 2);
                                // The X dimension is measured from whichever vertical edge is
                                // nearer. faceCoordinateW / 2 is integer division, so for width
                                // 601 the split is at 300. With width 600, xa 300 is measured from
                                // the left and labelled 300, while xa 450 is measured from the
                                // right and labelled realW - xa = 150.
                                if (xa <= faceCoordinateW / 2)
                                {
                                    // Left-edge case: extension lines rise 40 px above the top
                                    // edge, at the panel's left edge and at xa, and the arrow line
                                    // joins their tops. The label starts 20 px left of xa and 50
                                    // px above the edge.
                                    lineStart = new PointF(centerPoint.X, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X, centerPoint.Y - 40);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa - 20, centerPoint.Y - 50);
                                    graphics.DrawString(xa.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    // The Y dimension likewise picks the nearer horizontal edge,
                                    // but with a strict comparison. For height 400, ya 199 is
                                    // measured from the top, while ya 200 is measured from the
                                    // bottom and labelled realH - ya = 200.
                                    if (ya < faceCoordinateH / 2)
                                    {
                                        // Top case: extension lines reach 50 px left of the panel
                                        // at the top edge and at ya. The arrow line runs 50 px
                                        // out, and the label is anchored 10 px further left.
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X - 50, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X - 60, centerPoint.Y + ya);
                                        // Moving the origin to the label point and rotating by -90
                                        // degrees makes the text run upward from that point,
                                        // parallel to the vertical dimension line. DrawString then
                                        // writes at the new origin (0, 0).
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        // ResetTransform clears both the translation and the
                                        // rotation. Without it, every later line and label,
                                        // including those for the following drill entries, would
                                        // be drawn in the shifted, rotated system.
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        // Bottom case: the dimension spans from the bottom edge up
                                        // to ya and its label shows realH - ya. The label is
                                        // anchored 20 px below ya, so the upward-running text
                                        // starts below the drill position.
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + faceCoordinateH);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X - 50, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X - 60, centerPoint.Y + ya + 20);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    // Right-edge case: extension lines rise from the right edge
                                    // and from xa, and the arrow line spans between them 40 px
                                    // above the panel. The label shows realW - xa and starts 20 px
                                    // right of xa.
                                    lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    lineEnd = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y - 40);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa + 20, centerPoint.Y - 50);
                                    graphics.DrawString((realW - xa).ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    // On the right side the extension lines reach 50 px out, but
                                    // the arrow line and the rotated label sit at 30 px. The label
                                    // is anchored on the line at ya in the top case and 20 px
                                    // below ya in the bottom case.
                                    if (ya < faceCoordinateH / 2)
                                    {
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 50, centerPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 50, centerPoint.Y + faceCoordinateH);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya + 20);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Face 1 draws slots exactly as face 0 does. Its holes follow the same
                        // nearer-edge rules but place labels differently: the X label sits at the
                        // middle of its dimension line, and the left-side Y label sits on the line
                        // itself. Its right-side extension lines reach only 30 px.
                        case 1:
                            if (name == "开槽")
                            {
                                startPoint = xa == xe ? new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + ya) : new PointF(centerPoint.X + Math.Min(xa, xe), centerPoint.Y + ya - diam / 2);
                                if (xa == xe)
                                {
                                    lineStart = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y + ya);
                                    lineEnd = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xe + diam / 2, centerPoint.Y + ye);
                                    lineEnd = new PointF(centerPoint.X + xe + diam / 2 + 10, centerPoint.Y + ye);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya);
                                    lineEnd = new PointF(centerPoint.X + xe + diam / 2 + 10, centerPoint.Y + ye);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa + diam / 2 + 10, centerPoint.Y + ya + length / 2);
                                }
                                else
                                {
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2);
                                    lineEnd = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y + ya + diam / 2 + 10);
                                    lineEnd = new PointF(centerPoint.X + xe, centerPoint.Y + ye + diam / 2 + 10);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    lineEnd = new PointF(centerPoint.X + xa + length / 2, centerPoint.Y + ya + diam / 2 + 10);
                                }
                                graphics.DrawString(length.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                lineStart = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y - 20);
                                lineEnd = new PointF(centerPoint.X + xa + diam / 2, centerPoint.Y - 20);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 20);
                                graphics.DrawString(diam.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                            }
                            else
                            {
                                startPoint = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + ya - diam / 2);
                                if (xa <= faceCoordinateW / 2)
                                {
                                    lineStart = new PointF(centerPoint.X, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X, centerPoint.Y - 40);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    // The X label starts at the middle of the span from the left
                                    // edge to xa, so xa 200 puts it 100 px right of the origin.
                                    lineEnd = new PointF(centerPoint.X + xa / 2, centerPoint.Y - 50);
                                    graphics.DrawString(xa.ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    if (ya < faceCoordinateH / 2)
                                    {
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X - 50, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + faceCoordinateH);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X - 50, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        // In the left-side bottom case the label is anchored 30 px
                                        // below ya, rather than 20 px as on face 0.
                                        lineEnd = new PointF(centerPoint.X - 50, centerPoint.Y + ya + 30);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y);
                                    lineEnd = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(centerPoint.X + xa, centerPoint.Y - 40);
                                    lineEnd = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y - 40);
                                    graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                    // Here the label starts halfway between xa and the right edge:
                                    // with width 600 and xa 450 it is 525 px right of the origin.
                                    lineEnd = new PointF(centerPoint.X + xa + (faceCoordinateW - xa) / 2, centerPoint.Y - 50);
                                    graphics.DrawString((realW - xa).ToString(), new Font("宋体", 8), Brushes.Black, lineEnd);
                                    if (ya < faceCoordinateH / 2)
                                    {
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + faceCoordinateH);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + faceCoordinateH);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya);
                                        graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                        lineEnd = new PointF(centerPoint.X + faceCoordinateW + 30, centerPoint.Y + ya + 20);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90);
                                        graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Face 2 places the shape at za horizontally and ya vertically, both
                        // measured from the panel's top-left corner. Only its Y position is
                        // dimensioned, on the left side, with 35 px extension lines and a label 45
                        // px out. The same nearer-edge rule and strict comparison apply as on
                        // faces 0 and 1.
                        case 2:
                            startPoint = new PointF(centerPoint.X + za - diam / 2, centerPoint.Y + ya - diam / 2);
                            if (ya < faceCoordinateH / 2)
                            {
                                lineStart = new PointF(centerPoint.X, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X - 35, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y + ya);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X - 45, centerPoint.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90);
                                graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            else
                            {
                                lineStart = new PointF(centerPoint.X, centerPoint.Y + faceCoordinateH);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y + faceCoordinateH);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X, centerPoint.Y + ya);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X - 35, centerPoint.Y + faceCoordinateH);
                                lineEnd = new PointF(centerPoint.X - 35, centerPoint.Y + ya);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X - 45, centerPoint.Y + ya + 20);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90);
                                graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            break;
                        // Face 3 computes the same startPoint as face 2, so za still counts from
                        // the panel's left edge. Its Y dimension, however, is drawn on the right
                        // side with 15 px extension lines and the label placed on the arrow line.
                        case 3:
                            startPoint = new PointF(centerPoint.X + za - diam / 2, centerPoint.Y + ya - diam / 2);
                            if (ya < faceCoordinateH / 2)
                            {
                                lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90);
                                graphics.DrawString(ya.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            else
                            {
                                lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + faceCoordinateH);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + faceCoordinateH);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + faceCoordinateW, centerPoint.Y + ya);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + faceCoordinateH);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya);
                                graphics.DrawLine(cyanPen, lineStart, lineEnd);
                                lineEnd = new PointF(centerPoint.X + faceCoordinateW + 15, centerPoint.Y + ya + 20);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90);
                                graphics.DrawString((realH - ya).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            break;
                        // Faces 4 and 5 place the shape at xa horizontally and za vertically and
                        // draw no dimension lines.
                        case 4:
                            startPoint = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + za - diam / 2);
                            break;
                        case 5:
                            startPoint = new PointF(centerPoint.X + xa - diam / 2, centerPoint.Y + za - diam / 2);
                            break;
                    }

                    // The shape itself is drawn after the switch, from the startPoint chosen
                    // there. Slot orientation again depends on exact float equality of xa and xe:
                    // a vertical slot is diam wide and length tall, and any other slot is length
                    // wide and diam tall. For xa = xe = 50, ya = 20, diam 8 and length 100, the
                    // rectangle covers x 146 to 154 and y 120 to 220.
                    if (name == "开槽")
                    {
                        if (xa == xe)
                        {
                            graphics.DrawRectangle(Pens.Black, startPoint.X, startPoint.Y, diam, length);
                        }
                        else
                        {
                            graphics.DrawRectangle(Pens.Black, startPoint.X, startPoint.Y, length, diam);
                        }
                    }
                    else
                    {
                        // Holes are drawn as circles of the given diameter in the box at
                        // startPoint. For example, diam 5 at xa 32, ya 50 gives a 5 by 5 box
                        // starting at (129.5, 147.5).
                        graphics.DrawEllipse(Pens.Black, startPoint.X, startPoint.Y, diam, diam);
                    }
                }

                // The image is written under the same file name in the process's current directory
                // on every call, replacing the previous drawing. If saving fails, the exception
                // reaches the caller and the drawn bitmap is not returned.
                string imgName = System.IO.Path.Combine(Environment.CurrentDirectory, "mirolin.jpg");
                faceImg.Save(imgName);
                // The caller receives the bitmap itself and owns it from here on, including
                // disposing of it.
                return faceImg;
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }
    }
}
