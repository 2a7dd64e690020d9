/*
 * Turns one panel node of a bom XML document into a two-view machining drawing on a GDI+ Graphics.
 * The panel's sizes, type, grain direction and CNC codes are read first. Then the upper and lower
 * view origins are placed, and each outline is drawn, directly or through SpecialPanel, and given
 * overall dimensions through DrawingGlobalDimension. Each Drill node is parsed once, mirrored when
 * the bar type and grain call for it, stored as a CDrill, and drawn at once in the view chosen by
 * its face and the codes, with one count label per kind. After every drill is drawn, the stored
 * list is split by face, ordered with sortDrills and turned into chained position dimensions whose
 * figures pass through RoundBit. The view origins, the scratch points wPt1 and wPt2 and the ten
 * label flags are shared by every step, so the outline must be settled before any drill is drawn
 * and the chains must come last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// Renders one panel described by toolNode twice on graph: an upper view at ptSide and a
        /// lower view at ptCode, each with its outline, its holes and grooves, and chained position
        /// dimensions. pt is the drawing origin, rect supplies the page width used to centre the
        /// title, and scals converts millimetres to drawing units. Every offset written as a bare
        /// number below (10, 20, 100 and so on) is in millimetres and gets multiplied by scals, so
        /// the annotations grow and shrink with the part.
        /// </summary>
        public static void DrawingPanel(Graphics graph, XmlNode toolNode, PointF pt, Rectangle rect, float scals)
        {
            // The only handler rethrows, so a failure at any step below reaches the caller.
            // Whatever was already drawn on graph by then stays on it, because nothing is cleared
            // on the way out.
            try
            {
                // With no panel node there is nothing to draw, so the method returns before any
                // pen is created.
                if (toolNode == null)
                {
                    return;
                }
                // wPen has an arrowhead at both ends and draws the dimension lines themselves.
                // wLPen has an arrowhead only at its end, so it is used for leader arrows that
                // point at a feature.
                Pen wPen = new Pen(Color.LightGray, 1);

                wPen.EndCap = LineCap.ArrowAnchor;
                wPen.StartCap = LineCap.ArrowAnchor;
                wPen.DashStyle = DashStyle.Solid;
                // wLPen is cyan and has a single head. It draws the short arrows that meet a
                // groove edge, a panel edge or a hole centre, while the plain cyan and silver
                // lines below carry no arrowheads at all.
                Pen wLPen = new Pen(Color.Cyan, 1);
                wLPen.EndCap = LineCap.ArrowAnchor;
                // With no start cap, the argument order of each DrawLine call decides where the
                // single arrowhead goes: it always lands on the second point. That is why the hole
                // leaders below pass the bend point first and the hole centre second, and why some
                // groove arrows pass wPt2 before wPt1.
                wLPen.StartCap = LineCap.NoAnchor;
                wLPen.DashStyle = DashStyle.Solid;

                // Length, Width and Thickness must be present as Var children with a Value
                // attribute. If any is missing, the dereference throws and the exception is
                // re-thrown by the outer catch.
                XmlNode nodeL = toolNode.SelectSingleNode("Var[@NickName='Length']");
                // The relative XPath Var[@NickName='...'] looks only at direct Var children of the
                // panel node. SelectSingleNode returns the first match, so a second Var with the
                // same NickName is ignored.
                XmlNode nodeW = toolNode.SelectSingleNode("Var[@NickName='Width']");
                XmlNode nodeH = toolNode.SelectSingleNode("Var[@NickName='Thickness']");
                // These reads happen before anything is drawn, so a panel that lacks one of the
                // three Var nodes or their Value attribute fails while graph is still untouched.
                string strL = nodeL.Attributes.GetNamedItem("Value").Value;
                string strW = nodeW.Attributes.GetNamedItem("Value").Value;
                string strH = nodeH.Attributes.GetNamedItem("Value").Value;

                // The optional Name attribute becomes the title, drawn 10 units from the top and
                // starting at half the page width.
                XmlNode n = toolNode.Attributes.GetNamedItem("Name");
                // An absent Name and a Name whose value is empty both leave snumber empty, and in
                // both cases no title is drawn.
                string snumber = n == null ? "" : n.Value;
                if (snumber != "")
                {
                    // rect.Width / 2 is integer division and sets where the text starts, not its
                    // centre, so a 901-unit page starts the title at 450 and a long name runs
                    // right of the middle. The 30-point size is fixed and does not follow scals.
                    graph.DrawString(snumber, new Font("宋体", 30), Brushes.Black, new PointF(rect.Width / 2, 10));
                }
                // Convert.ToSingle follows the current culture, so the XML numbers must use the
                // decimal separator of the running culture.
                float l = Convert.ToSingle(strL);
                float w = Convert.ToSingle(strW);
                float t = Convert.ToSingle(strH);

                // class is optional. An absent attribute makes GetNamedItem return null, the empty
                // catch swallows the resulting exception, and strType stays empty, so the panel is
                // drawn as a plain rectangle.
                string strType = "";
                try
                {
                    strType = toolNode.Attributes.GetNamedItem("class").Value;
                }
                catch
                {
                }
                // L and W are whole-number copies used for the outline and the halfway tests. l
                // and w keep the fractions and are used for the overall dimensions and for the
                // closing segment of each dimension chain. Convert.ToInt32 rounds half to even, so
                // 600.5 becomes 600 and 601.5 becomes 602.
                int L = Convert.ToInt32(l);
                // Example: w = 399.4 gives W = 399 for the outline and the halfway tests, while
                // the overall width dimension still prints 399.4 from the unrounded w.
                int W = Convert.ToInt32(w);
                // strMarkDir stays empty unless a bar-type panel has a Material node. It is later
                // passed to SpecialPanel, tested when drawType is chosen, and used to pick l or w
                // for the far-edge groove distance labels.
                string strMarkDir = "";
                XmlNode nodeMarterial;

                // Only dbar, hbar and vbar panels look at the grain direction in Material/@MapDir.
                // A value of 竖纹 swaps the drawn length and width. Any other value, or no Material
                // node, keeps them as they are.
                if (strType == "dbar" || strType == "hbar" || strType == "vbar")
                {
                    // SelectSingleNode with Material picks the first direct Material child. A bar
                    // panel without one keeps strMarkDir empty, and that empty value keeps
                    // drawType at 0 further down.
                    nodeMarterial = toolNode.SelectSingleNode("Material");
                    if (nodeMarterial != null)
                    {
                        // Once a Material node exists, its MapDir attribute is required. An absent
                        // one makes GetNamedItem return null and .Value throw, and that exception
                        // escapes this block because only the class lookup above has its own empty
                        // catch.
                        strMarkDir = nodeMarterial.Attributes.GetNamedItem("MapDir").Value;
                        if (strMarkDir == "竖纹")
                        {
                            // Example: l = 600 and w = 400 with 竖纹 give L = 400 and W = 600. The
                            // outline is then drawn 400 wide and 600 tall, and every later test
                            // against L or W uses the swapped pair.
                            L = Convert.ToInt32(w);
                            W = Convert.ToInt32(l);
                        }
                        else
                        {
                            // This branch and the two plain branches below assign the same values
                            // L and W were already given, so every path except 竖纹 leaves the
                            // whole-number sizes exactly as first computed.
                            L = Convert.ToInt32(l);
                            W = Convert.ToInt32(w);
                        }
                    }
                    else
                    {
                        L = Convert.ToInt32(l);
                        W = Convert.ToInt32(w);
                    }
                }
                else
                {
                    L = Convert.ToInt32(l);
                    W = Convert.ToInt32(w);
                }
                // Code1 and Code2 decide which view holds which drills. Further down, an empty
                // string means the attribute was absent.
                string sSideCode = "";
                string sBackCode = "";
                // Without a CncCode child both codes stay empty. That sends face 1 drills and
                // their chains to the upper view, and sends face 2 to 5 drills whose FaceSide is
                // not 0 to the lower view.
                XmlNode codeNode = toolNode.SelectSingleNode("CncCode");
                if (codeNode != null)
                {
                    // GetNamedItem returns null for an absent attribute, and the checks below turn
                    // that null into an empty string. From here on, an attribute that is present
                    // but empty cannot be told apart from one that is absent.
                    XmlNode code1 = codeNode.Attributes.GetNamedItem("Code1");
                    XmlNode code2 = codeNode.Attributes.GetNamedItem("Code2");
                    if (code1 != null)
                    {
                        sSideCode = code1.Value;
                    }
                    if (code2 != null)
                    {
                        sBackCode = code2.Value;
                    }

                }

                // ptSide and ptCode are the origins of the two views and are replaced below. Every
                // edge-face case reassigns ptEnd to whichever of them its drill uses, so ptEnd
                // never carries a value from one drill to the next.
                PointF ptSide = new PointF();
                PointF ptCode = new PointF();
                PointF ptEnd = new PointF();

                // wPt1 and wPt2 are scratch points overwritten by almost every drawing step. The
                // dimension chains at the end rely on wPt2 still holding the previous hole's point
                // when the next iteration starts, so nothing drawn between two iterations of a
                // chain may reassign it.
                PointF wPt1 = new PointF();
                PointF wPt2 = new PointF();


                // The upper view is offset 100 mm on both axes from pt. The lower view sits under
                // it at the drawn height W + 120 mm, which leaves a 120 mm band for the dimensions
                // between the two views. Example: W = 400 at scals 0.5 gives a 260-unit gap
                // between the two view origins.
                ptSide = new PointF(pt.X + 100 * scals, pt.Y + 100 * scals);
                // The axes are drawn at the origin computed here, before SpecialPanel may move
                // ptSide. For bar types they therefore mark the point passed in, not the returned
                // origin, and their arrows are a fixed 30 units long whatever scals is.
                DrawingCoordinateSystem(graph, ptSide);
                // The lower view's overall length line, drawn 80 * scals above ptCode by
                // DrawingGlobalDimension, falls inside the 120 mm band. Because the band uses W
                // after the grain swap, a 竖纹 bar with l = 600 and w = 400 is spaced by 720 *
                // scals.
                ptCode = new PointF(pt.X + 100 * scals, ptSide.Y + (W + 120) * scals);
                DrawingCoordinateSystem(graph, ptCode);
                // Plain panels are drawn as rectangles of L x W. Bar types delegate to
                // SpecialPanel and take back the origin it returns, and every later coordinate is
                // measured from that returned origin.
                if (strType != "dbar" && strType != "hbar" && strType != "vbar")
                {
                    // The rectangles use the rounded L and W. Example: l = 600.4 draws a
                    // 600-unit-wide outline at scals 1, while the overall dimension and the
                    // closing chain segments still measure to 600.4.
                    graph.DrawRectangle(Pens.Black, ptSide.X, ptSide.Y, L * scals, W * scals);
                    graph.DrawRectangle(Pens.Black, ptCode.X, ptCode.Y, L * scals, W * scals);
                }
                else
                {

                    // Bar types require a Transform child; without one the dereference throws. Its
                    // Shape attribute is optional and defaults to the empty string.
                    XmlNode nTrans = toolNode.SelectSingleNode("Transform");
                    string fshape = nTrans.Attributes.GetNamedItem("Shape") == null ? "" : nTrans.Attributes.GetNamedItem("Shape").Value;
                    // L and W are passed already multiplied by scals, and scals is passed as well.
                    // The point returned replaces ptSide for all later drawing, including the
                    // overall dimensions just below and every feature on the upper view.
                    ptSide = SpecialPanel(L * scals, W * scals, fshape, graph, ptSide, strMarkDir, strType, scals);
                    // The lower view gets its own SpecialPanel call with the same sizes, shape,
                    // grain and type, differing only in the origin passed in. ptCode is replaced
                    // by its result in the same way as ptSide.
                    ptCode = SpecialPanel(L * scals, W * scals, fshape, graph, ptCode, strMarkDir, strType, scals);
                }
                // The overall dimensions are always given l and w in their XML order, even when
                // the grain direction swapped L and W for the outline.
                DrawingGlobalDimension(graph, ptSide, l, w, scals, "", "");
                // Both views get the same overall dimensions. The empty lengthText and widthText
                // make each label just the number, which DrawingGlobalDimension formats with up to
                // two decimals.
                DrawingGlobalDimension(graph, ptCode, l, w, scals, "", "");

                // Each flag lets only the first drill of its kind and face draw the shared count
                // label, so the label "N-Φd x depth" appears once rather than once per hole. The
                // pairs 1/2/3 are for face 0, 4/5/6 for face 1, and 7 to 10 for faces 2 to 5.
                // Flags 4, 5 and 6 are shared by both branches of face 1, so whichever branch
                // reaches them first draws the label.
                bool blnIdentified1, blnIdentified2, blnIdentified3, blnIdentified4, blnIdentified5, blnIdentified6, blnIdentified7, blnIdentified8, blnIdentified9, blnIdentified10;
                blnIdentified1 = true;
                blnIdentified2 = true;
                blnIdentified3 = true;
                blnIdentified4 = true;
                blnIdentified5 = true;
                blnIdentified6 = true;
                blnIdentified7 = true;
                blnIdentified8 = true;
                blnIdentified9 = true;
                blnIdentified10 = true;
                // drawType 1 (dbar or hbar with 横纹) mirrors drill Y positions across the width.
                // drawType 2 (vbar with 竖纹) mirrors them across the length, because that outline
                // was drawn with its sides swapped. drawType 2 also flips which side of the part
                // the top and bottom dimension chains are drawn on.
                int drawType = 0;
                // hbar and dbar with 竖纹, vbar with 横纹, any bar without a Material node, and every
                // plain panel keep drawType 0, so their drill positions are used exactly as read.
                if ((strType == "dbar" || strType == "hbar") && strMarkDir == "横纹")
                {
                    drawType = 1;
                }
                else if ((strType == "vbar") && strMarkDir == "竖纹")
                {
                    drawType = 2;
                }

                // Each Drill must carry Name, Diam, Depth, Face, X, Y, XA and YA. Grooves (开槽)
                // also need Length, XE and YE, and every other name needs ZA. A missing attribute
                // throws and aborts the whole drawing. X, Y and ZA are parsed but not used for
                // drawing.
                XmlNodeList nodeDrills = toolNode.SelectNodes("DrillData/Drill");
                // lstDrill receives every Drill node, whatever its face, in document order. The
                // chains at the end read positions only from this list, never from the XML again.
                List<CDrill> lstDrill = new List<CDrill>();
                // Drills are drawn as they are read, so the first drill of each kind in document
                // order draws the shared label. That label shows that drill's own diam and depth
                // next to the count of every drill with the same name, even when later drills
                // differ in size.
                foreach (XmlNode nodeDrill in nodeDrills)
                {
                    // Name is compared by exact string equality below. A hole whose name is none
                    // of the listed ones, including one that differs only by a space, is drawn on
                    // faces 0 and 1 with the six-spoke symbol.
                    string dname = nodeDrill.Attributes.GetNamedItem("Name").Value;
                    float diam = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("Diam").Value);
                    float depth = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("Depth").Value);
                    // Face must be an integer string. Convert.ToInt32 throws on a value such as
                    // 1.0, and that ends the whole drawing.
                    int face = Convert.ToInt32(nodeDrill.Attributes.GetNamedItem("Face").Value);
                    XmlNode faceSideNode = nodeDrill.Attributes.GetNamedItem("FaceSide");
                    // The raw string is kept because faces 2 to 5 choose their view by comparing
                    // it with "0" as text, while the chains compare the parsed integer stored in
                    // FaceSide.
                    string faceside = faceSideNode == null ? "" : faceSideNode.Value;
                    // Every coordinate starts at 0. A hole therefore keeps xe = ye = lg = 0, and a
                    // groove keeps za = 0.
                    float x = 0;
                    float y = 0;
                    float xa = 0;
                    float ya = 0;
                    float za = 0;
                    float xe = 0;
                    float ye = 0;
                    float lg = 0;
                    if (dname == "开槽")
                    {
                        lg = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("Length").Value);
                        x = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("X").Value);
                        y = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("Y").Value);
                        xa = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("XA").Value);
                        ya = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("YA").Value);
                        xe = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("XE").Value);
                        ye = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("YE").Value);
                    }
                    else
                    {
                        x = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("X").Value);
                        y = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("Y").Value);
                        xa = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("XA").Value);
                        ya = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("YA").Value);
                        za = Convert.ToSingle(nodeDrill.Attributes.GetNamedItem("ZA").Value);
                    }

                    // The mirror is applied before the drill is stored, so both the drawn shapes
                    // and the dimension chains built later use the mirrored coordinate. Example: W
                    // = 600 and ya = 50 give 550.
                    if (drawType == 1)
                    {
                        // ye is mirrored for holes too, so a hole's stored YE becomes W rather
                        // than staying 0. Nothing below reads YE for holes.
                        ya = W - ya;
                        ye = W - ye;
                    }
                    else if (drawType == 2)
                    {
                        // Under drawType 2, L already holds the rounded w because of the 竖纹 swap,
                        // so this mirrors across the panel's XML width. Example: w = 400 and ya =
                        // 30 give 370.
                        ya = L - ya;
                        ye = L - ye;
                    }
                    // A mirrored vertical groove has its ends swapped, so that ya stays its upper
                    // end, from which it is drawn.
                    if (drawType != 0 && dname == "开槽" && xa == xe)
                    {
                        // Example: W = 600, ya = 100 and ye = 300 mirror to 500 and 300. The swap
                        // then gives ya = 300 and ye = 500, so the groove is still drawn downward
                        // from its upper end for lg.
                        float yTemp = ya;
                        ya = ye;
                        ye = yTemp;
                    }

                    // Only the name, the mirrored anchor and end points, depth, diam, face and
                    // FaceSide are stored. The chains at the end read just Face, FaceSide, XA and
                    // YA, except the last face 1 chain, which also reads Name.
                    CDrill drill = new CDrill();
                    drill.Name = dname;
                    drill.XA = xa;
                    drill.YA = ya;
                    drill.XE = xe;
                    drill.YE = ye;
                    drill.Depth = depth;
                    drill.Diam = diam;
                    drill.Face = face;
                    // FaceSide is optional. An absent or empty value becomes -1, so the chain
                    // code can tell it apart from an explicit 0, which belongs to the upper view.
                    if (faceside != "")
                        drill.FaceSide = Convert.ToInt32(faceside);
                    else drill.FaceSide = -1;
                    lstDrill.Add(drill);
                    // p is the top-left corner of each hole's circle or side rectangle, and it is
                    // recomputed before every use.
                    PointF p = new PointF();
                    // The hatch brush is created once per drill and is used only to fill grooves.
                    HatchBrush hb = new HatchBrush(HatchStyle.DarkDownwardDiagonal, Color.Black, Color.White);
                    // A Face outside 0 to 5 matches no case, so such a drill is recorded in
                    // lstDrill but nothing of it is drawn here or dimensioned later.
                    switch (face)
                    {
                        // Face 0 features are always drawn in the upper view at ptSide.
                        case 0:
                            //侧面钻
                            if (dname == "开槽")
                            {
                                // wPt1 is the groove's anchor end in the upper view. wPt2 is its
                                // other end and is used only to find the left end of a horizontal
                                // groove.
                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + ye * scals);
                                // Equal start and end X means the groove runs along Y. The
                                // rectangle is then diam wide, centred on xa, and lg long downward
                                // from ya. Otherwise it runs along X, starting at the smaller of
                                // xa and xe, and is diam tall, centred on ya.
                                if (xa == xe)
                                {
                                    // Example at scals 1 with xa = 100, diam = 8, ya = 50 and lg =
                                    // 200: the hatched rectangle spans X 96 to 104 and Y 50 to 250
                                    // from the view origin.
                                    graph.FillRectangle(hb, wPt1.X - (diam / 2) * scals, wPt1.Y, diam * scals, lg * scals);
                                    graph.DrawRectangle(Pens.Black, wPt1.X - (diam / 2) * scals, wPt1.Y, diam * scals, lg * scals);
                                }
                                else
                                {
                                    // Example: xa = 300, xe = 100, lg = 200 and diam = 6 start the
                                    // rectangle at X 100 with a width of 200 and run it from ya -
                                    // 3 to ya + 3. The width comes from lg, not from the distance
                                    // between xa and xe.
                                    graph.FillRectangle(hb, Math.Min(wPt1.X, wPt2.X), wPt1.Y - (diam / 2) * scals, lg * scals, diam * scals);
                                    graph.DrawRectangle(Pens.Black, Math.Min(wPt1.X, wPt2.X), wPt1.Y - (diam / 2) * scals, lg * scals, diam * scals);
                                }
                                // This dimensions the groove length lg, offset 20 mm beside the
                                // groove, and places the lg text at its midpoint.
                                if (xa == xe)
                                {

                                    // Two extension lines run 20 mm left from the groove's left
                                    // side, at its start ya and at its end ye, and the
                                    // double-arrow line joins their outer ends. The dimension
                                    // therefore spans ya to ye, while the rectangle spans ya to ya
                                    // + lg, so the two agree only when ye - ya equals lg.
                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + ya * scals);
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + ya * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xe - diam / 2) * scals, ptSide.Y + ye * scals);
                                    wPt2 = new PointF(ptSide.X + (xe - diam / 2 - 20) * scals, ptSide.Y + ye * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + ya * scals);
                                    wPt2 = new PointF(ptSide.X + (xe - diam / 2 - 20) * scals, ptSide.Y + ye * scals);
                                    graph.DrawLine(wPen, wPt1, wPt2);


                                    // DrawString puts its top-left corner at this point, so the
                                    // length figure starts on the dimension line, level with the
                                    // groove's middle, and extends to the right toward the groove.
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                }
                                else
                                {
                                    // For a horizontal groove the extension lines drop 20 mm below
                                    // its lower side at xa and at xe, and the double-arrow line
                                    // joins their lower ends.
                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2) * scals);
                                    wPt2 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2) * scals);
                                    wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2 + 20) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                    wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2 + 20) * scals);
                                    graph.DrawLine(wPen, wPt1, wPt2);

                                    // xa + lg/2 is the groove's middle when it runs rightward from
                                    // xa. The figure starts there, just below the dimension line.
                                    wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                }
                                // Labels use 8 * scals points, so scals = 0.5 gives 4-point text.
                                // lg.ToString() uses the default float format of the current
                                // culture, so 200 prints as 200 and 12.5 as 12.5 with the
                                // culture's decimal separator.
                                graph.DrawString(lg.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);

                                // This dimensions the groove width diam 20 mm outside the panel
                                // edge: above the top edge for a vertical groove, left of the left
                                // edge for a horizontal one. The left-edge text is rotated -90°
                                // around its anchor, and ResetTransform then clears every
                                // transform on graph.
                                if (xa == xe)
                                {

                                    // The width of a vertical groove is always shown on the
                                    // panel's top edge, 20 mm above it, so a groove that starts
                                    // far down the panel still has its width marked at the top.
                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y);
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y - 20 * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y - 20 * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y - 20 * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y - 20 * scals);
                                    graph.DrawLine(wPen, wPt1, wPt2);

                                    // The diam figure's left edge sits at the groove's centre
                                    // line, with its top on the dimension line, so the text
                                    // extends right and down from the middle of the width.
                                    wPt2 = new PointF(ptSide.X + xa * scals, ptSide.Y - 20 * scals);
                                    graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                }
                                else
                                {

                                    // A horizontal groove's width is shown 20 mm left of the
                                    // panel's left edge, between two extension lines drawn level
                                    // with its upper and lower sides.
                                    wPt1 = new PointF(ptSide.X, ptSide.Y + (ya - diam / 2) * scals);
                                    wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya - diam / 2) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X, ptSide.Y + (ya + diam / 2) * scals);
                                    wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya + diam / 2) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya - diam / 2) * scals);
                                    wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya + diam / 2) * scals);
                                    graph.DrawLine(wPen, wPt1, wPt2);

                                    wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya) * scals);
                                    // Translating to the anchor and rotating by -90 makes the text
                                    // run upward from that point, so the diam figure reads from
                                    // bottom to top beside the dimension line.
                                    graph.TranslateTransform(wPt2.X, wPt2.Y);
                                    graph.RotateTransform(-90);
                                    graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                    graph.ResetTransform();
                                }

                                // For a vertical groove, arrows point at the groove width at
                                // mid-length, a green leader carries the depth label, and a line
                                // 100 mm below mid-length dimensions the distance from the left
                                // edge.
                                if (xa == xe)
                                {
                                    // This is drawn beside the diam width at the groove's
                                    // mid-length.
                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    // A plain cyan line crosses the groove at mid-length, edge to
                                    // edge, as the base for the two inward-pointing arrows that
                                    // follow.
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    // From a point 10 mm outside, the arrow lands on the groove's
                                    // left side and points right.
                                    graph.DrawLine(wLPen, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    // The points are passed in reverse so the arrowhead lands on
                                    // the groove's right side, wPt1, pointing left.
                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                    // The green leader starts on the groove's centre line at
                                    // mid-length and runs to a bend 10 mm right of the groove and
                                    // 20 mm lower, then drops a further 20 mm. The depth text is
                                    // anchored at the bend.
                                    graph.DrawLine(Pens.Green, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 40) * scals);
                                    graph.DrawLine(Pens.Green, wPt1, wPt2);

                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                    // depth is joined with the default float format, so a depth of
                                    // 8 prints as 槽深：8mm and 8.5 as 槽深：8.5mm, using the current
                                    // culture's separator.
                                    graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                    // The position line runs from the left edge to the groove's
                                    // left side and is labelled with that distance.
                                    wPt1 = new PointF(ptSide.X + (0) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    // Example: xa = 100, diam = 8, ya = 50 and lg = 200 draw this
                                    // line at Y 250 from X 0 to 96 and label it 96.
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (-10) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    wPt2 = new PointF(ptSide.X + (0) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    // This arrow comes from 10 mm outside the panel and lands on
                                    // the left edge, pointing right.
                                    graph.DrawLine(wLPen, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    // This arrow starts at the groove's centre and lands on its
                                    // left side, pointing left, so both ends of the cyan line are
                                    // marked from outside.
                                    graph.DrawLine(wLPen, wPt1, wPt2);

                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                    // The figure is xa - diam/2 printed as a raw float, so xa =
                                    // 100 and diam = 8 print 96. No rounding is applied, unlike
                                    // the chain figures at the end, which pass through RoundBit.
                                    graph.DrawString((xa - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                }
                                else
                                {
                                    // A horizontal groove that starts inside the width (ya < W) is
                                    // measured from the top edge and labelled ya. One at or beyond
                                    // W is measured from the bottom edge and labelled w - ya -
                                    // diam/2. Example: w = 600, ya = 600, diam = 8 gives -4.
                                    if (ya < W)
                                    {
                                        // For a horizontal groove the width is marked across the
                                        // groove at its middle, xa + lg/2, with the same inward
                                        // arrows from above and below.
                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);



                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        // The arrow comes from 10 mm above the groove and lands on
                                        // its upper side, pointing down.
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        // The points are reversed so this arrow lands on the
                                        // groove's lower side and points up.
                                        graph.DrawLine(wLPen, wPt2, wPt1);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + ya * scals);
                                        // The depth leader runs from the groove's centre at
                                        // mid-length down and right to a bend 20 mm along and
                                        // diam/2 + 10 mm below, then continues 20 mm to the right,
                                        // with the text anchored at the bend.
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 40) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                        // The position line stands 100 mm right of the groove's
                                        // middle and runs from the top edge down to the groove's
                                        // upper side, ya - diam/2. The text shows ya, the centre
                                        // line's distance. Example: ya = 50 and diam = 8 draw it
                                        // from 0 to 46 with 50 placed at Y 25.
                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (0) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (-10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (0) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        // This arrow starts 10 mm inside from the groove's upper
                                        // side and points up to land on that side, matching the
                                        // arrow on the top edge.
                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2 + 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        // The rotated figure is anchored halfway down to the
                                        // groove's centre line, at ya / 2, and reads upward from
                                        // there.
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya / 2) * scals);
                                        graph.TranslateTransform(wPt2.X, wPt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(ya.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        // In this branch the width marks sit at xa + diam/2, near
                                        // the groove's start, instead of at its middle, and the
                                        // distance is measured up from the bottom edge.
                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);



                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(wLPen, wPt2, wPt1);

                                        // Here the depth leader runs up and right from the
                                        // groove's middle to a bend above it, and the text sits a
                                        // further 10 mm up so that it clears the line.
                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + ya * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 40) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                        // The position line runs from the bottom edge at W to the
                                        // groove's lower side at ya + diam/2. Example: W = 600, ya
                                        // = 600 and diam = 8 make it run from 600 to 604, with the
                                        // text at 602.
                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + W * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W + 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W - (W - ya - diam / 2) / 2) * scals);
                                        graph.TranslateTransform(wPt2.X, wPt2.Y);
                                        graph.RotateTransform(-90);
                                        // The label uses the fractional size along Y (l for 竖纹
                                        // bars) while the line ends use the rounded W, so the
                                        // number can differ slightly from the drawn length.
                                        graph.DrawString(((strMarkDir == "竖纹" ? l : w) - ya - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            else
                            {
                                // The outline is drawn as a circle of diameter diam centred on
                                // (xa, ya). The crosshair that follows marks the hole type: an
                                // upright cross for 大柄孔, a cross with one arm turned 45° for 垂直孔,
                                // and three spokes at 30°, 90° and 150° for every other name.
                                p = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                // Example at scals 1 with xa = 50, ya = 40 and diam = 8: the
                                // circle's bounding box starts 46 right and 36 down from ptSide
                                // and is 8 by 8.
                                graph.DrawEllipse(Pens.Black, p.X, p.Y, diam * scals, diam * scals);
                                //侧面大柄孔
                                if (dname == "大柄孔")
                                {
                                    // The two silver lines form an upright cross that reaches 10
                                    // mm beyond the circle on every side.
                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                    graph.DrawLine(Pens.Silver, wPt1, wPt2);


                                    wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                    graph.DrawLine(Pens.Silver, wPt1, wPt2);



                                    // The flag is tested only after the symbol is drawn, so every
                                    // 大柄孔 on face 0 gets its circle and cross, while only the
                                    // first one gets the leader and label.
                                    if (blnIdentified1)
                                    {
                                        // The label's count is the number of Drill nodes with this
                                        // name across every face. It is not limited to face 0.
                                        XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");
                                        // The label is pushed toward the inside of the panel.
                                        // Holes left of L/2 lead to the right, holes above W/2
                                        // lead downward, and the other cases mirror this. L / 2
                                        // and W / 2 are integer division, so L = 601 gives 300.
                                        if (xa < L / 2)
                                        {
                                            if (ya < W / 2)
                                            {
                                                // Example: xa = 50, ya = 40 and diam = 15 put the
                                                // bend at (67.5, 57.5) and the horizontal tick out
                                                // to 87.5. The arrow runs from the bend back to the
                                                // hole centre.
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                // The label reads count-Φdiam x depth. Example: four
                                                // 大柄孔 drills anywhere on the panel, with this one at
                                                // diam 15 and depth 12, give 4-Φ15x12.
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                // For a hole in the lower half the leader rises to a
                                                // bend above the circle, so the label stays toward
                                                // the panel's middle.
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                // The text is anchored 10 mm above the bend, because
                                                // DrawString places text below its anchor and would
                                                // otherwise cover the tick.
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < W / 2)
                                            {
                                                // For a hole right of the middle the leader bends
                                                // left, and the tick runs further left from the
                                                // bend.
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                // The text starts 50 mm left of the circle's side,
                                                // 20 mm past the tick's end, because DrawString
                                                // always extends text to the right of its anchor.
                                                // Example: xa = 500 and diam = 15 give a bend at
                                                // 482.5, a tick end at 462.5 and text from 442.5.
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }

                                        // Clearing the flag ends labelling for 大柄孔 on face 0, so
                                        // later holes of that name on this face are drawn without
                                        // a label.
                                        blnIdentified1 = false;
                                    }

                                }
                                else if (dname == "垂直孔")
                                {
                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                    // The 45° turn applies only to the first line. The second line
                                    // is drawn after graph.Transform has already been set, so it
                                    // is rotated as well, and ResetTransform clears both.
                                    Matrix wMatrix = new Matrix();
                                    // RotateAt turns around the hole centre in drawing
                                    // coordinates, so the rotated line still crosses the middle of
                                    // the circle.
                                    wMatrix.RotateAt(45, new PointF(ptSide.X + (xa) * scals, ptSide.Y + ya * scals));
                                    graph.Transform = wMatrix;
                                    graph.DrawLine(Pens.Silver, wPt1, wPt2);

                                    wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                    wPt2 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                    graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                    graph.ResetTransform();

                                    // The count for this label covers only drills named 垂直孔,
                                    // wherever they are.
                                    if (blnIdentified2)
                                    {
                                        XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='垂直孔']");
                                        if (xa < L / 2)
                                        {
                                            if (ya < W / 2)
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < W / 2)
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);
                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }
                                        blnIdentified2 = false;
                                    }
                                }
                                else
                                {
                                    // k = 1 gives 30°, k = 2 gives 90° and k = 3 gives 150°, which
                                    // makes six spokes 60° apart around the centre.
                                    for (int k = 1; k <= 3; k++)
                                    {
                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                        // Each spoke gets its own matrix, which is set as
                                        // graph.Transform and then cleared, so one spoke's
                                        // rotation never carries over to the next.
                                        Matrix wMatrix = new Matrix();
                                        // For k = 1 the general formula 60 * (k - 1) + 30 also
                                        // gives 30, so both branches rotate by the same rule.
                                        if (k == 1)
                                        {
                                            wMatrix.RotateAt(30, new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals));
                                            graph.Transform = wMatrix;
                                            graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            wMatrix.RotateAt((60 * (k - 1) + 30), new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals));
                                            graph.Transform = wMatrix;
                                            graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                            graph.ResetTransform();
                                        }
                                    }

                                    if (blnIdentified3)
                                    {
                                        // The else branch covers every name other than 大柄孔 and
                                        // 垂直孔, but the count shown is only for drills named 胶粒孔.
                                        XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                        if (xa < L / 2)
                                        {
                                            if (ya < W / 2)
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                // This leader bends diam/2 + 20 mm from the centre
                                                // instead of 10, so this label sits further out than
                                                // the 大柄孔 and 垂直孔 labels.
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                // Example: six 胶粒孔 on the panel with this hole at
                                                // diam 8 and depth 10 print 6-Φ8x10, even when the
                                                // hole drawn here has another name.
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                // The text is raised 10 mm above the bend so that it
                                                // sits over the tick, not under it.
                                                wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 30) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < W / 2)
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                            else
                                            {
                                                wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(wLPen, wPt2, wPt1);

                                                wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 30) * scals);
                                                graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                            }
                                        }
                                        blnIdentified3 = false;
                                    }
                                }
                            }
                            break;
                        // A face 1 drill goes to the upper view when Code1 or Code2 is absent.
                        // Only when both are present does it go to the lower view at ptCode.
                        case 1:
                            if (sSideCode == "" || sBackCode == "")
                            {
                                // This branch repeats the face 0 drawing in the upper view,
                                // hatched grooves included, but uses flags 4 to 6. A face 1 label
                                // is therefore drawn even when face 0 already drew one for the
                                // same name.
                                if (dname == "开槽")
                                {
                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                    wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + ye * scals);
                                    if (xa == xe)
                                    {
                                        // The hatch fill is used only in the upper view. The
                                        // lower-view branch of face 1 draws the same rectangle as
                                        // an outline alone.
                                        graph.FillRectangle(hb, wPt1.X - (diam / 2) * scals, wPt1.Y, diam * scals, lg * scals);
                                        graph.DrawRectangle(Pens.Black, wPt1.X - (diam / 2) * scals, wPt1.Y, diam * scals, lg * scals);
                                    }
                                    else
                                    {
                                        graph.FillRectangle(hb, Math.Min(wPt1.X, wPt2.X), wPt1.Y - (diam / 2) * scals, lg * scals, diam * scals);
                                        graph.DrawRectangle(Pens.Black, Math.Min(wPt1.X, wPt2.X), wPt1.Y - (diam / 2) * scals, lg * scals, diam * scals);
                                    }
                                    // The length, width, depth and position dimensions below
                                    // follow the same geometry as face 0, measured from ptSide.
                                    if (xa == xe)
                                    {
                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + (ya) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xe - diam / 2) * scals, ptSide.Y + (ye) * scals);
                                        wPt2 = new PointF(ptSide.X + (xe - diam / 2 - 20) * scals, ptSide.Y + (ye) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + ya * scals);
                                        wPt2 = new PointF(ptSide.X + (xe - diam / 2 - 20) * scals, ptSide.Y + ye * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);


                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 20) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                    }
                                    else
                                    {
                                        wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                        wPt2 = new PointF(ptSide.X + xe * scals, ptSide.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                    }
                                    // The length figure comes from lg, not from the distance
                                    // between the two ends, so it matches the drawn rectangle even
                                    // when ye - ya differs.
                                    graph.DrawString(lg.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);

                                    if (xa == xe)
                                    {

                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y);
                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y - 20 * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y - 20 * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y - 20 * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y - 20 * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + xa * scals, ptSide.Y - 20 * scals);
                                        graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                    }
                                    else
                                    {

                                        wPt1 = new PointF(ptSide.X, ptSide.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X, ptSide.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X - 20 * scals, ptSide.Y + (ya) * scals);
                                        graph.TranslateTransform(wPt2.X, wPt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }

                                    if (xa == xe)
                                    {
                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(wLPen, wPt2, wPt1);

                                        wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 40) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + lg / 2 + 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                        wPt1 = new PointF(ptSide.X + (0) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (-10) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptSide.X + (0) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawString((xa - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                    }
                                    else
                                    {
                                        // W here is the rounded width after any grain swap, the
                                        // same threshold the face 0 grooves use.
                                        if (ya < W)
                                        {
                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);



                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(wLPen, wPt2, wPt1);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + ya * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 40) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (0) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (-10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (0) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2 + 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            // Example: ya = 50 anchors the rotated figure 25 mm
                                            // below the top edge.
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya / 2) * scals);
                                            graph.TranslateTransform(wPt2.X, wPt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(ya.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + diam / 2) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(wLPen, wPt2, wPt1);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2) * scals, ptSide.Y + ya * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 40) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 20) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + W * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W + 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt2 = new PointF(ptSide.X + (xa + lg / 2 + 100) * scals, ptSide.Y + (W - (W - ya - diam / 2) / 2) * scals);
                                            graph.TranslateTransform(wPt2.X, wPt2.Y);
                                            graph.RotateTransform(-90);
                                            // l is picked for 竖纹 because the outline's height then
                                            // comes from l. w - ya - diam/2 would otherwise
                                            // measure against the wrong side.
                                            graph.DrawString(((strMarkDir == "竖纹" ? l : w) - ya - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                            graph.ResetTransform();
                                        }
                                    }
                                }
                                else
                                {
                                    p = new PointF(ptSide.X + (xa - diam / 2) * scals, ptSide.Y + (ya - diam / 2) * scals);
                                    graph.DrawEllipse(Pens.Black, p.X, p.Y, diam * scals, diam * scals);
                                    // Because sSideCode and sBackCode are fixed for the whole
                                    // panel, every face 1 drill of this panel takes the same
                                    // branch, upper or lower view.
                                    if (dname == "大柄孔")
                                    {
                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);


                                        wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);

                                        // Flag 4 is shared with the lower-view branch, but only
                                        // one of the two branches runs for a given panel, so at
                                        // most one face 1 大柄孔 label is drawn.
                                        if (blnIdentified4)
                                        {
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");

                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }

                                            blnIdentified4 = false;
                                        }
                                    }
                                    else if (dname == "垂直孔")
                                    {
                                        wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                        Matrix wMatrix = new Matrix();
                                        // As on face 0, the 45° matrix stays set for both lines of
                                        // the symbol until ResetTransform.
                                        wMatrix.RotateAt(45, new PointF(ptSide.X + (xa) * scals, ptSide.Y + ya * scals));
                                        graph.Transform = wMatrix;
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);

                                        wPt1 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptSide.X + (xa) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                        graph.ResetTransform();

                                        // Flag 5 belongs to the 垂直孔 label here and to the 木榫垂直孔
                                        // label in the lower view, each only ever reached by its
                                        // own branch.
                                        if (blnIdentified5)
                                        {
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='垂直孔']");
                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);
                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            blnIdentified5 = false;
                                        }
                                    }
                                    else
                                    {
                                        for (int k = 1; k <= 3; k++)
                                        {
                                            wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya) * scals);
                                            wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya) * scals);
                                            Matrix wMatrix = new Matrix();
                                            if (k == 1)
                                            {
                                                wMatrix.RotateAt(30, new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals));
                                                graph.Transform = wMatrix;
                                                graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                                graph.ResetTransform();
                                            }
                                            else
                                            {
                                                wMatrix.RotateAt((60 * (k - 1) + 30), new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals));
                                                graph.Transform = wMatrix;
                                                graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                                graph.ResetTransform();
                                            }
                                        }
                                        // The 胶粒孔 count is again what the label shows for every
                                        // other hole name on face 1.
                                        if (blnIdentified6)
                                        {
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 30) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa + diam / 2 + 10) * scals, ptSide.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptSide.X + xa * scals, ptSide.Y + ya * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptSide.X + (xa - diam / 2 - 10) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 30) * scals, ptSide.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptSide.X + (xa - diam / 2 - 50) * scals, ptSide.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            blnIdentified6 = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // In the lower view grooves are outlined without the hatch fill.
                                if (dname == "开槽")
                                {
                                    // Both ends are measured from ptCode, so face 1 features
                                    // appear only in the lower view when both codes are present.
                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                    wPt2 = new PointF(ptCode.X + xe * scals, ptCode.Y + ye * scals);
                                    if (xa == xe)
                                    {
                                        // Only the outline is drawn here. The hatch brush created
                                        // for this drill goes unused on this path.
                                        graph.DrawRectangle(Pens.Black, wPt1.X - (diam / 2) * scals, wPt1.Y, diam * scals, lg * scals);

                                    }
                                    else
                                    {
                                        graph.DrawRectangle(Pens.Black, Math.Min(wPt1.X, wPt2.X), wPt1.Y - (diam / 2) * scals, lg * scals, diam * scals);

                                    }
                                    // The groove's length, width, depth and position dimensions
                                    // repeat the upper-view layout, measured from ptCode.
                                    if (xa == xe)
                                    {
                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 20) * scals, ptCode.Y + (ya) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xe - diam / 2) * scals, ptCode.Y + (ye) * scals);
                                        wPt2 = new PointF(ptCode.X + (xe - diam / 2 - 20) * scals, ptCode.Y + (ye) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 20) * scals, ptCode.Y + ya * scals);
                                        wPt2 = new PointF(ptCode.X + (xe - diam / 2 - 20) * scals, ptCode.Y + ye * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);


                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 20) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                    }
                                    else
                                    {
                                        wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + xa * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + xe * scals, ptCode.Y + (ye + diam / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + xe * scals, ptCode.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                        wPt2 = new PointF(ptCode.X + xe * scals, ptCode.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                    }
                                    graph.DrawString(lg.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);

                                    if (xa == xe)
                                    {

                                        // The width of a vertical groove on the lower view is
                                        // marked 20 mm above ptCode, inside the band that
                                        // separates the two views.
                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y);
                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y - 20 * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y - 20 * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y - 20 * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y - 20 * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptCode.X + xa * scals, ptCode.Y - 20 * scals);
                                        graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                    }
                                    else
                                    {

                                        wPt1 = new PointF(ptCode.X, ptCode.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptCode.X - 20 * scals, ptCode.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X, ptCode.Y + (ya + diam / 2) * scals);
                                        wPt2 = new PointF(ptCode.X - 20 * scals, ptCode.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X - 20 * scals, ptCode.Y + (ya - diam / 2) * scals);
                                        wPt2 = new PointF(ptCode.X - 20 * scals, ptCode.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(wPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptCode.X - 20 * scals, ptCode.Y + (ya) * scals);
                                        graph.TranslateTransform(wPt2.X, wPt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(diam.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                        graph.ResetTransform();
                                    }

                                    if (xa == xe)
                                    {
                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        graph.DrawLine(wLPen, wPt2, wPt1);

                                        wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + (ya + lg / 2) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + lg / 2 + 20) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + lg / 2 + 20) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + lg / 2 + 40) * scals);
                                        graph.DrawLine(Pens.Green, wPt1, wPt2);

                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + lg / 2 + 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                        wPt1 = new PointF(ptCode.X + (0) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (-10) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptCode.X + (0) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawLine(wLPen, wPt1, wPt2);

                                        wPt2 = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya + lg / 2 + 100) * scals);
                                        graph.DrawString((xa - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, wPt2);
                                    }
                                    else
                                    {
                                        // The top-or-bottom choice again uses the rounded,
                                        // possibly swapped W.
                                        if (ya < W)
                                        {
                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);



                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(wLPen, wPt2, wPt1);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + ya * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 40) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (0) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (-10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (0) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya - diam / 2 + 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya / 2) * scals);
                                            graph.TranslateTransform(wPt2.X, wPt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(ya.ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            wPt1 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + diam / 2) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(wLPen, wPt2, wPt1);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2) * scals, ptCode.Y + ya * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 40) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(Pens.Green, wPt1, wPt2);

                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 20) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new Font("宋体", 8 * scals), Brushes.Green, wPt2);



                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + W * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (W + 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (W) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt1 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya + diam / 2 - 10) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(wLPen, wPt1, wPt2);

                                            wPt2 = new PointF(ptCode.X + (xa + lg / 2 + 100) * scals, ptCode.Y + (W - (W - ya - diam / 2) / 2) * scals);
                                            graph.TranslateTransform(wPt2.X, wPt2.Y);
                                            graph.RotateTransform(-90);
                                            // As in the upper view, the figure is measured from l
                                            // or w depending on the grain, while its position
                                            // comes from W.
                                            graph.DrawString(((strMarkDir == "竖纹" ? l : w) - ya - diam / 2).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(0, 0));
                                            graph.ResetTransform();
                                        }
                                    }
                                }
                                else
                                {
                                    // Holes in the lower view use the same circle and symbols as
                                    // the upper view, measured from ptCode.
                                    p = new PointF(ptCode.X + (xa - diam / 2) * scals, ptCode.Y + (ya - diam / 2) * scals);
                                    graph.DrawEllipse(Pens.Black, p.X, p.Y, diam * scals, diam * scals);
                                    if (dname == "大柄孔")
                                    {
                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);


                                        wPt1 = new PointF(ptCode.X + (xa) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);

                                        // The flag here is the one the upper branch uses for 大柄孔,
                                        // so the same first-drill rule applies.
                                        if (blnIdentified4)
                                        {
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");

                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }

                                            blnIdentified4 = false;
                                        }
                                    }
                                    else if (dname == "木榫垂直孔")
                                    {
                                        wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya) * scals);
                                        Matrix wMatrix = new Matrix();
                                        wMatrix.RotateAt(45, new PointF(ptCode.X + (xa) * scals, ptCode.Y + ya * scals));
                                        graph.Transform = wMatrix;
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);

                                        wPt1 = new PointF(ptCode.X + (xa) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                        wPt2 = new PointF(ptCode.X + (xa) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                        graph.ResetTransform();

                                        if (blnIdentified5)
                                        {
                                            // This label counts only drills named 木榫垂直孔, on any
                                            // face.
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='木榫垂直孔']");
                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);
                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            blnIdentified5 = false;
                                        }
                                    }
                                    else
                                    {
                                        for (int k = 1; k <= 3; k++)
                                        {
                                            wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya) * scals);
                                            wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya) * scals);
                                            Matrix wMatrix = new Matrix();
                                            if (k == 1)
                                            {
                                                wMatrix.RotateAt(30, new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals));
                                                graph.Transform = wMatrix;
                                                graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                                graph.ResetTransform();
                                            }
                                            else
                                            {
                                                wMatrix.RotateAt((60 * (k - 1) + 30), new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals));
                                                graph.Transform = wMatrix;
                                                graph.DrawLine(Pens.Silver, wPt1, wPt2);
                                                graph.ResetTransform();
                                            }
                                        }
                                        // The six-spoke branch's label again counts 胶粒孔 drills.
                                        if (blnIdentified6)
                                        {
                                            XmlNodeList drs = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                            if (xa < L / 2)
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 30) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa + diam / 2 + 10) * scals, ptCode.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < W / 2)
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                                else
                                                {
                                                    wPt1 = new PointF(ptCode.X + xa * scals, ptCode.Y + ya * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(wLPen, wPt2, wPt1);

                                                    wPt1 = new PointF(ptCode.X + (xa - diam / 2 - 10) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 30) * scals, ptCode.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                                    wPt2 = new PointF(ptCode.X + (xa - diam / 2 - 50) * scals, ptCode.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(drs.Count + "-Φ" + diam + "x" + depth, new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                                }
                                            }

                                            blnIdentified6 = false;
                                        }

                                    }
                                }
                            }
                            break;
                        // For edge faces 2 to 5, FaceSide "0" selects the upper view. Otherwise
                        // the lower view is used, unless only Code2 is present, in which case the
                        // upper view is used. The test is on the raw string, so an absent FaceSide
                        // ("") selects the lower view.
                        case 2:
                            ptEnd = new PointF();
                            // The comparison is on the raw text, so only the exact string 0
                            // selects the upper view by FaceSide.
                            if (faceside == "0")
                            {
                                ptEnd = ptSide;
                            }
                            else
                            {
                                // When Code2 is present and Code1 is absent, edge-face drills go
                                // to the upper view even without a FaceSide of 0.
                                if (sSideCode == "" && sBackCode != "")
                                {
                                    ptEnd = ptSide;
                                }
                                else
                                {
                                    ptEnd = ptCode;
                                }
                            }

                            // Face 2 holes run in +X from xa: the rectangle is depth long in X and
                            // diam tall in Y, centred on ya.
                            p = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                            // Example at scals 1: xa = 0, ya = 32, diam = 8 and depth = 34 draw a
                            // magenta rectangle from X 0 to 34 and Y 28 to 36.
                            graph.DrawRectangle(Pens.Magenta, p.X, p.Y, depth * scals, diam * scals);//侧孔


                            // The silver centre line extends 10 mm past both ends of the hole, at
                            // ya.
                            wPt1 = new PointF(ptEnd.X + (xa - 10) * scals, ptEnd.Y + ya * scals);
                            wPt2 = new PointF(ptEnd.X + (xa + 10 + depth) * scals, ptEnd.Y + ya * scals);
                            graph.DrawLine(Pens.Silver, wPt1, wPt2);

                            if (blnIdentified7)
                            {
                                wPt1 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa + depth) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + depth) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2 - 10) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + depth) * scals, ptEnd.Y + (ya - diam / 2 - 10) * scals);
                                graph.DrawLine(wPen, wPt1, wPt2);

                                wPt2 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                // The depth figure starts at the hole's opening and sits above the
                                // dimension line.
                                graph.DrawString(depth.ToString(), new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                blnIdentified7 = false;
                            }

                            break;

                        case 3:
                            ptEnd = new PointF();
                            if (faceside == "0")
                            {
                                ptEnd = ptSide;
                            }
                            else
                            {
                                if (sSideCode == "" && sBackCode != "")
                                {
                                    ptEnd = ptSide;
                                }
                                else
                                {
                                    ptEnd = ptCode;
                                }
                            }
                            // Face 3 holes run in -X, ending at xa.
                            p = new PointF(ptEnd.X + (xa - depth) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                            // Example: xa = 600 and depth = 34 draw the rectangle from 566 to 600,
                            // so the hole ends at the right edge and runs left into the panel.
                            graph.DrawRectangle(Pens.Magenta, p.X, p.Y, depth * scals, diam * scals);//侧孔


                            // The centre line reaches 10 mm past both ends, here from xa - depth -
                            // 10 to xa + 10.
                            wPt1 = new PointF(ptEnd.X + (xa - depth - 10) * scals, ptEnd.Y + ya * scals);
                            wPt2 = new PointF(ptEnd.X + (xa + 10) * scals, ptEnd.Y + ya * scals);
                            graph.DrawLine(Pens.Silver, wPt1, wPt2);
                            // Flag 8 gives the first face 3 drill its depth dimension, drawn from
                            // xa back to xa - depth.
                            if (blnIdentified8)
                            {
                                wPt1 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa - depth) * scals, ptEnd.Y + (ya - diam / 2) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa - depth) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa) * scals, ptEnd.Y + (ya - diam / 2 - 10) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa - depth) * scals, ptEnd.Y + (ya - diam / 2 - 10) * scals);
                                graph.DrawLine(wPen, wPt1, wPt2);

                                // The figure is anchored at the inner end of the hole, xa - depth.
                                wPt2 = new PointF(ptEnd.X + (xa - depth) * scals, ptEnd.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawString(depth.ToString(), new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                blnIdentified8 = false;
                            }

                            break;

                        case 4:
                            ptEnd = new PointF();
                            if (faceside == "0")
                            {
                                ptEnd = ptSide;
                            }
                            else
                            {
                                if (sSideCode == "" && sBackCode != "")
                                {
                                    ptEnd = ptSide;
                                }
                                else
                                {
                                    ptEnd = ptCode;
                                }
                            }
                            // Face 4 holes normally run in +Y from ya. Under drawType 2 the axis
                            // was mirrored, so they run in -Y.
                            p = new PointF(ptEnd.X + (xa - diam / 2) * scals, ptEnd.Y + (ya) * scals);
                            // Example: xa = 100, ya = 0, diam = 8 and depth = 34 draw X 96 to 104
                            // and Y 0 to 34. Under drawType 2 with L = 400, the same hole was
                            // mirrored to ya = 400, so the rectangle spans 366 to 400 and stays
                            // inside the outline.
                            if (drawType == 2)
                                p = new PointF(ptEnd.X + (xa - diam / 2) * scals, ptEnd.Y + (ya - depth) * scals);
                            graph.DrawRectangle(Pens.Magenta, p.X, p.Y, diam * scals, depth * scals);//侧孔
                            
                            // Flag 9 gives the first face 4 drill its depth dimension, drawn right
                            // of the hole between extension lines at its two ends.
                            if (blnIdentified9)
                            {
                                // ptEnd is a local copy, so this shift moves only this label's
                                // depth dimension to match the flipped rectangle.
                                if (drawType == 2)
                                    ptEnd.Y -= depth * scals;
                                // The extension lines start at the hole's right side and run 20 mm
                                // right, and the double-arrow line between them sits 10 mm out.
                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2) * scals, ptEnd.Y + (ya) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 20) * scals, ptEnd.Y + (ya) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2) * scals, ptEnd.Y + (ya + depth) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 20) * scals, ptEnd.Y + (ya + depth) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya + depth) * scals);
                                graph.DrawLine(wPen, wPt1, wPt2);

                                // The figure is anchored at the upper end of the dimension line,
                                // so it reads downward beside it.
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya) * scals);
                                graph.DrawString(depth.ToString(), new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                blnIdentified9 = false;
                            }
                            break;
                        case 5:
                            ptEnd = new PointF();
                            if (faceside == "0")
                            {
                                ptEnd = ptSide;
                            }
                            else
                            {
                                if (sSideCode == "" && sBackCode != "")
                                {
                                    ptEnd = ptSide;
                                }
                                else
                                {
                                    ptEnd = ptCode;
                                }
                            }
                            // Face 5 is the reverse of face 4: it runs in -Y normally and in +Y
                            // under drawType 2.
                            p = new PointF(ptEnd.X + (xa - diam / 2) * scals, ptEnd.Y + (ya - depth) * scals);
                            // Example: ya = 400, depth = 34 draw the rectangle from 366 to 400.
                            // Under drawType 2 with L = 400, a hole at ya = 400 was mirrored to 0,
                            // so it spans 0 to 34.
                            if (drawType == 2)
                                p = new PointF(ptEnd.X + (xa - diam / 2) * scals, ptEnd.Y + (ya) * scals);
                            graph.DrawRectangle(Pens.Magenta, p.X, p.Y, diam * scals, depth * scals);//侧孔
                            
                            if (blnIdentified10)
                            {
                                // The shift moves the dimension down by depth so it covers the
                                // flipped rectangle, ya to ya + depth, instead of the normal ya -
                                // depth to ya.
                                if (drawType == 2)
                                    ptEnd.Y += depth * scals;
                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2) * scals, ptEnd.Y + (ya) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 20) * scals, ptEnd.Y + (ya) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                // The second extension line sits at the hole's inner end, ya -
                                // depth, and the arrowed line runs up to it from ya.
                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2) * scals, ptEnd.Y + (ya - depth) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 20) * scals, ptEnd.Y + (ya - depth) * scals);
                                graph.DrawLine(Pens.Cyan, wPt1, wPt2);

                                wPt1 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya) * scals);
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya - depth) * scals);
                                graph.DrawLine(wPen, wPt1, wPt2);

                                // The figure is anchored at the upper end, ya - depth.
                                wPt2 = new PointF(ptEnd.X + (xa + diam / 2 + 10) * scals, ptEnd.Y + (ya - depth) * scals);
                                graph.DrawString(depth.ToString(), new Font("宋体", 8 * scals), Brushes.Green, wPt2);
                                blnIdentified10 = false;
                            }

                            break;
                    }
                }

                // The drills are grouped by face for the chained dimensions. Faces outside 0 to 5
                // are drawn above but never dimensioned.
                List<CDrill> lstDrillF = new List<CDrill>();
                List<CDrill> lstDrillB = new List<CDrill>();
                List<CDrill> lstDrillL = new List<CDrill>();
                List<CDrill> lstDrillR = new List<CDrill>();
                List<CDrill> lstDrillT = new List<CDrill>();
                List<CDrill> lstDrillM = new List<CDrill>();
                // A drill's Face can equal at most one of the six values, so no drill lands in two
                // lists. Each list keeps document order until it is sorted.
                for (int i = 0; i < lstDrill.Count; i++)
                {
                    if (lstDrill[i].Face == 0)
                        lstDrillF.Add(lstDrill[i]);
                    if (lstDrill[i].Face == 1)
                        lstDrillB.Add(lstDrill[i]);
                    if (lstDrill[i].Face == 2)
                        lstDrillL.Add(lstDrill[i]);
                    if (lstDrill[i].Face == 3)
                        lstDrillR.Add(lstDrill[i]);
                    if (lstDrill[i].Face == 4)
                        lstDrillT.Add(lstDrill[i]);
                    if (lstDrill[i].Face == 5)
                        lstDrillM.Add(lstDrill[i]);
                }

                // Edges 2 and 3 are chained along Y and edges 4 and 5 along X, so their lists are
                // ordered by that coordinate. The chains take each consecutive difference, so an
                // unsorted list would produce negative segments.
                sortDrills(lstDrillL, 2);
                sortDrills(lstDrillR, 2);
                // Edge faces 4 and 5 are ordered with mode 1, the same mode used for the
                // horizontal face 0 and face 1 chains further down.
                sortDrills(lstDrillT, 1);
                sortDrills(lstDrillM, 1);

                // markOffset (15) is the distance of a chain from the panel edge. markOffset2 (35)
                // pushes the face 0 and face 1 chains further out so they do not overlap the
                // edge-face chains. markOffset1 (20) places the text left of a vertical chain.
                PointF ptMarkStart = new PointF();
                float markOffset = 15;
                float markOffset1 = 20;
                // ptSide1X holds the X of a vertical chain, and ptSide2X the Y of a horizontal
                // one. offSet carries the sign that turns extension lines toward the panel.
                float ptSide1X = 0;
                float ptSide2X = 0;
                float offSet = 0;
                // Each chain starts at the panel edge, adds one segment per hole, and closes with
                // a segment to the far edge. Example: holes at y = 32 and 96 on w = 600 give 32,
                // 64 and 504. An empty list draws nothing, not even the overall segment.
                for (int i = 0; i < lstDrillL.Count; i++)
                {
                    // This chain stands markOffset left of the chosen view and measures down the Y
                    // axis from the top edge.
                    ptMarkStart = ptSide;
                    // The origin is chosen again for each drill. If drills in one list belong to
                    // different views, their segments join points from both views.
                    if (lstDrillL[i].FaceSide != 0 && !(sSideCode == "" && sBackCode != ""))
                        ptMarkStart = ptCode;

                    // The first segment starts on the view's top edge. Each later one starts where
                    // the previous hole's point left wPt2.
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X - markOffset * scals, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X - markOffset * scals, ptMarkStart.Y + lstDrillL[i].YA * scals);
                    // Only the first iteration draws the extension line at the top edge. Each hole
                    // then gets its own extension line reaching from the chain back to the panel
                    // edge.
                    if (i == 0)
                        graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X + markOffset * scals, wPt1.Y));

                    graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset * scals, wPt2.Y));


                    // Example at scals 0.5 with holes at YA 32 and 96: the first segment runs from
                    // 0 to 16 units and the second from 16 to 48. Divided by scals, they give the
                    // figures 32 and 64 before RoundBit.
                    graph.DrawLine(wPen, wPt1, wPt2);
                    // The segment length is recovered by dividing the drawn difference by scals,
                    // then rounded to one decimal with RoundBit.
                    graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));

                    // After the last hole, one more segment runs to the far edge, so the figures
                    // along one chain add up to the full width.
                    if (i == lstDrillL.Count - 1)
                    {
                        wPt1 = wPt2;
                        // The closing point uses w, the XML width, whatever the grain direction.
                        // Example: w = 600.5 and a last hole at 96 give a closing segment of
                        // 504.5.
                        wPt2 = new PointF(ptMarkStart.X - markOffset * scals, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    }
                }


                // The right-edge chain mirrors the left one, standing markOffset beyond l * scals
                // on the right of the chosen view.
                for (int i = 0; i < lstDrillR.Count; i++)
                {
                    ptMarkStart = ptSide;
                    if (lstDrillR[i].FaceSide != 0 && !(sSideCode == "" && sBackCode != ""))
                        ptMarkStart = ptCode;
                    // The chain's X uses the fractional l, not the rounded L of the outline, so it
                    // sits a fraction of a unit off when l has decimals.
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X + l * scals + markOffset * scals, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + l * scals + markOffset * scals, ptMarkStart.Y + lstDrillR[i].YA * scals);
                    if (i == 0)
                        graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X - markOffset * scals, wPt1.Y));

                    graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset * scals, wPt2.Y));
                    graph.DrawLine(wPen, wPt1, wPt2);
                    // The figure starts on the chain line and extends right, away from the panel,
                    // 4 units above the segment's middle.
                    graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));

                    if (i == lstDrillR.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals + markOffset * scals, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    }
                }

                // The face 4 chain runs along X above the chosen view and takes each drill's XA in
                // turn.
                for (int i = 0; i < lstDrillT.Count; i++)
                {
                    ptMarkStart = ptSide;
                    if (lstDrillT[i].FaceSide != 0 && !(sSideCode == "" && sBackCode != ""))
                        ptMarkStart = ptCode;
                    // Despite its name, ptSide2X holds a Y coordinate: the chain runs above the
                    // view, or below it under drawType 2. offSet flips the extension lines to
                    // match.
                    ptSide2X = ptMarkStart.Y - markOffset * scals;
                    // Under drawType 2 this chain moves below the view by w, the XML width.
                    if (drawType == 2)
                        ptSide2X = ptMarkStart.Y + w * scals + markOffset * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillT[i].XA * scals, ptSide2X);
                    // With offSet positive the extension lines drop from the chain to the top
                    // edge. The negative value under drawType 2 makes them rise to the bottom edge
                    // instead.
                    offSet = markOffset;
                    if (drawType == 2)
                        offSet = -markOffset;
                    if (i == 0)
                        graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y + offSet * scals));

                    graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                    graph.DrawLine(wPen, wPt1, wPt2);
                    // The figure sits about 8 units left of the segment's middle, with its top on
                    // the chain line.
                    graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));

                    if (i == lstDrillT.Count - 1)
                    {
                        wPt1 = wPt2;
                        // The closing segment runs to l, so the figures along the chain add up to
                        // the panel's full length.
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                }


                // The face 5 chain runs along X below the chosen view, or above it under drawType
                // 2.
                for (int i = 0; i < lstDrillM.Count; i++)
                {
                    ptMarkStart = ptSide;
                    if (lstDrillM[i].FaceSide != 0 && !(sSideCode == "" && sBackCode != ""))
                        ptMarkStart = ptCode;
                    ptSide2X = ptMarkStart.Y + w * scals + markOffset * scals;
                    if (drawType == 2)
                        ptSide2X = ptMarkStart.Y - markOffset * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillM[i].XA * scals, ptSide2X);
                    offSet = markOffset;
                    if (drawType == 2)
                        offSet = -markOffset;
                    if (i == 0)
                        graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y - offSet * scals));

                    // Subtracting offSet turns these extension lines upward toward the panel's
                    // bottom edge, or downward under drawType 2.
                    graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                    graph.DrawLine(wPen, wPt1, wPt2);
                    // These labels use a fixed 8-point font instead of 8 * scals, so they do not
                    // scale with the drawing.
                    graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));

                    if (i == lstDrillM.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                }

                // Face 0 drills are dimensioned in four chains according to which half of the
                // panel they fall in: the upper half above the view, the lower half below, the
                // left half on the left, and the right half on the right. A drill can therefore
                // appear in one horizontal and one vertical chain.
                float markOffset2 = 35;
                // w / 2 is float division here, unlike the integer L / 2 and W / 2 used to place
                // the hole labels. w = 601 makes the split at 300.5, and a hole at exactly that YA
                // joins the upper chain.
                List<CDrill> lstDrillFT = new List<CDrill>();
                for (int i = 0; i < lstDrillF.Count; i++)
                    if (lstDrillF[i].YA <= w / 2)
                        lstDrillFT.Add(lstDrillF[i]);

                sortDrills(lstDrillFT, 1);

                for (int i = 0; i < lstDrillFT.Count; i++)
                {

                    // Face 0 chains always hang off the upper view, matching where face 0 features
                    // are drawn.
                    ptMarkStart = ptSide;
                    ptSide2X = ptMarkStart.Y - markOffset2 * scals;
                    // Under drawType 2 this chain moves below the view by l rather than w, since
                    // the outline there is drawn with its sides swapped.
                    if (drawType == 2)
                        ptSide2X = ptMarkStart.Y + l * scals + markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillFT[i].XA * scals, ptSide2X);
                    offSet = markOffset2;
                    if (drawType == 2)
                        offSet = -markOffset2;
                    // A segment shorter than 2 drawing units is skipped so that holes in line do
                    // not produce a zero-length dimension. wPt2 still advances, so the next
                    // segment is measured from the skipped hole.
                    if (Math.Abs(wPt2.X - wPt1.X) > 2)
                    {
                        // The first extension line is drawn only inside the check. A first hole at
                        // XA 0 therefore gets neither the start extension nor a segment, and the
                        // chain begins at that hole.
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y + offSet * scals));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        // The figure's top sits 10 units above the chain line, which places it
                        // clear of the line on the side away from the panel.
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y - 10 * scals));

                    }
                    // The closing segment is drawn even when the last hole's own segment was
                    // skipped, so it always ends at l.
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y - 10 * scals));
                    }
                }


                // The lower half takes every face 0 drill with YA above w / 2, so each face 0
                // drill is in exactly one of the two horizontal chains.
                List<CDrill> lstDrillFB = new List<CDrill>();
                for (int i = 0; i < lstDrillF.Count; i++)
                    if (lstDrillF[i].YA > w / 2)
                        lstDrillFB.Add(lstDrillF[i]);

                sortDrills(lstDrillFB, 1);

                for (int i = 0; i < lstDrillFB.Count; i++)
                {

                    ptMarkStart = ptSide;
                    // This chain hangs 35 mm below the view, measured with w, or 35 mm above it
                    // under drawType 2.
                    ptSide2X =
                        ptMarkStart.Y + w * scals + markOffset2 * scals;
                    if (drawType == 2)
                        ptSide2X = ptMarkStart.Y - markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillFB[i].XA * scals, ptSide2X);
                    offSet = markOffset2;
                    if (drawType == 2)
                        offSet = -markOffset2;

                    if (Math.Abs(wPt2.X - wPt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y - offSet * scals));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        // The figure's top is on the chain line, so it hangs below the line, away
                        // from the panel.
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                    if (i == lstDrillFB.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                }


                // The list is reused for the vertical chains. Clearing it drops the horizontal
                // selection before the left-half drills are chosen.
                lstDrillFT.Clear();
                for (int i = 0; i < lstDrillF.Count; i++)
                    if (lstDrillF[i].XA <= l / 2)
                        lstDrillFT.Add(lstDrillF[i]);

                // Mode 2 orders these drills for a chain that runs along Y, the same mode the edge
                // faces 2 and 3 use.
                sortDrills(lstDrillFT, 2);
                for (int i = 0; i < lstDrillFT.Count; i++)
                {

                    ptMarkStart = ptSide;
                    // The vertical face 0 chains ignore drawType and always stand 35 mm left or
                    // right of the upper view.
                    ptSide1X = ptMarkStart.X - markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptSide1X, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptSide1X, ptMarkStart.Y + lstDrillFT[i].YA * scals);

                    // Holes in one row less than 2 units apart in Y share one dimension point, as
                    // in the horizontal chains.
                    if (Math.Abs(wPt2.Y - wPt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X + markOffset2 * scals, wPt1.Y));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);

                    

                        // The figure starts 20 mm left of the chain line, 4 units above the
                        // segment's middle.
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    
                    }
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        // The closing segment runs to w, so the left chain's figures add up to the
                        // full width.
                        wPt2 = new PointF(ptSide1X, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);

                     

                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
          
                    }
                }

                // Right-half drills, those with XA above l / 2, get the matching chain on the
                // right side.
                lstDrillFT.Clear();
                for (int i = 0; i < lstDrillF.Count; i++)
                    if (lstDrillF[i].XA > l / 2)
                        lstDrillFT.Add(lstDrillF[i]);

                sortDrills(lstDrillFT, 2);
                for (int i = 0; i < lstDrillFT.Count; i++)
                {

                    ptMarkStart = ptSide;
                    // The chain's X uses the fractional l plus 35 mm.
                    ptSide1X = ptMarkStart.X + l * scals + markOffset2 * scals;

                    if (i == 0)
                        wPt1 = new PointF(ptSide1X, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptSide1X, ptMarkStart.Y + lstDrillFT[i].YA * scals);

                    if (Math.Abs(wPt2.Y - wPt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X - markOffset2 * scals, wPt1.Y));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        // The figure starts on the chain line and extends right, away from the
                        // panel.
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(ptSide1X, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    
                    }
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptSide1X, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);

                     

                        // The closing figure here is raised 8 units above the segment's middle,
                        // where the other vertical figures use 4.
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(ptSide1X, (wPt1.Y + wPt2.Y) / 2 - 8 * scals));
          
                    }
                }





                // Face 1 drills get the same four chains as face 0, split and ordered the same
                // way.
                lstDrillFT.Clear();
                for (int i = 0; i < lstDrillB.Count; i++)
                    if (lstDrillB[i].YA <= w / 2)
                        lstDrillFT.Add(lstDrillB[i]);

                sortDrills(lstDrillFT, 1);

                for (int i = 0; i < lstDrillFT.Count; i++)
                {
                    // Face 1 chains go on the lower view when Code1 and Code2 are both present and
                    // on the upper view otherwise, the same rule that placed the holes.
                    ptMarkStart = ptCode;
                    if (sSideCode == "" || sBackCode == "")
                        ptMarkStart = ptSide;
                    // Face 1 chains ignore drawType: the top chain always sits 35 mm above the
                    // chosen view and the bottom one 35 mm below it.
                    ptSide2X = ptMarkStart.Y - markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillFT[i].XA * scals, ptSide2X);
                    // offSet is always positive here, so these extension lines always drop toward
                    // the view's top edge.
                    offSet = markOffset2;

                    if (Math.Abs(wPt2.X - wPt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y + offSet * scals));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y - 10 * scals));

                    }
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y + offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y - 10 * scals));
                    }
                }

                // lstDrillFB is cleared first because it still holds the face 0 lower-half drills.
                lstDrillFB.Clear();
                for (int i = 0; i < lstDrillB.Count; i++)
                    if (lstDrillB[i].YA > w / 2)
                        lstDrillFB.Add(lstDrillB[i]);

                sortDrills(lstDrillFB, 1);

                for (int i = 0; i < lstDrillFB.Count; i++)
                {
                    ptMarkStart = ptCode;
                    if (sSideCode == "" || sBackCode == "")
                        ptMarkStart = ptSide;
                    // The bottom face 1 chain is placed with w below the chosen view.
                    ptSide2X = ptMarkStart.Y + w * scals + markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptMarkStart.X, ptSide2X);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptMarkStart.X + lstDrillFB[i].XA * scals, ptSide2X);
                    offSet = markOffset2;

                    if (Math.Abs(wPt2.X - wPt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X, wPt1.Y - offSet * scals));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                    if (i == lstDrillFB.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptMarkStart.X + l * scals, ptSide2X);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X, wPt2.Y - offSet * scals));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.X - wPt1.X) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF((wPt1.X + wPt2.X) / 2 - 8 * scals, wPt1.Y));
                    }
                }

                // Left-half face 1 drills, those with XA up to l / 2, form the left chain of the
                // chosen view.
                lstDrillFT.Clear();
                for (int i = 0; i < lstDrillB.Count; i++)
                    if (lstDrillB[i].XA <= l / 2)
                        lstDrillFT.Add(lstDrillB[i]);
                sortDrills(lstDrillFT, 2);

                for (int i = 0; i < lstDrillFT.Count; i++)
                {
                    ptMarkStart = ptCode;
                    if (sSideCode == "" || sBackCode == "")
                        ptMarkStart = ptSide;
                    // The chain stands 35 mm left of whichever view the face 1 codes selected.
                    ptSide1X = ptMarkStart.X - markOffset2 * scals;
                    if (i == 0)
                        wPt1 = new PointF(ptSide1X, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptSide1X, ptMarkStart.Y + lstDrillFT[i].YA * scals);
                    if (Math.Abs(wPt2.Y - wPt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X + markOffset2 * scals, wPt1.Y));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);

                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                        
                    }
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        wPt2 = new PointF(ptSide1X, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X + markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);

                     

                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(wPt1.X - markOffset1 * scals, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
        
                    }
                }


                lstDrillFT.Clear();
                // Only this chain filters by name. A face 1 drill on the right half whose Name
                // contains 大柄 gets no vertical dimension on the right, while the other three face
                // 1 chains still include it.
                for (int i = 0; i < lstDrillB.Count; i++)
                    if (lstDrillB[i].XA > l / 2 && !lstDrillB[i].Name.Contains("大柄"))
                        lstDrillFT.Add(lstDrillB[i]);
                sortDrills(lstDrillFT, 2);

                for (int i = 0; i < lstDrillFT.Count; i++)
                {
                    ptMarkStart = ptCode;
                    if (sSideCode == "" || sBackCode == "")
                        ptMarkStart = ptSide;
                    // The chain's X sits 35 mm past l * scals on the right of the chosen view.
                    ptSide1X = ptMarkStart.X + l * scals + markOffset2 * scals;

                    if (i == 0)
                        wPt1 = new PointF(ptSide1X, ptMarkStart.Y);
                    else
                        wPt1 = wPt2;
                    wPt2 = new PointF(ptSide1X, ptMarkStart.Y + lstDrillFT[i].YA * scals);

                    if (Math.Abs(wPt2.Y - wPt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(Pens.Silver, wPt1, new PointF(wPt1.X - markOffset2 * scals, wPt1.Y));

                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(ptSide1X, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    }
                    if (i == lstDrillFT.Count - 1)
                    {
                        wPt1 = wPt2;
                        // The closing segment runs to w, so the right chain's figures add up to
                        // the full width less any skipped segments.
                        wPt2 = new PointF(ptSide1X, ptMarkStart.Y + w * scals);
                        graph.DrawLine(Pens.Silver, wPt2, new PointF(wPt2.X - markOffset2 * scals, wPt2.Y));
                        graph.DrawLine(wPen, wPt1, wPt2);
                        graph.DrawString(RoundBit((wPt2.Y - wPt1.Y) / scals, 1).ToString(), new Font("宋体", 8 * scals), Brushes.Black, new PointF(ptSide1X, (wPt1.Y + wPt2.Y) / 2 - 4 * scals));
                    }
                }
            }
            catch (Exception ex)
            {

                // throw ex resets the stack trace to this line, so the original throw site is
                // lost.
                throw ex;
            }
        }
    }
}
