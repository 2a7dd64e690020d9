/*
 * Turns one panel's XML description into an annotated machining drawing and returns it as a
 * Bitmap. It reads the panel's length, width, class and grain direction to size the canvas, then
 * draws a front view and a back view stacked one above the other, with the back view offset by the
 * drawn height. Each Drill element under DrillData whose Face is 0 to 5 is placed on one of these
 * views and dimensioned with cyan extension lines and arrowed dimension lines. Drawing goes into a
 * Metafile written to a fixed file under the current directory, and the result is rebuilt from
 * that file's bytes once all drawing objects are disposed.
 */
namespace CNCFileTranslate.Drawing
{
    using CNCFileTranslate.ComponentGallery;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Xml;

    public partial class DrawingHelper
    {
        /// <summary>
        /// Draws the panel held by treeNode.CurrentNode and returns a raster copy of the recorded
        /// metafile, or null when the tree node has no current XML node. The Length, Width and
        /// Thickness Var nodes, the Transform node and each drill's Name, Diam, Depth and Face
        /// attributes must all be present. A missing one yields a null that the next Value or
        /// Attributes access dereferences, and that exception reaches the caller. Coordinates come
        /// from the XML in panel units, and with scale fixed at 1 they map one unit to one drawing
        /// unit.
        /// </summary>
        public static Bitmap DrawingPTP160Panel(CustomTreeNode treeNode, Rectangle rect)
        {
            // Any failure inside, from parsing, GDI+ or file access, is rethrown to the caller, so
            // a partly drawn image is never returned.
            try
            {
                XmlNode currentNode = treeNode.CurrentNode;
                // A tree node without an XML node is not an error here; the caller gets null
                // instead of an image.
                if (currentNode == null)
                {
                    return null;
                }
                // This arrowed cyan pen draws only the dimension lines themselves; the extension
                // lines that mark the measured points use the plain Pens.Cyan, so the arrows
                // appear only between those marks.
                Pen pen = new Pen(Color.Cyan, 1f);
                pen.EndCap = LineCap.ArrowAnchor;
                pen.StartCap = LineCap.ArrowAnchor;
                pen.DashStyle = DashStyle.Solid;
                // Each size comes from a Var child picked by its NickName attribute, and its Value
                // attribute holds the number as text.
                XmlNode lengthNode = currentNode.SelectSingleNode("Var[@NickName='Length']");
                XmlNode widthNode = currentNode.SelectSingleNode("Var[@NickName='Width']");
                XmlNode thicknessNode = currentNode.SelectSingleNode("Var[@NickName='Thickness']");
                string lengthText = lengthNode.Attributes.GetNamedItem("Value").Value;
                string widthText = widthNode.Attributes.GetNamedItem("Value").Value;
                string thicknessText = thicknessNode.Attributes.GetNamedItem("Value").Value;
                // Convert.ToSingle parses with the current culture, so the decimal separator in
                // the XML must match the culture the program runs under.
                float length = Convert.ToSingle(lengthText);
                float width = Convert.ToSingle(widthText);
                float thickness = Convert.ToSingle(thicknessText);
                // The class attribute is optional; when it is missing, GetNamedItem returns null,
                // the Value access throws, the empty catch swallows it, and panelClass stays
                // empty, which the code below treats like any panel that is not a bar.
                string panelClass = "";
                try
                {
                    panelClass = currentNode.Attributes.GetNamedItem("class").Value;
                }
                catch
                {
                }
                // drawWidth and drawHeight are the panel's extent along the drawing's x and y
                // axes, rounded to whole units because they also size the Bitmap.
                int drawWidth = 0;
                int drawHeight = 0;
                string mapDir = "";
                // Only the three bar classes consult the Material node's MapDir; for any other
                // class mapDir stays empty, so the label sizes below and the mirroring in the
                // drill loop also treat it as unrotated.
                if ((panelClass == "dbar") || ((panelClass == "hbar") || (panelClass == "vbar")))
                {
                    XmlNode materialNode = currentNode.SelectSingleNode("Material");
                    if (materialNode != null)
                    {
                        mapDir = materialNode.Attributes.GetNamedItem("MapDir").Value;
                        // With MapDir 竖纹 the bar is drawn turned, width along x and length along
                        // y; any other MapDir keeps length along x. A Material node without a
                        // MapDir attribute makes the Value access throw, and that is not caught
                        // locally.
                        if (mapDir == "竖纹")
                        {
                            // Convert.ToInt32 on a float rounds to the nearest integer, halves to
                            // even, so a width of 400.6 becomes 401 and 600.5 becomes 600.
                            drawWidth = Convert.ToInt32(width);
                            drawHeight = Convert.ToInt32(length);
                        }
                        else
                        {
                            drawWidth = Convert.ToInt32(length);
                            drawHeight = Convert.ToInt32(width);
                        }
                    }
                    else
                    {
                        // A bar without a Material node is drawn the same way as a panel that is
                        // not a bar, length across and width down.
                        drawWidth = Convert.ToInt32(length);
                        drawHeight = Convert.ToInt32(width);
                    }
                }
                else
                {
                    drawWidth = Convert.ToInt32(length);
                    drawHeight = Convert.ToInt32(width);
                }
                // The edge-distance labels use the unrounded size along each drawn axis.
                float labelWidth = (mapDir == "竖纹") ? width : length;
                // For example, a 竖纹 bar of length 800.4 and width 400.6 has drawWidth 401 and
                // drawHeight 800, while labelWidth is 400.6 and labelHeight is 800.4, so a label
                // measured from the far edge keeps the decimal.
                float labelHeight = (mapDir == "竖纹") ? length : width;
                XmlNodeList frontDrills = currentNode.SelectNodes("DrillData/Drill[@Face='1']");
                XmlNodeList otherDrills = currentNode.SelectNodes("DrillData/Drill[@Face!='1']");
                Bitmap image = null;
                Metafile metafile = null;
                Graphics graphics = null;
                // The same file, tempImage\mf.emf under the process's current directory, is
                // overwritten and then read back on every call.
                string metafilePath = System.IO.Path.Combine(Environment.CurrentDirectory, "tempImage", "mf.emf");
                PointF frontOrigin = new PointF();
                PointF backOrigin = new PointF();
                PointF lineStart = new PointF();
                PointF lineEnd = new PointF();
                // scale is fixed at 1, so every multiplication by it below leaves the value
                // unchanged; raising it would enlarge positions, offsets and font sizes together,
                // though drill coordinates mirrored against drawHeight and drawWidth are not
                // multiplied by it.
                float scale = 1f;
                // The bitmap leaves a 100-unit margin on each side and room for two views plus
                // their gaps. A 600 by 400 panel gives an 800 by 1200 bitmap. It serves here as
                // the reference device for the metafile; the image returned is not this bitmap.
                image = new Bitmap(drawWidth + 200, (drawHeight * 2) + 400);
                Graphics imageGraphics = Graphics.FromImage(image);
                // The metafile is created against the bitmap's device context, which gives the
                // recording its resolution, and it writes its records to metafilePath.
                metafile = new Metafile(metafilePath, imageGraphics.GetHdc());
                // All later drawing goes through this Graphics, so each line, ellipse and string
                // becomes a metafile record and not a pixel on the bitmap.
                graphics = Graphics.FromImage(metafile);
                // The front view's top-left corner starts 100 units in from the top and left,
                // matching the margin built into the bitmap size.
                frontOrigin = new PointF(100f, 100f);
                // Only panels that are not bars get a plain outline here; for the three bar
                // classes no rectangle is drawn at this point.
                if ((panelClass != "dbar") && ((panelClass != "hbar") && (panelClass != "vbar")))
                {
                    graphics.DrawRectangle(Pens.Black, frontOrigin.X, frontOrigin.Y, drawWidth * scale, drawHeight * scale);
                }
                // The front view's axes and overall dimensions are drawn at (100,100) before
                // SpecialPanel runs, while those of the back view are drawn further down at the
                // origin SpecialPanel returns.
                DrawingCoordinateSystem(graphics, frontOrigin);
                // The overall dimensions are passed the raw length and width, not drawWidth and
                // drawHeight, so they get the unrounded sizes in their original order whatever
                // MapDir says.
                DrawingGlobalDimension(graphics, frontOrigin, length * scale, width * scale, scale, "", "");
                // The back view is offset from drawHeight, so the gap between the two views is the
                // same for every panel, whatever its MapDir.
                backOrigin = new PointF(100f, (drawHeight * scale) + 300f);
                // The same class test as for the front view decides whether the back view gets a
                // plain outline.
                if ((panelClass != "dbar") && ((panelClass != "hbar") && (panelClass != "vbar")))
                {
                    graphics.DrawRectangle(Pens.Black, backOrigin.X, backOrigin.Y, drawWidth * scale, drawHeight * scale);
                }
                // The Transform node must exist, because its Attributes are read without a null
                // check; only its Shape attribute is optional and becomes an empty string when
                // absent.
                XmlNode transformNode = currentNode.SelectSingleNode("Transform");
                string shape = (transformNode.Attributes.GetNamedItem("Shape") == null) ? "" : transformNode.Attributes.GetNamedItem("Shape").Value;
                // SpecialPanel is given the drawn size, shape, MapDir and class, and each returned
                // point replaces the view's origin, so every drill below is placed relative to the
                // returned origins and not the fixed starting corners.
                frontOrigin = SpecialPanel(drawWidth * scale, drawHeight * scale, shape, graphics, frontOrigin, mapDir, panelClass, scale);
                backOrigin = SpecialPanel(drawWidth * scale, drawHeight * scale, shape, graphics, backOrigin, mapDir, panelClass, scale);
                // Because these calls follow SpecialPanel, the back view's axes and dimensions use
                // the returned origin, unlike the front view's, which were drawn before it.
                DrawingCoordinateSystem(graphics, backOrigin);
                DrawingGlobalDimension(graphics, backOrigin, length * scale, width * scale, scale, "", "");
                // Each drill is drawn independently: its attributes are read, its Y values may be
                // mirrored for some bars, and Face then chooses the view and the figure drawn.
                foreach (XmlNode drillNode in currentNode.SelectNodes("DrillData/Drill"))
                {
                    // Name 开槽 marks a slot and selects a different set of attributes and a
                    // rectangle drawing; any other name is drawn as a hole on faces 0 and 1.
                    string name = drillNode.Attributes.GetNamedItem("Name").Value;
                    // Diam and Depth are read for every drill, so both must be present even where
                    // the face's drawing does not use them.
                    float diameter = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Diam").Value) * scale;
                    float depth = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Depth").Value) * scale;
                    // Face must parse as an integer; a value outside 0 to 5 matches no case below,
                    // and that drill is read but draws nothing.
                    int face = Convert.ToInt32(drillNode.Attributes.GetNamedItem("Face").Value);
                    // FaceSide is optional and only the side faces 2 to 5 use it, so a missing
                    // value becomes an empty string, which places those drills on the back view.
                    XmlNode faceSideNode = drillNode.Attributes.GetNamedItem("FaceSide");
                    string faceSide = (faceSideNode != null) ? faceSideNode.Value : "";
                    float x = 0f;
                    float y = 0f;
                    float xa = 0f;
                    float ya = 0f;
                    float xe = 0f;
                    float ye = 0f;
                    float za = 0f;
                    float slotLength = 0f;
                    // A slot needs Length, X, Y, XA, YA, XE and YE; each is read with no null
                    // check, so a missing one throws.
                    if (name == "开槽")
                    {
                        slotLength = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Length").Value) * scale;
                        x = Convert.ToSingle(drillNode.Attributes.GetNamedItem("X").Value) * scale;
                        y = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Y").Value) * scale;
                        xa = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XA").Value) * scale;
                        ya = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YA").Value) * scale;
                        xe = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XE").Value) * scale;
                        ye = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YE").Value) * scale;
                    }
                    else
                    {
                        // A hole or side drill needs X, Y, XA, YA and ZA; XE and YE stay 0 for
                        // these drills.
                        x = Convert.ToSingle(drillNode.Attributes.GetNamedItem("X").Value) * scale;
                        y = Convert.ToSingle(drillNode.Attributes.GetNamedItem("Y").Value) * scale;
                        xa = Convert.ToSingle(drillNode.Attributes.GetNamedItem("XA").Value) * scale;
                        ya = Convert.ToSingle(drillNode.Attributes.GetNamedItem("YA").Value) * scale;
                        za = Convert.ToSingle(drillNode.Attributes.GetNamedItem("ZA").Value) * scale;
                    }
                    // flipMode records which mirroring was applied, 0 for none, 1 for the
                    // horizontal and diagonal bars and 2 for the vertical bar; faces 4 and 5 read
                    // it later to decide which way a depth rectangle extends.
                    int flipMode = 0;
                    // A dbar or hbar with MapDir 横纹 has its YA and YE mirrored top to bottom
                    // within the drawn height.
                    if (((panelClass == "dbar") || (panelClass == "hbar")) && (mapDir == "横纹"))
                    {
                        // With drawHeight 400, a YA of 50 becomes 350 and a YE of 250 becomes 150;
                        // the mirror uses the rounded drawHeight, not the unscaled width.
                        ya = drawHeight - ya;
                        ye = drawHeight - ye;
                        flipMode = 1;
                    }
                    else if ((panelClass == "vbar") && (mapDir == "竖纹"))
                    {
                        // A vbar with MapDir 竖纹 mirrors YA and YE against drawWidth. For 竖纹 that
                        // is the rounded width, so with drawWidth 300 a YA of 20 becomes 280.
                        ya = drawWidth - ya;
                        ye = drawWidth - ye;
                        flipMode = 2;
                    }
                    // A mirrored vertical slot has its ends swapped, so that ya stays its upper
                    // end, from which it is drawn.
                    if ((flipMode != 0) && (name == "开槽") && (xa == xe))
                    {
                        // Tracing the mirrored example above, YA 350 and YE 150 are swapped back
                        // to 150 and 350, so the rectangle is drawn from 150 downward by Length
                        // and covers the mirrored span.
                        float yTemp = ya;
                        ya = ye;
                        ye = yTemp;
                    }
                    // drawPoint and the shared lineStart and lineEnd are reused as scratch points
                    // for every figure and label below, so each drawing step sets them afresh
                    // before use.
                    PointF drawPoint = new PointF();
                    // Faces 0 and 1 put holes and slots on the front and back views; faces 2 to 5
                    // are side drillings drawn on whichever view FaceSide picks.
                    switch (face)
                    {
                        case 0:
                            // A face-0 hole ends with its own break, so control reaches the slot
                            // drawing below only for a 开槽 drill.
                            if (name != "开槽")
                            {
                                // DrawEllipse takes a bounding box, so the top-left corner sits
                                // half a diameter up and left of (XA,YA). With the origin at
                                // (100,100), XA 100, YA 50 and Diam 8 give a box at (196,146), 8
                                // units square.
                                drawPoint = new PointF(frontOrigin.X + xa - (diameter / 2f), frontOrigin.Y + ya - (diameter / 2f));
                                graphics.DrawEllipse(Pens.Black, drawPoint.X, drawPoint.Y, diameter, diameter);
                                // The horizontal position is dimensioned from whichever vertical
                                // edge is nearer. XA exactly at half the drawn width counts as the
                                // left half and is measured from the left edge.
                                if (xa <= ((drawWidth * scale) / 2f))
                                {
                                    // Two short cyan extension lines rise 40 units from the
                                    // panel's top-left corner and from the hole's x position, and
                                    // the arrowed line between them carries the dimension.
                                    lineStart = new PointF(frontOrigin.X, frontOrigin.Y);
                                    lineEnd = new PointF(frontOrigin.X, frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(frontOrigin.X + xa, frontOrigin.Y);
                                    lineEnd = new PointF(frontOrigin.X + xa, frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(frontOrigin.X, frontOrigin.Y - (40f * scale));
                                    lineEnd = new PointF(frontOrigin.X + xa, frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(pen, lineStart, lineEnd);
                                    // The label sits 20 units left of the hole's x position and 10
                                    // units above the dimension line, so it ends near the
                                    // arrowhead at the hole.
                                    lineEnd = new PointF((frontOrigin.X + xa) - (20f * scale), (frontOrigin.Y - (40f * scale)) - (10f * scale));
                                    graphics.DrawString(xa.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                                    // The vertical position is measured from the top edge when YA
                                    // is in the upper half and from the bottom edge otherwise; a
                                    // YA of exactly half the height is measured from the bottom.
                                    if (ya < ((drawHeight * scale) / 2f))
                                    {
                                        lineStart = new PointF(frontOrigin.X, frontOrigin.Y);
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X, frontOrigin.Y + ya);
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y);
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        lineEnd = new PointF(frontOrigin.X - (60f * scale), frontOrigin.Y + ya);
                                        // Vertical text is drawn by moving the origin to the label
                                        // point and rotating by -90 degrees, so the string reads
                                        // bottom to top beside the dimension line; ResetTransform
                                        // must follow, or every later drawing would be rotated
                                        // too.
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        // The bottom-edge case draws its extension line from the
                                        // lower-left corner instead of the top, still 50 units
                                        // left of the panel.
                                        lineStart = new PointF(frontOrigin.X, frontOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + (drawHeight * scale));
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X, frontOrigin.Y + ya);
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(frontOrigin.X - (50f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        lineEnd = new PointF(frontOrigin.X - (60f * scale), (frontOrigin.Y + ya) + (20f * scale));
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        // This label shows the distance from the bottom edge, the
                                        // unrounded drawn height less YA. With labelHeight 400.4
                                        // and YA 300 it shows 100.4, and it is shifted 20 units
                                        // down so the rotated text sits over that span.
                                        graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    // For a hole in the right half, the horizontal dimension runs
                                    // from the hole to the panel's right edge at drawWidth.
                                    lineStart = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y);
                                    lineEnd = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(frontOrigin.X + xa, frontOrigin.Y);
                                    lineEnd = new PointF(frontOrigin.X + xa, frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(frontOrigin.X + xa, frontOrigin.Y - (40f * scale));
                                    lineEnd = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y - (40f * scale));
                                    graphics.DrawLine(pen, lineStart, lineEnd);
                                    lineEnd = new PointF((frontOrigin.X + xa) + (20f * scale), (frontOrigin.Y - (40f * scale)) - (10f * scale));
                                    // The label shows the distance from the right edge, the
                                    // unrounded drawn width less XA. With labelWidth 600 and XA
                                    // 450 it shows 150, placed 20 units right of the hole.
                                    graphics.DrawString((labelWidth * scale - xa).ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                                    // Holes in the right half get their vertical dimension 30
                                    // units outside the right edge instead of 50 outside the left,
                                    // with the same top-or-bottom choice.
                                    if (ya < ((drawHeight * scale) / 2f))
                                    {
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y);
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y + ya);
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y);
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        // The rotated label starts exactly at the dimension line's
                                        // lower end; unlike the left-side case it has no extra
                                        // outward offset.
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + (drawHeight * scale));
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale), frontOrigin.Y + ya);
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), frontOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        lineEnd = new PointF(frontOrigin.X + (drawWidth * scale) + (30f * scale), (frontOrigin.Y + ya) + (20f * scale));
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        // Same far-edge rule as on the left side: the unrounded
                                        // drawn height less YA, shifted 20 units down.
                                        graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                }
                                // This break ends the hole branch; the lines below run only for
                                // slots on face 0.
                                break;
                            }
                            // A slot is drawn as a rectangle starting at (XA,YA), or at the smaller
                            // of XA and XE for a horizontal slot, and extending by Length along one
                            // axis. Equal XA and XE means the slot runs vertically, and anything
                            // else is drawn horizontally. The slot's own thickness is the Diam
                            // value.
                            drawPoint = new PointF(frontOrigin.X + xa, frontOrigin.Y + ya);
                            // lineEnd briefly holds the slot's other end (XE,YE) so that the
                            // horizontal case can start its rectangle at the smaller x.
                            lineEnd = new PointF(frontOrigin.X + xe, frontOrigin.Y + ye);
                            // With XA = XE = 200, YA 50, Length 300 and Diam 6, the rectangle
                            // starts at (origin.X + 197, origin.Y + 50) and is 6 wide and 300
                            // tall.
                            if (xa == xe)
                            {
                                graphics.DrawRectangle(Pens.Black, drawPoint.X - (diameter / 2f), drawPoint.Y, diameter, slotLength);
                            }
                            else
                            {
                                // With XA 500, XE 100, YA 80, Length 400 and Diam 6, the rectangle
                                // starts at (origin.X + 100, origin.Y + 77) and is 400 wide and 6
                                // tall; YE does not affect it.
                                graphics.DrawRectangle(Pens.Black, Math.Min(drawPoint.X, lineEnd.X), drawPoint.Y - (diameter / 2f), slotLength, diameter);
                            }
                            // The slot's length is dimensioned next: for a vertical slot, on its
                            // left side between YA and YE; for a horizontal one, just below it
                            // between XA and XE.
                            if (xa == xe)
                            {
                                drawPoint = new PointF(frontOrigin.X + xa - (diameter / 2f), frontOrigin.Y + ya);
                                lineEnd = new PointF((frontOrigin.X + xa) - (diameter / 2f) - (10f * scale), frontOrigin.Y + ya);
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xe - (diameter / 2f), frontOrigin.Y + ye);
                                lineEnd = new PointF((frontOrigin.X + xe) - (diameter / 2f) - (10f * scale), frontOrigin.Y + ye);
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xa - (diameter / 2f) - (10f * scale), frontOrigin.Y + ya);
                                lineEnd = new PointF((frontOrigin.X + xe) - (diameter / 2f) - (10f * scale), frontOrigin.Y + ye);
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                // The length label sits at the slot's left edge halfway down its
                                // Length, measured from YA.
                                lineEnd = new PointF(frontOrigin.X + xa - (diameter / 2f), (frontOrigin.Y + ya) + (slotLength / 2f));
                            }
                            else
                            {
                                // The extension lines start at the slot's lower edge, half a
                                // diameter below YA and YE, and drop 10 units to the dimension
                                // line.
                                drawPoint = new PointF(frontOrigin.X + xa, (frontOrigin.Y + ya) + (diameter / 2f));
                                lineEnd = new PointF(frontOrigin.X + xa, ((frontOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xe, (frontOrigin.Y + ye) + (diameter / 2f));
                                lineEnd = new PointF(frontOrigin.X + xe, ((frontOrigin.Y + ye) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xa, ((frontOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                                lineEnd = new PointF(frontOrigin.X + xe, ((frontOrigin.Y + ye) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                // The label's x is XA plus half of Length, so it assumes XA is the
                                // slot's left end; with XA greater than XE it lands past the
                                // slot's midpoint.
                                lineEnd = new PointF((frontOrigin.X + xa) + (slotLength / 2f), ((frontOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                            }
                            // Both orientations write the Length value with the same call, at the
                            // lineEnd each branch has just set.
                            graphics.DrawString(slotLength.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            // The slot's width, its Diam, is dimensioned next: above the panel's
                            // top edge for a vertical slot, and left of the panel's left edge for
                            // a horizontal one.
                            if (xa == xe)
                            {
                                drawPoint = new PointF(frontOrigin.X + xa - (diameter / 2f), frontOrigin.Y);
                                lineEnd = new PointF(frontOrigin.X + xa - (diameter / 2f), frontOrigin.Y - (20f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xa + (diameter / 2f), frontOrigin.Y);
                                lineEnd = new PointF(frontOrigin.X + xa + (diameter / 2f), frontOrigin.Y - (20f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X + xa - (diameter / 2f), frontOrigin.Y - (20f * scale));
                                lineEnd = new PointF(frontOrigin.X + xa + (diameter / 2f), frontOrigin.Y - (20f * scale));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                // The width label starts at the slot's centre line, 20 units above
                                // the top edge.
                                lineEnd = new PointF(frontOrigin.X + xa, frontOrigin.Y - (20f * scale));
                                graphics.DrawString(diameter.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            }
                            else
                            {
                                drawPoint = new PointF(frontOrigin.X, (frontOrigin.Y + ya) - (diameter / 2f));
                                lineEnd = new PointF(frontOrigin.X - (20f * scale), (frontOrigin.Y + ya) - (diameter / 2f));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X, (frontOrigin.Y + ya) + (diameter / 2f));
                                lineEnd = new PointF(frontOrigin.X - (20f * scale), (frontOrigin.Y + ya) + (diameter / 2f));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(frontOrigin.X - (20f * scale), (frontOrigin.Y + ya) - (diameter / 2f));
                                lineEnd = new PointF(frontOrigin.X - (20f * scale), (frontOrigin.Y + ya) + (diameter / 2f));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                // The rotated Diam label starts on the slot's centre line at the
                                // dimension line.
                                lineEnd = new PointF(frontOrigin.X - (20f * scale), frontOrigin.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90f);
                                graphics.DrawString(diameter.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                graphics.ResetTransform();
                                // This inner break and the one after the if both leave the switch,
                                // so either slot orientation ends face 0 at this point.
                                break;
                            }
                            break;

                        // Face 1 repeats face 0 against backOrigin, drawing holes and slots on the
                        // back view with the same edge choices and label values. A few label
                        // offsets differ, and one threshold differs, noted below.
                        case 1:
                            if (name != "开槽")
                            {
                                // Same bounding-box placement as on the front view, centred on
                                // (XA,YA) relative to the back view's origin.
                                drawPoint = new PointF(backOrigin.X + xa - (diameter / 2f), backOrigin.Y + ya - (diameter / 2f));
                                graphics.DrawEllipse(Pens.Black, drawPoint.X, drawPoint.Y, diameter, diameter);
                                // The left-or-right choice uses the same scaled half-width test as
                                // the front view.
                                if (xa <= ((drawWidth * scale) / 2f))
                                {
                                    lineStart = new PointF(backOrigin.X, backOrigin.Y);
                                    lineEnd = new PointF(backOrigin.X, backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(backOrigin.X + xa, backOrigin.Y);
                                    lineEnd = new PointF(backOrigin.X + xa, backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(backOrigin.X, backOrigin.Y - (40f * scale));
                                    lineEnd = new PointF(backOrigin.X + xa, backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(pen, lineStart, lineEnd);
                                    // The horizontal label is placed 20 units left of the hole's x
                                    // and 10 above the dimension line, as on the front view.
                                    lineEnd = new PointF((backOrigin.X + xa) - (20f * scale), (backOrigin.Y - (40f * scale)) - (10f * scale));
                                    graphics.DrawString(xa.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                                    // This test divides the integer drawHeight by 2 in integer
                                    // arithmetic and does not multiply by scale, so with
                                    // drawHeight 401 the threshold is 200, and YA 200.4 is
                                    // measured from the bottom.
                                    if (ya < (drawHeight / 2))
                                    {
                                        lineStart = new PointF(backOrigin.X, backOrigin.Y);
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X, backOrigin.Y + ya);
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X - (50f * scale), backOrigin.Y);
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        // The rotated label starts at the dimension line itself,
                                        // 50 units left, and not 60 as on the front view.
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        // The bottom-edge case mirrors the front view: extension
                                        // line from the lower-left corner and distance measured
                                        // upward from the bottom.
                                        lineStart = new PointF(backOrigin.X, backOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + (drawHeight * scale));
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X, backOrigin.Y + ya);
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        // This label is shifted 30 units down, where the front
                                        // view uses 20, and it shows the unrounded drawn height
                                        // less YA.
                                        lineEnd = new PointF(backOrigin.X - (50f * scale), (backOrigin.Y + ya) + (30f * scale));
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        // The value shown is labelHeight less YA, the same
                                        // far-edge distance as on the front view.
                                        graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                }
                                else
                                {
                                    // Right-half holes on the back view are dimensioned from the
                                    // right edge, like those on the front view.
                                    lineStart = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y);
                                    lineEnd = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(backOrigin.X + xa, backOrigin.Y);
                                    lineEnd = new PointF(backOrigin.X + xa, backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                    lineStart = new PointF(backOrigin.X + xa, backOrigin.Y - (40f * scale));
                                    lineEnd = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y - (40f * scale));
                                    graphics.DrawLine(pen, lineStart, lineEnd);
                                    // The right-edge label starts at the hole's x, without the
                                    // 20-unit shift to the right used on the front view.
                                    lineEnd = new PointF(backOrigin.X + xa, (backOrigin.Y - (40f * scale)) - (10f * scale));
                                    graphics.DrawString((labelWidth * scale - xa).ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                                    // Here the top-or-bottom choice uses the scaled half-height in
                                    // floating point, the same as the front view.
                                    if (ya < ((drawHeight * scale) / 2f))
                                    {
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y + ya);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + ya);
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                    else
                                    {
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + (drawHeight * scale));
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale), backOrigin.Y + ya);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                        lineStart = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + (drawHeight * scale));
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), backOrigin.Y + ya);
                                        graphics.DrawLine(pen, lineStart, lineEnd);
                                        lineEnd = new PointF(backOrigin.X + (drawWidth * scale) + (30f * scale), (backOrigin.Y + ya) + (20f * scale));
                                        graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                        graphics.RotateTransform(-90f);
                                        graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                        graphics.ResetTransform();
                                    }
                                }
                                // Ends the back-view hole branch; what follows draws back-view
                                // slots only.
                                break;
                            }
                            // Back-view slots use the same rectangle rules as the front view: from
                            // YA downward by Length when XA equals XE, otherwise from the smaller
                            // x across by Length.
                            drawPoint = new PointF(backOrigin.X + xa, backOrigin.Y + ya);
                            lineEnd = new PointF(backOrigin.X + xe, backOrigin.Y + ye);
                            if (xa == xe)
                            {
                                graphics.DrawRectangle(Pens.Black, drawPoint.X - (diameter / 2f), drawPoint.Y, diameter, slotLength);
                            }
                            else
                            {
                                graphics.DrawRectangle(Pens.Black, Math.Min(drawPoint.X, lineEnd.X), drawPoint.Y - (diameter / 2f), slotLength, diameter);
                            }
                            // The length dimension for a back-view slot follows the same layout as
                            // the front view, left of a vertical slot or below a horizontal one.
                            if (xa == xe)
                            {
                                drawPoint = new PointF(backOrigin.X + xa - (diameter / 2f), backOrigin.Y + ya);
                                lineEnd = new PointF((backOrigin.X + xa) - (diameter / 2f) - (10f * scale), backOrigin.Y + ya);
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xe - (diameter / 2f), backOrigin.Y + ye);
                                lineEnd = new PointF((backOrigin.X + xe) - (diameter / 2f) - (10f * scale), backOrigin.Y + ye);
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xa - (diameter / 2f) - (10f * scale), backOrigin.Y + ya);
                                lineEnd = new PointF((backOrigin.X + xe) - (diameter / 2f) - (10f * scale), backOrigin.Y + ye);
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                lineEnd = new PointF(backOrigin.X + xa - (diameter / 2f), (backOrigin.Y + ya) + (slotLength / 2f));
                            }
                            else
                            {
                                drawPoint = new PointF(backOrigin.X + xa, (backOrigin.Y + ya) + (diameter / 2f));
                                lineEnd = new PointF(backOrigin.X + xa, ((backOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xe, (backOrigin.Y + ye) + (diameter / 2f));
                                lineEnd = new PointF(backOrigin.X + xe, ((backOrigin.Y + ye) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xa, ((backOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                                lineEnd = new PointF(backOrigin.X + xe, ((backOrigin.Y + ye) + (diameter / 2f)) + (10f * scale));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                lineEnd = new PointF((backOrigin.X + xa) + (slotLength / 2f), ((backOrigin.Y + ya) + (diameter / 2f)) + (10f * scale));
                            }
                            // Writes the slot's Length at the point the chosen branch has just
                            // set, as on the front view.
                            graphics.DrawString(slotLength.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            // The width dimension for a back-view slot goes above the back view's
                            // top edge when vertical and left of its left edge when horizontal.
                            if (xa == xe)
                            {
                                drawPoint = new PointF(backOrigin.X + xa - (diameter / 2f), backOrigin.Y);
                                lineEnd = new PointF(backOrigin.X + xa - (diameter / 2f), backOrigin.Y - (20f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xa + (diameter / 2f), backOrigin.Y);
                                lineEnd = new PointF(backOrigin.X + xa + (diameter / 2f), backOrigin.Y - (20f * scale));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X + xa - (diameter / 2f), backOrigin.Y - (20f * scale));
                                lineEnd = new PointF(backOrigin.X + xa + (diameter / 2f), backOrigin.Y - (20f * scale));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                lineEnd = new PointF(backOrigin.X + xa, backOrigin.Y - (20f * scale));
                                graphics.DrawString(diameter.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            }
                            else
                            {
                                // Horizontal back-view slots get their Diam dimension 20 units
                                // left of the back view's left edge, centred on YA.
                                drawPoint = new PointF(backOrigin.X, (backOrigin.Y + ya) - (diameter / 2f));
                                lineEnd = new PointF(backOrigin.X - (20f * scale), (backOrigin.Y + ya) - (diameter / 2f));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X, (backOrigin.Y + ya) + (diameter / 2f));
                                lineEnd = new PointF(backOrigin.X - (20f * scale), (backOrigin.Y + ya) + (diameter / 2f));
                                graphics.DrawLine(Pens.Cyan, drawPoint, lineEnd);
                                drawPoint = new PointF(backOrigin.X - (20f * scale), (backOrigin.Y + ya) - (diameter / 2f));
                                lineEnd = new PointF(backOrigin.X - (20f * scale), (backOrigin.Y + ya) + (diameter / 2f));
                                graphics.DrawLine(pen, drawPoint, lineEnd);
                                lineEnd = new PointF(backOrigin.X - (20f * scale), backOrigin.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90f);
                                graphics.DrawString(diameter.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                graphics.ResetTransform();
                                // As on face 0, both breaks here leave the switch.
                                break;
                            }
                            break;

                        // Face 2 is a side drilling entered from the left: its depth is drawn as a
                        // rectangle running rightward from XA.
                        case 2:
                        {
                            PointF sideOrigin = new PointF();
                            // FaceSide "0" puts the figure on the front view; any other value,
                            // including a missing attribute, puts it on the back view. Faces 3 to
                            // 5 use the same rule.
                            if (faceSide == "0")
                            {
                                sideOrigin = frontOrigin;
                            }
                            else
                            {
                                sideOrigin = backOrigin;
                            }
                            // The rectangle is centred on YA, so its top is half a diameter above
                            // it.
                            drawPoint = new PointF(sideOrigin.X + xa, (sideOrigin.Y + ya) - (diameter / 2f));
                            // With XA 0, YA 100, Depth 30 and Diam 8, the rectangle spans x from 0
                            // to 30 and y from 96 to 104 relative to the chosen origin.
                            graphics.DrawRectangle(Pens.Black, drawPoint.X, drawPoint.Y, depth, diameter);
                            // Only the vertical position is dimensioned for face 2, 35 units left
                            // of the view, from the top edge when YA is in the upper half and from
                            // the bottom edge otherwise.
                            if (ya < ((drawHeight * scale) / 2f))
                            {
                                lineStart = new PointF(sideOrigin.X, sideOrigin.Y);
                                lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(sideOrigin.X, sideOrigin.Y + ya);
                                lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y);
                                lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + ya);
                                graphics.DrawLine(pen, lineStart, lineEnd);
                                // The rotated YA label sits 45 units left of the view, 10 beyond
                                // the dimension line.
                                lineEnd = new PointF(sideOrigin.X - (45f * scale), sideOrigin.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90f);
                                graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                graphics.ResetTransform();
                                // Returning here skips the bottom-edge dimension below, which only
                                // lower-half drillings reach.
                                break;
                            }
                            // For a lower-half drilling the extension line comes from the view's
                            // lower-left corner, and the label shows the unrounded drawn height
                            // less YA.
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y + (drawHeight * scale));
                            lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + (drawHeight * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y + ya);
                            lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + ya);
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + (drawHeight * scale));
                            lineEnd = new PointF(sideOrigin.X - (35f * scale), sideOrigin.Y + ya);
                            graphics.DrawLine(pen, lineStart, lineEnd);
                            // The rotated label is shifted 20 units down along the span, 45 units
                            // left of the view.
                            lineEnd = new PointF(sideOrigin.X - (45f * scale), (sideOrigin.Y + ya) + (20f * scale));
                            graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                            graphics.RotateTransform(-90f);
                            graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                            graphics.ResetTransform();
                            break;
                        }
                        // Face 3 is the mirror of face 2: the depth rectangle ends at XA and
                        // extends leftward, and the vertical dimension sits on the right side of
                        // the view.
                        case 3:
                        {
                            PointF sideOrigin = new PointF();
                            // Same FaceSide rule as face 2: "0" draws on the front view, anything
                            // else on the back view.
                            if (faceSide == "0")
                            {
                                sideOrigin = frontOrigin;
                            }
                            else
                            {
                                sideOrigin = backOrigin;
                            }
                            // With XA 600, Depth 30 and Diam 8, the rectangle spans x from 570 to
                            // 600, ending at the drilling point.
                            drawPoint = new PointF((sideOrigin.X + xa) - depth, (sideOrigin.Y + ya) - (diameter / 2f));
                            graphics.DrawRectangle(Pens.Black, drawPoint.X, drawPoint.Y, depth, diameter);
                            // The dimension line is 15 units outside the right edge, and the same
                            // top-half or bottom-half rule as face 2 picks the edge measured from.
                            if (ya < ((drawHeight * scale) / 2f))
                            {
                                lineStart = new PointF(sideOrigin.X + (drawWidth * scale), sideOrigin.Y);
                                lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(sideOrigin.X + (drawWidth * scale), sideOrigin.Y + ya);
                                lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + ya);
                                graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                                lineStart = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y);
                                lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + ya);
                                graphics.DrawLine(pen, lineStart, lineEnd);
                                lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + ya);
                                graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                                graphics.RotateTransform(-90f);
                                graphics.DrawString(ya.ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                                graphics.ResetTransform();
                                // Upper-half drillings stop here with YA as their label.
                                break;
                            }
                            // Lower-half drillings are measured up from the lower-right corner;
                            // the label shows the unrounded drawn height less YA.
                            lineStart = new PointF(sideOrigin.X + (drawWidth * scale), sideOrigin.Y + (drawHeight * scale));
                            lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + (drawHeight * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X + (drawWidth * scale), sideOrigin.Y + ya);
                            lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + ya);
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + (drawHeight * scale));
                            lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), sideOrigin.Y + ya);
                            graphics.DrawLine(pen, lineStart, lineEnd);
                            lineEnd = new PointF(sideOrigin.X + (drawWidth * scale) + (15f * scale), (sideOrigin.Y + ya) + (20f * scale));
                            graphics.TranslateTransform(lineEnd.X, lineEnd.Y);
                            graphics.RotateTransform(-90f);
                            // Rotated far-edge label, shifted 20 units down, on the right-side
                            // dimension line.
                            graphics.DrawString((labelHeight * scale - ya).ToString(), new Font("宋体", 8f * scale), Brushes.Black, new PointF(0f, 0f));
                            graphics.ResetTransform();
                            break;
                        }
                        // Face 4 draws the depth vertically: a rectangle one diameter wide centred
                        // on XA that normally runs downward from YA, with only the horizontal
                        // position dimensioned above the view.
                        case 4:
                        {
                            PointF sideOrigin = new PointF();
                            if (faceSide == "0")
                            {
                                sideOrigin = frontOrigin;
                            }
                            else
                            {
                                sideOrigin = backOrigin;
                            }
                            // Without mirroring, the rectangle's top edge is at YA, so it spans YA
                            // to YA plus Depth.
                            drawPoint = new PointF(sideOrigin.X + xa - (diameter / 2f), sideOrigin.Y + ya);
                            // For the mirrored vbar case, flipMode 2, the rectangle instead ends
                            // at YA and extends upward, following the Y values that were mirrored
                            // earlier.
                            if (flipMode == 2)
                            {
                                drawPoint = new PointF(sideOrigin.X + xa - (diameter / 2f), (sideOrigin.Y + ya) - depth);
                            }
                            // With XA 200, YA 0, Depth 25 and Diam 8, and no mirroring, this
                            // rectangle spans x from 196 to 204 and y from 0 to 25.
                            graphics.DrawRectangle(Pens.Black, drawPoint.X, drawPoint.Y, diameter, depth);
                            // The XA dimension is always drawn from the view's left edge, 50 units
                            // above the top, whatever side the drilling is on.
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y);
                            lineEnd = new PointF(sideOrigin.X, sideOrigin.Y - (50f * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X + xa, sideOrigin.Y);
                            lineEnd = new PointF(sideOrigin.X + xa, sideOrigin.Y - (50f * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y - (50f * scale));
                            lineEnd = new PointF(sideOrigin.X + xa, sideOrigin.Y - (50f * scale));
                            graphics.DrawLine(pen, lineStart, lineEnd);
                            // The label sits 20 units left of XA, on the dimension line.
                            lineEnd = new PointF((sideOrigin.X + xa) - (20f * scale), sideOrigin.Y - (50f * scale));
                            graphics.DrawString(xa.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            break;
                        }
                        // Face 5 is the vertical opposite of face 4: the depth rectangle normally
                        // ends at YA and extends upward, and it is dimensioned below YA instead of
                        // above the view.
                        case 5:
                        {
                            PointF sideOrigin = new PointF();
                            if (faceSide == "0")
                            {
                                sideOrigin = frontOrigin;
                            }
                            else
                            {
                                sideOrigin = backOrigin;
                            }
                            // Without mirroring, a drilling at YA 400 with Depth 25 spans y from
                            // 375 to 400.
                            drawPoint = new PointF(sideOrigin.X + xa - (diameter / 2f), (sideOrigin.Y + ya) - depth);
                            // For flipMode 2 the direction reverses, and the rectangle runs
                            // downward from YA, as face 4 normally does.
                            if (flipMode == 2)
                            {
                                drawPoint = new PointF(sideOrigin.X + xa - (diameter / 2f), sideOrigin.Y + ya);
                            }
                            graphics.DrawRectangle(Pens.Black, drawPoint.X, drawPoint.Y, diameter, depth);
                            // The XA dimension hangs 30 units below YA, not below the view's
                            // bottom edge, measured from the view's left edge to the drilling.
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y + ya);
                            lineEnd = new PointF(sideOrigin.X, sideOrigin.Y + ya + (30f * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X + xa, sideOrigin.Y + ya);
                            lineEnd = new PointF(sideOrigin.X + xa, sideOrigin.Y + ya + (30f * scale));
                            graphics.DrawLine(Pens.Cyan, lineStart, lineEnd);
                            lineStart = new PointF(sideOrigin.X, sideOrigin.Y + ya + (30f * scale));
                            lineEnd = new PointF(sideOrigin.X + xa, sideOrigin.Y + ya + (30f * scale));
                            graphics.DrawLine(pen, lineStart, lineEnd);
                            lineEnd = new PointF((sideOrigin.X + xa) - (20f * scale), sideOrigin.Y + ya + (30f * scale));
                            // Like face 4, the label shows XA itself, 20 units left of the
                            // drilling's x.
                            graphics.DrawString(xa.ToString(), new Font("宋体", 8f * scale), Brushes.Black, lineEnd);
                            break;
                        }
                    }
                }
                // Disposing the metafile Graphics ends the recording, so every drawn record is in
                // the metafile before the file is read back.
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                // The bitmap only served as the reference device, and the metafile is disposed
                // next, which closes mf.emf so the read below sees the complete file.
                image.Dispose();
                metafile.Dispose();
                // The returned Bitmap is built from a MemoryStream over the file's bytes, which is
                // left open because a GDI+ Bitmap needs its source stream for its whole lifetime;
                // the temporary file stays on disk.
                return new Bitmap(new MemoryStream(File.ReadAllBytes(metafilePath)));
            }
            catch (Exception exception)
            {
                // Every exception, including a missing XML node or attribute, a bad number format
                // or a file error, is passed on to the caller.
                throw exception;
            }
        }
    }
}
