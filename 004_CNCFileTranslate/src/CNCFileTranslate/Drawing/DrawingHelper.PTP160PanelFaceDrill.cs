/*
 * Renders a dimensioned preview bitmap of one panel face and every drilling on it, with the
 * drilling selected in the tree node shown in red. The method reads the face size and the class
 * attribute of the parent XML element. It then draws either a plain rectangle or, for the three
 * bar classes, the outline from SpecialPanel, whose returned origin anchors every later
 * coordinate. It loops over the face's drill list, converts each drilling's fields to numbers and
 * mirrors the Y values for bars with a particular map direction. By face number it picks a
 * position and, for most faces, cyan dimension lines, then draws a circle or slot rectangle in red
 * or black. The finished bitmap is saved to a file in the working directory and then returned.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using CNCFileTranslate.ComponentGallery;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// Returns null when the node carries no face model. Any exception from parsing, XML
        /// access, drawing or saving is caught and rethrown to the caller. The bitmap is 200 pixels
        /// larger than the face in each direction, which leaves a 100-pixel margin on every side
        /// for the dimension lines and labels drawn outside the panel. The caller gets the same
        /// bitmap object that is written to disk.
        /// </summary>
        public static Bitmap DrawingPTP160PanelFaceDrill(CustomTreeNode treeNode)
        {
            try
            {
                Pen penA = new Pen(Color.Black, 1);
                penA.EndCap = LineCap.ArrowAnchor;
                penA.StartCap = LineCap.ArrowAnchor;
                penA.DashStyle = DashStyle.Solid;

                // penB draws the dimension lines themselves, with arrowheads at both ends. The
                // short extension lines that mark where a measurement starts and stops use the
                // plain cyan stock pen, so they carry no arrows.
                Pen penB = new Pen(Color.Cyan, 1);
                penB.EndCap = LineCap.ArrowAnchor;
                penB.StartCap = LineCap.ArrowAnchor;
                penB.DashStyle = DashStyle.Solid;

                // drillDataMode is the selected drilling. It takes no part in positioning; it is
                // only compared, at the end of each loop pass, with the drilling being drawn to
                // decide whether that one is drawn in red.
                DrillDataMode drillDataMode = treeNode.DrillMode;
                // The face model supplies both the panel size and the list of drillings, so
                // without it there is nothing to draw and the method returns null before any
                // bitmap is created.
                FaceDataModel faceModel = treeNode.FaceModel;
                if (faceModel == null)
                {
                    return null;
                }
                string strW = faceModel.Width;
                string strH = faceModel.Height;
                // Width and Height are strings parsed with float.Parse, so an empty or non-numeric
                // value throws and ends up rethrown by the outer catch. The float values are kept
                // for the label arithmetic further down, while rounded integers size the bitmap
                // and drive the side tests.
                float width = float.Parse(strW);
                float height = float.Parse(strH);
                string componentType = "";
                XmlNode xmlParentNode = treeNode.XmlParent;
                // A missing parent node or a missing class attribute throws inside this block and
                // is swallowed. componentType then stays empty, which sends the face down the
                // plain rectangle path and skips all bar handling.
                try
                {
                    componentType = xmlParentNode.Attributes.GetNamedItem("class").Value;
                }
                catch
                {
                }

                // Convert.ToInt32 rounds to the nearest integer, with ties going to the even one,
                // so a width of 600.5 gives 600 and 601.5 gives 602. These rounded sizes feed the
                // bitmap size, the outline, the grain mirroring and the half-width and half-height
                // tests that choose which side a dimension is drawn on.
                int w = Convert.ToInt32(width);
                int h = Convert.ToInt32(height);

                // Example: a 600 by 400 face gives an 800 by 600 bitmap with the panel from
                // (100,100) to (700,500) when the default origin is kept.
                Bitmap img = new Bitmap(w + 200, h + 200);
                Graphics graphics = Graphics.FromImage(img);
                // oPoint is the panel's top-left corner in bitmap pixels. Every drill coordinate
                // is added to it, so the drawing uses one pixel per unit of the face dimensions
                // and a moved origin shifts all drillings together.
                PointF oPoint = new PointF(100, 100);

                //根据倚墙板金属纹理方向确定底图的坐标轴方向

                string mapDir = "";

                // Only the three bar class values read a map direction, taken from the MapDir
                // attribute of the Material child. For every other class mapDir stays empty and no
                // Y mirroring happens inside the loop.
                if (componentType == "dbar" || componentType == "hbar" || componentType == "vbar")
                {
                    XmlNode matNode = xmlParentNode.SelectSingleNode("Material");
                    if (matNode != null)
                    {
                        mapDir = matNode.Attributes.GetNamedItem("MapDir").Value;
                    }
                }

                // Non-bar faces get a plain black outline at the default origin. Bar faces hand
                // the outline to SpecialPanel, and the point it returns replaces oPoint, so the
                // drill positions, axes and overall dimensions follow wherever that routine places
                // the panel.
                if (componentType != "dbar" && componentType != "hbar" && componentType != "vbar")
                {
                    graphics.DrawRectangle(Pens.Black, oPoint.X, oPoint.Y, w, h);
                }
                else
                {
                    XmlNode transNode = xmlParentNode.SelectSingleNode("Transform");
                    // Shape is optional on the Transform element; when the attribute is absent an
                    // empty string is passed on instead.
                    string shape = transNode.Attributes.GetNamedItem("Shape") == null ? "" : transNode.Attributes.GetNamedItem("Shape").Value;
                    oPoint = SpecialPanel(w, h, shape, graphics, oPoint, mapDir, componentType, 1f);
                }

                // Both calls receive the final origin, so they have to come after SpecialPanel may
                // have moved it.
                DrawingCoordinateSystem(graphics, oPoint);
                DrawingGlobalDimension(graphics, oPoint, w, h, 1, "", "");

                // Each pass converts the drilling's fields with Convert, which yields zero for a
                // null value and throws on a non-numeric string. Such a throw aborts the whole
                // drawing rather than skipping one drilling.
                foreach (DrillDataMode drillDataModeGlobal in faceModel.DrillDataList)
                {
                    string drillName = drillDataModeGlobal.Name;

                    //钻孔直径
                    float drillDiam = Convert.ToSingle(drillDataModeGlobal.Diam);

                    //钻孔深度
                    float drillDepth = Convert.ToSingle(drillDataModeGlobal.Depth);

                    //钻孔面层
                    int drillFace = Convert.ToInt32(drillDataModeGlobal.Face);

                    //钻孔长度 仅限于开槽
                    float drillLen = Convert.ToSingle(drillDataModeGlobal.Length);

                    //实际坐标，可从属性 x y获取 或者 xa ya
                    float drillX = Convert.ToSingle(drillDataModeGlobal.X);
                    // X and Y are not used for placement; they only take part in the selection
                    // match at the end of the loop.
                    float drillY = Convert.ToSingle(drillDataModeGlobal.Y);

                    //定位坐标 开始点
                    float drillXa = Convert.ToSingle(drillDataModeGlobal.XA);
                    // XA is the horizontal drawing coordinate on faces 0, 1, 4 and 5, and YA is
                    // the vertical one on faces 0 to 3.
                    float drillYa = Convert.ToSingle(drillDataModeGlobal.YA);
                    // ZA supplies the other coordinate on the side faces: it is horizontal on
                    // faces 2 and 3 and vertical on faces 4 and 5.
                    float drillZa = Convert.ToSingle(drillDataModeGlobal.ZA);

                    //定位坐标 结束点
                    float drillXe = Convert.ToSingle(drillDataModeGlobal.XE);
                    // XE and YE are used only on the slot path. XA equal to XE marks a vertical
                    // slot, and both pairs anchor the two ends of the length dimension.
                    float drillYe = Convert.ToSingle(drillDataModeGlobal.YE);

                    // For bars whose map direction matches the string tested here, Y positions are
                    // mirrored about the rounded height. Example: h = 400, YA = 50 and YE = 250
                    // become 350 and 150. Because YA itself changes, the half-height tests and
                    // labels further down see the mirrored value.
                    if ((componentType == "dbar" || componentType == "hbar" || componentType == "vbar") && mapDir == "横纹")
                    {
                        drillYa = h - drillYa;
                        drillYe = h - drillYe;
                        // For a vertical slot the mirrored ends are swapped, turning 350 and 150
                        // into 150 and 350, so YA is again the upper end. That order matters
                        // because the rectangle is drawn downward from YA by the slot length. A
                        // horizontal slot starts at the smaller of XA and XE, so it needs no swap.
                        if (drillName == "开槽" && drillXa == drillXe)
                        {
                            float drillYTemp = drillYa;
                            drillYa = drillYe;
                            drillYe = drillYTemp;
                        }
                    }

                    // pointsFP receives the top-left corner of the circle or slot rectangle drawn
                    // after the switch.
                    PointF pointsFP = new PointF();
                    PointF PointStart = new PointF();
                    PointF PointEnd = new PointF();

                    // Faces 0 and 1 place the drilling by XA and YA and get horizontal and
                    // vertical dimensions. Faces 2 and 3 use ZA horizontally and get only a
                    // vertical dimension. Faces 4 and 5 use ZA vertically and get no dimension
                    // lines.
                    switch (drillFace)
                    {
                        case 0:
                            // Drillings whose name equals the slot name are drawn as rectangles
                            // with length and diameter dimensions. Every other name is treated as
                            // a round hole with distances measured to the nearest panel edges.
                            if (drillName == "开槽")
                            {
                                // The slot rectangle starts at the smaller of XA and XE and is
                                // centred on YA across its width. For example, XA = 50, YA = 100,
                                // diameter 8 and length 200 on a horizontal slot give a rectangle
                                // from x 150 to 350 and y 196 to 204 with the default origin. A
                                // vertical slot is centred on XA instead and starts at YA.
                                pointsFP = drillXa == drillXe ? new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillYa) : new PointF(oPoint.X + Math.Min(drillXa, drillXe), oPoint.Y + drillYa - drillDiam / 2);
                                // A vertical slot gets its length dimension on its right side. Two
                                // 10-pixel extension lines start at the right edge at each end, an
                                // arrowed line joins them, and the label point is set half a slot
                                // length below YA beside that line.
                                if (drillXa == drillXe)
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y + drillYa);
                                    PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXe + drillDiam / 2, oPoint.Y + drillYe);
                                    PointEnd = new PointF(oPoint.X + drillXe + drillDiam / 2 + 10, oPoint.Y + drillYe);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa);
                                    PointEnd = new PointF(oPoint.X + drillXe + drillDiam / 2 + 10, oPoint.Y + drillYe);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa + drillLen / 2);
                                }
                                else
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2);
                                    PointEnd = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    // A horizontal slot gets its length dimension 10 pixels below
                                    // its lower edge, between extension lines dropped from both
                                    // ends. The label point is half a slot length to the right of
                                    // XA, on that line.
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2 + 10);
                                    PointEnd = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2 + 10);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    PointEnd = new PointF(oPoint.X + drillXa + drillLen / 2, oPoint.Y + drillYa + drillDiam / 2 + 10);

                                }
                                //标注开槽长度
                                graphics.DrawString(drillLen.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y);
                                // The diameter dimension sits 20 pixels above the panel's top edge
                                // and spans the slot width centred on XA, for both orientations.
                                // The extension lines start at the panel edge, not at the slot.
                                PointEnd = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y);
                                PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y - 20);
                                PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                // The diameter label starts at XA itself, on the slot's centre
                                // line, 20 pixels above the panel.
                                PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 20);
                                //标注直径
                                graphics.DrawString(drillDiam.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                            }
                            else
                            {
                                // The corner is the centre minus the radius, so the ellipse drawn
                                // later with both sides equal to the diameter is a circle centred
                                // on XA, YA. Example: XA = 100, YA = 50 and diameter 8 with the
                                // default origin give a corner of (196,146).
                                pointsFP = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillYa - drillDiam / 2);
                                //绘制辅助线
                                if (drillXa <= w / 2)
                                {
                                    // w / 2 is integer division, so for w = 601 the split falls at
                                    // 300. Holes at or left of it are dimensioned from the left
                                    // edge and labelled with XA; holes further right are
                                    // dimensioned from the right edge and labelled with width
                                    // minus XA. In both cases the horizontal dimension runs 40
                                    // pixels above the top edge.
                                    PointStart = new PointF(oPoint.X, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X, oPoint.Y - 40);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    //标注左侧X
                                    PointEnd = new PointF(oPoint.X + drillXa - 20, oPoint.Y - 50);
                                    // The label prints the unrounded float XA, so fractional
                                    // positions show as stored. Its anchor is 20 pixels left of
                                    // the hole and 50 above the panel.
                                    graphics.DrawString(drillXa.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                                    // Vertical dimensions follow the same rule with h / 2. A hole
                                    // in the upper half is measured from the top edge and labelled
                                    // YA; otherwise it is measured from the bottom edge and
                                    // labelled height minus YA. Example: height 400 and YA 300
                                    // give a label of 100.
                                    if (drillYa < h / 2)
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X, oPoint.Y);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X - 50, oPoint.Y);
                                        // The left vertical dimension line runs 50 pixels left of
                                        // the panel, and its rotated label is anchored 10 pixels
                                        // further out, at 60.
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注左侧H

                                        PointEnd = new PointF(oPoint.X - 60, oPoint.Y + drillYa);
                                        // The origin is moved to the label point and turned 90
                                        // degrees counter-clockwise, so text drawn at (0,0) runs
                                        // upward from that point. ResetTransform has to follow;
                                        // without it every later line and label would be drawn
                                        // rotated and shifted.
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();


                                    }
                                    else
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + h);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X - 50, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注左侧H

                                        PointEnd = new PointF(oPoint.X - 60, oPoint.Y + drillYa + 20);
                                        // In the lower-half case the anchor is 20 pixels below the
                                        // hole's level, so the upward-running text starts below
                                        // the point it measures to.
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + w, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + w, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    PointEnd = new PointF(oPoint.X + w, oPoint.Y - 40);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    //标注右侧X
                                    PointEnd = new PointF(oPoint.X + drillXa + 20, oPoint.Y - 50);
                                    // Right-side holes are labelled with the distance to the right
                                    // edge, computed from the unrounded width: width 600 and XA
                                    // 450 give 150.
                                    graphics.DrawString((width - drillXa).ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);


                                    if (drillYa < h / 2)
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y);
                                        // On the right side the extension lines reach 50 pixels
                                        // past the edge, while the arrowed line and the rotated
                                        // label anchor sit at 30 pixels.
                                        PointEnd = new PointF(oPoint.X + w + 50, oPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X + w + 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w + 30, oPoint.Y);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注右侧H

                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X + w + 50, oPoint.Y + h);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X + w + 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w + 30, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注右侧H

                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa + 20);
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                            }
                            break;
                        // Face 1 uses the same geometry as face 0 for slots and holes. Only some
                        // label anchors and extension lengths differ, such as X labels centred
                        // over their dimension line and right-side extension lines stopping at 30
                        // pixels.
                        case 1:
                            if (drillName == "开槽")
                            {
                                pointsFP = drillXa == drillXe ? new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillYa) : new PointF(oPoint.X + Math.Min(drillXa, drillXe), oPoint.Y + drillYa - drillDiam / 2);
                                if (drillXa == drillXe)
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y + drillYa);
                                    PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXe + drillDiam / 2, oPoint.Y + drillYe);
                                    PointEnd = new PointF(oPoint.X + drillXe + drillDiam / 2 + 10, oPoint.Y + drillYe);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa);
                                    PointEnd = new PointF(oPoint.X + drillXe + drillDiam / 2 + 10, oPoint.Y + drillYe);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2 + 10, oPoint.Y + drillYa + drillLen / 2);
                                }
                                else
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2);
                                    PointEnd = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2 + 10);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y + drillYa + drillDiam / 2 + 10);
                                    PointEnd = new PointF(oPoint.X + drillXe, oPoint.Y + drillYe + drillDiam / 2 + 10);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    PointEnd = new PointF(oPoint.X + drillXa + drillLen / 2, oPoint.Y + drillYa + drillDiam / 2 + 10);

                                }
                                //标注开槽长度
                                graphics.DrawString(drillLen.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y);
                                PointEnd = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y);
                                PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y - 20);
                                PointEnd = new PointF(oPoint.X + drillXa + drillDiam / 2, oPoint.Y - 20);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 20);
                                //标注直径
                                graphics.DrawString(drillDiam.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                            }
                            else
                            {
                                pointsFP = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillYa - drillDiam / 2);
                                //绘制辅助线
                                if (drillXa <= w / 2)
                                {
                                    PointStart = new PointF(oPoint.X, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);

                                    PointStart = new PointF(oPoint.X, oPoint.Y - 40);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    //标注左侧X
                                    PointEnd = new PointF(oPoint.X + drillXa / 2, oPoint.Y - 50);
                                    // The X label is anchored halfway along the dimension line, at
                                    // half of XA from the left edge.
                                    graphics.DrawString(drillXa.ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);
                                    if (drillYa < h / 2)
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X, oPoint.Y);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X - 50, oPoint.Y);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注左侧H

                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        // Face 1 anchors its left rotated labels on the dimension
                                        // line itself at 50 pixels, dropping them 30 pixels in the
                                        // lower-half case.
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();


                                    }
                                    else
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + h);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X - 50, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注左侧H

                                        PointEnd = new PointF(oPoint.X - 50, oPoint.Y + drillYa + 30);
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + w, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + w, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y);
                                    PointEnd = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                    //绘制辅助线
                                    PointStart = new PointF(oPoint.X + drillXa, oPoint.Y - 40);
                                    PointEnd = new PointF(oPoint.X + w, oPoint.Y - 40);
                                    graphics.DrawLine(penB, PointStart, PointEnd);

                                    //标注右侧X
                                    PointEnd = new PointF(oPoint.X + drillXa + (w - drillXa) / 2, oPoint.Y - 50);
                                    // The anchor sits halfway between XA and the right edge: w =
                                    // 600 and XA = 450 put it 525 pixels right of the panel's left
                                    // edge, and the label reads 150.
                                    graphics.DrawString((width - drillXa).ToString(), new Font("宋体", 8), Brushes.Black, PointEnd);


                                    if (drillYa < h / 2)
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y);
                                        // On face 1 the right extension lines stop at 30 pixels,
                                        // exactly where the arrowed dimension line runs.
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w + 30, oPoint.Y);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注右侧H
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + h);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                        //绘制辅助线
                                        PointStart = new PointF(oPoint.X + w + 30, oPoint.Y + h);
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa);
                                        graphics.DrawLine(penB, PointStart, PointEnd);

                                        //标注右侧H
                                        PointEnd = new PointF(oPoint.X + w + 30, oPoint.Y + drillYa + 20);
                                        graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                        graphics.RotateTransform(-90.0F);
                                        graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                        graphics.ResetTransform();
                                    }
                                }
                            }
                            break;
                        case 2:
                            // Face 2 takes its horizontal position from ZA, not XA, while YA still
                            // sets the vertical one. Only a vertical dimension is drawn, 35 pixels
                            // left of the panel, using the same half-height rule as the other
                            // faces.
                            pointsFP = new PointF(oPoint.X + drillZa - drillDiam / 2, oPoint.Y + drillYa - drillDiam / 2);
                            if (drillYa < h / 2)
                            {
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X, oPoint.Y);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y + drillYa);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X - 35, oPoint.Y);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y + drillYa);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                //标注左侧H

                                PointEnd = new PointF(oPoint.X - 45, oPoint.Y + drillYa);
                                graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                graphics.RotateTransform(-90.0F);
                                graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            else
                            {
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X, oPoint.Y + h);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y + h);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X, oPoint.Y + drillYa);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y + drillYa);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X - 35, oPoint.Y + h);
                                PointEnd = new PointF(oPoint.X - 35, oPoint.Y + drillYa);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                //标注左侧H

                                PointEnd = new PointF(oPoint.X - 45, oPoint.Y + drillYa + 20);
                                graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                graphics.RotateTransform(-90.0F);
                                graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            break;
                        case 3:
                            pointsFP = new PointF(oPoint.X + drillZa - drillDiam / 2, oPoint.Y + drillYa - drillDiam / 2);
                            if (drillYa < h / 2)
                            {
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + w, oPoint.Y);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + w + 15, oPoint.Y);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                //标注右侧H

                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa);
                                graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                graphics.RotateTransform(-90.0F);
                                graphics.DrawString(drillYa.ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            else
                            {
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + w, oPoint.Y + h);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + h);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                PointStart = new PointF(oPoint.X + w, oPoint.Y + drillYa);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa);
                                graphics.DrawLine(Pens.Cyan, PointStart, PointEnd);
                                //绘制辅助线
                                PointStart = new PointF(oPoint.X + w + 15, oPoint.Y + h);
                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa);
                                graphics.DrawLine(penB, PointStart, PointEnd);

                                //标注右侧H

                                PointEnd = new PointF(oPoint.X + w + 15, oPoint.Y + drillYa + 20);
                                graphics.TranslateTransform(PointEnd.X, PointEnd.Y);
                                graphics.RotateTransform(-90.0F);
                                graphics.DrawString((height - drillYa).ToString(), new Font("宋体", 8), Brushes.Black, new PointF(0, 0));
                                graphics.ResetTransform();
                            }
                            break;
                        case 4:
                            // Faces 4 and 5 use XA horizontally and ZA vertically and draw no
                            // dimension lines, only the outline after the switch.
                            pointsFP = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillZa - drillDiam / 2);
                            break;
                        case 5:
                            pointsFP = new PointF(oPoint.X + drillXa - drillDiam / 2, oPoint.Y + drillZa - drillDiam / 2);
                            break;
                        // Any other face value leaves pointsFP at its default (0,0), so the
                        // outline is placed from the bitmap's own top-left corner rather than
                        // relative to the panel.
                        default:
                            break;


                    }

                    //判断与选中项是否一致
                    bool isRedDraw = drillDataMode.Name == drillName &&
                        Convert.ToSingle(drillDataMode.Diam) == drillDiam &&
                        Convert.ToSingle(drillDataMode.Depth) == drillDepth &&
                        Convert.ToInt32(drillDataMode.Face) == drillFace &&
                        Convert.ToSingle(drillDataMode.X) == drillX &&
                        Convert.ToSingle(drillDataMode.Y) == drillY &&
                        Convert.ToSingle(drillDataMode.XA) == drillXa &&
                        Convert.ToSingle(drillDataMode.YA) == Convert.ToSingle(drillDataModeGlobal.YA) &&
                        Convert.ToSingle(drillDataMode.ZA) == drillZa;

                    // Whether a drilling is the selected one is decided by exact float equality on
                    // name, diameter, depth, face, X, Y, XA, YA and ZA. YA here is the raw value
                    // before any grain mirroring. Only a full match draws the item in red;
                    // everything else is drawn in black.
                    if (drillName == "开槽")
                    {
                        // Slot orientation decides the rectangle's size: a vertical slot is
                        // diameter wide and length tall, a horizontal one is length wide and
                        // diameter tall. Example: diameter 8 and length 200 give 8 by 200 or 200
                        // by 8.
                        if (isRedDraw)
                        {
                            if (drillXa == drillXe)
                            {
                                graphics.DrawRectangle(Pens.Red, pointsFP.X, pointsFP.Y, drillDiam, drillLen);
                            }
                            else
                            {
                                graphics.DrawRectangle(Pens.Red, pointsFP.X, pointsFP.Y, drillLen, drillDiam);
                            }
                        }
                        else
                        {
                            if (drillXa == drillXe)
                            {
                                graphics.DrawRectangle(Pens.Black, pointsFP.X, pointsFP.Y, drillDiam, drillLen);
                            }
                            else
                            {
                                graphics.DrawRectangle(Pens.Black, pointsFP.X, pointsFP.Y, drillLen, drillDiam);
                            }

                        }

                    }
                    else
                    {
                        // Round holes are drawn as circles whose bounding square has the diameter
                        // as its side, starting at pointsFP.
                        if (isRedDraw)
                        {
                            graphics.DrawEllipse(Pens.Red, pointsFP.X, pointsFP.Y, drillDiam, drillDiam);
                        }
                        else
                        {
                            graphics.DrawEllipse(Pens.Black, pointsFP.X, pointsFP.Y, drillDiam, drillDiam);
                        }
                    }

                }

                // The bitmap is written under a fixed file name in the process's current
                // directory, replacing the previous file on each call. If the write fails, the
                // exception is rethrown and no bitmap is returned.
                string tempDir = System.IO.Path.Combine(Environment.CurrentDirectory, "jdoe.jpg");
                img.Save(tempDir);


                return img;


            }
            catch (Exception ex)
            {

                // Rethrowing here passes every parse, XML and file error on to the caller; the
                // only error silenced in this method is the class attribute lookup near the top.
                throw ex;

            }

        }
    }
}
