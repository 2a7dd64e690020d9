/*
 * Renders a two-view machining drawing of one panel from its XML tool node onto a caller's
 * Graphics. Size, class, grain and CNC paths are read first; a top view at ptt and a bottom view
 * at ptb are then laid out, outlined and given overall dimensions. Next, every DrillData/Drill is
 * drawn on the view that its Face and the paths select, and a CDrill record of it is collected.
 * Those records are split by face, ordered with sortDrills and turned into dimension chains. ptt
 * and ptb must be final before any drill is drawn, pt1 and pt2 are scratch points shared by every
 * branch, and each rotated label ends with a transform reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CNCFileTranslate.DataModel;
using BomExcelDLL.DataModel;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {

        //画图方式一

        public static void DrawingPanel_Old(System.Drawing.Graphics graph, XmlNode toolNode, System.Drawing.PointF pt, System.Drawing.Rectangle rect, float scals)
        {
            // Any failure in the drawing, such as a missing XML node or attribute or a number that
            // does not parse, is caught here and thrown again to the caller. Nothing already drawn
            // on the graphics is undone.
            try
            {
                // A null node draws nothing. Every later lookup dereferences this node, so the
                // guard must stay first.
                if (toolNode == null)
                {
                    // Returning here happens before any pen, font or string is created, so a null
                    // node leaves the graphics untouched and raises nothing for the caller to
                    // handle.
                    return;
                }
                //尺寸样式
                System.Drawing.Pen color1 = new System.Drawing.Pen(System.Drawing.Color.Cyan, 1);
                // Setting both caps to ArrowAnchor gives color1 an arrowhead at each end. It draws
                // every two-sided span below: the groove length and width dimensions, the
                // side-bore depth dimensions and every chain segment. The heads land on the two
                // points passed to DrawLine, which are always the two measured positions.
                color1.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                color1.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                // Solid is already the Pen default; stating it keeps color1 and color2 alike. Any
                // change to these few lines restyles every dimension on the drawing, because no
                // other dimension pens are created.
                color1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                // Pen with an arrow only at the end point. It is used for leader lines and for
                // one-sided arrows pointing at an edge. Its direction depends on argument order,
                // which is why some calls pass pt2 before pt1.
                System.Drawing.Pen color2 = new System.Drawing.Pen(System.Drawing.Color.Cyan, 1);
                color2.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                color2.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                color2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                // The Length, Width and Thickness Var children must all exist, each with a Value
                // attribute. If one is missing, the next lines throw a NullReferenceException,
                // which escapes through the catch below.
                XmlNode node_len = toolNode.SelectSingleNode("Var[@NickName='Length']");
                // SelectSingleNode returns the first Var child whose NickName matches, so a
                // duplicated Length, Width or Thickness entry is read from the earliest one in
                // document order. The match on the NickName text is exact and case-sensitive, as
                // XPath string comparison is.
                XmlNode node_wid = toolNode.SelectSingleNode("Var[@NickName='Width']");
                XmlNode node_thick = toolNode.SelectSingleNode("Var[@NickName='Thickness']");
                // The three sizes stay strings until after the part name is drawn. A size that
                // does not parse therefore still leaves the title on the graphics when the
                // conversion further down throws.
                string len = node_len.Attributes.GetNamedItem("Value").Value;
                string wid = node_wid.Attributes.GetNamedItem("Value").Value;
                string thick = node_thick.Attributes.GetNamedItem("Value").Value;
                /// 加载部件名称
                XmlNode nodePart1 = toolNode.Attributes.GetNamedItem("Name");
                // A missing Name attribute becomes an empty string and the title is skipped. A
                // Name attribute that is present but empty is skipped the same way, so both cases
                // draw no text and raise nothing.
                String partName1 = nodePart1 != null ? nodePart1.Value : "";
                // The title uses a fixed 30-point font and is not multiplied by scals, unlike
                // every other label in the method, so its size does not follow the drawing scale.
                // Its X comes from the rect argument rather than from pt, which is the only use of
                // rect here.
                if (partName1 != "")
                {
                    // rect.Width / 2 is integer division. The name starts at the horizontal centre
                    // of the target rectangle; it is not centred on it.
                    graph.DrawString(partName1, new System.Drawing.Font("宋体", 30), System.Drawing.Brushes.Black, new System.Drawing.PointF(rect.Width / 2, 10));
                }

                // Convert.ToSingle parses with the current culture. A value written as "600.5"
                // only parses where '.' is the decimal separator.
                float vlen = Convert.ToSingle(len);
                // vlen and vwid are kept unrounded next to the int copies made below. The floats
                // feed the overall dimensions and the printed gap of a groove chained from the
                // bottom edge. Every drawn edge, half-panel test and chain end uses the rounded
                // ints instead.
                float vwid = Convert.ToSingle(wid);
                float vthick = Convert.ToSingle(thick);
                #region 方料砂料板件画图
                // A missing "class" attribute leaves the classifier empty instead of throwing, so
                // such parts are drawn as plain rectangles.
                string classifier = "";
                try
                {
                    // GetNamedItem yields null for an absent attribute, and reading Value from
                    // null throws. That exception is swallowed here, which is how classifier ends
                    // up empty rather than ending the drawing. No other lookup in the method is
                    // guarded this way.
                    classifier = toolNode.Attributes.GetNamedItem("class").Value;
                }
                catch { }
                // Convert.ToInt32 on a float rounds half to even: 600.5 becomes 600 and 601.5
                // becomes 602. Every drawn edge and every half-panel test below uses these rounded
                // values, not vlen and vwid.
                int intlen = Convert.ToInt32(vlen);
                // intlen and intwid are the extents actually drawn. They size both outlines, place
                // ptb, pick the half-panel side of every label, decide which chain a hole joins
                // and close every chain at the far edge.
                int intwid = Convert.ToInt32(vwid);
                // grain stays empty for every non-bar part and for a bar with no Material node. An
                // empty grain equals neither "竖纹" nor "横纹", so such parts are never mirrored, and
                // the bottom-gap label of a groove prints from vwid.
                string grain = "";
                // Only bar classes look at the grain direction. All other parts keep length along
                // X and width along Y.
                if (classifier == "dbar" || classifier == "hbar" || classifier == "vbar")
                {
                    // The Material node is looked up only for the three bar classes, so a MapDir
                    // value on any other part has no effect on the drawing.
                    XmlNode nodeMaterial = toolNode.SelectSingleNode("Material");
                    if (nodeMaterial != null)
                    {
                        // When a Material node is present, it must carry a MapDir attribute, or
                        // this line throws.
                        grain = nodeMaterial.Attributes.GetNamedItem("MapDir").Value;
                        // The comparison is exact. Any MapDir value other than "竖纹", including
                        // "横纹" and an empty string, keeps length along X and width along Y for
                        // drawing.
                        if (grain == "竖纹")
                        {
                            // For grain "竖纹" the drawn X extent becomes the width and the Y extent
                            // the length. vlen and vwid are not swapped, so the overall dimension
                            // calls below still receive the unswapped values.
                            intlen = Convert.ToInt32(vwid);
                            intwid = Convert.ToInt32(vlen);
                        }
                        else
                        {
                            // This branch and the two else branches below assign the same values
                            // that were computed before the class test, so only the "竖纹" branch
                            // changes the drawn extents.
                            intlen = Convert.ToInt32(vlen);
                            intwid = Convert.ToInt32(vwid);
                        }
                    }
                    else
                    {
                        intlen = Convert.ToInt32(vlen);
                        intwid = Convert.ToInt32(vwid);
                    }
                }
                else
                {
                    intlen = Convert.ToInt32(vlen);
                    intwid = Convert.ToInt32(vwid);
                }
                #endregion
                #region 文件路径
                // path1 and path2 stay empty when CncCode or its attributes are absent. Empty
                // against non-empty is what later picks the top view (ptt) or the bottom view
                // (ptb) for back-face and side work.
                string path1 = "";
                string path2 = "";
                XmlNode nodeCncCode = toolNode.SelectSingleNode("CncCode");
                if (nodeCncCode != null)
                {
                    // Code1 and Code2 are read independently, so one may be present without the
                    // other. That uneven case matters for side faces: only Code1 empty together
                    // with Code2 set keeps non-"0" side bores on the top view.
                    XmlNode node1 = nodeCncCode.Attributes.GetNamedItem("Code1");
                    XmlNode node2 = nodeCncCode.Attributes.GetNamedItem("Code2");
                    if (node1 != null)
                    {
                        path1 = node1.Value;
                    }
                    if (node2 != null)
                    {
                        path2 = node2.Value;
                    }
                }
                #endregion
                // ptt and ptb start at (0,0) and are set properly on the next lines. pt1 and pt2
                // are scratch points that every branch overwrites. No drill relies on points left
                // over by an earlier drill, because each branch sets the points it draws with
                // before using them.
                System.Drawing.PointF ptt = new System.Drawing.PointF();
                System.Drawing.PointF ptb = new System.Drawing.PointF();
                System.Drawing.PointF pt1 = new System.Drawing.PointF();
                System.Drawing.PointF pt2 = new System.Drawing.PointF();
                // Top view origin, 100 drawing units in from pt on both axes, scaled. Example: pt
                // = (0,0) and scals = 0.5 give ptt = (50,50).
                ptt = new System.Drawing.PointF(pt.X + 100 * scals, pt.Y + 100 * scals);
                // DrawingCoordinateSystem receives only the graphics and a view origin, once for
                // each view. It runs before the outline is drawn, so the outline is painted over
                // whatever it puts there.
                DrawingCoordinateSystem(graph, ptt);
                // The bottom view sits below the top view by the drawn height intwid plus a
                // 200-unit gap. Example: ptt.Y = 50, intwid = 600, scals = 0.5 gives ptb.Y = 50 +
                // 800 * 0.5 = 450.
                ptb = new System.Drawing.PointF(pt.X + 100 * scals, ptt.Y + (intwid + 200) * scals);
                // ptb.Y is derived from ptt.Y, which already includes the 100-unit margin. The
                // vertical distance between the two origins is therefore exactly (intwid + 200) *
                // scals, and both views share the same X.
                DrawingCoordinateSystem(graph, ptb);
                // Non-bar parts are plain rectangles with the rounded length along X and the
                // rounded width along Y.
                if (classifier != "dbar" && classifier != "hbar" && classifier != "vbar")
                {
                    // Both outlines start at their view origins and have identical size. A
                    // coordinate measured from the panel corner therefore maps to the same
                    // relative spot in either view, which is what lets face 0 and face 1 share all
                    // the drawing code below.
                    graph.DrawRectangle(System.Drawing.Pens.Black, ptt.X, ptt.Y, intlen * scals, intwid * scals);
                    graph.DrawRectangle(System.Drawing.Pens.Black, ptb.X, ptb.Y, intlen * scals, intwid * scals);
                }
                else //方砂料板件图绘制
                {
                    // Bar parts must have a Transform child, or the next line throws. Only its
                    // Shape attribute is optional.
                    XmlNode nodeTransform = toolNode.SelectSingleNode("Transform");
                    // Shape is passed to SpecialPanel as it stands. An absent Shape attribute
                    // gives an empty string rather than an exception, unlike a missing Transform
                    // node.
                    string shape = nodeTransform.Attributes.GetNamedItem("Shape") == null ? "" : nodeTransform.Attributes.GetNamedItem("Shape").Value;
                    // SpecialPanel returns the origin that all later drawing on that view is
                    // offset from. ptt and ptb are replaced here, and every hole, groove and
                    // dimension chain below is placed relative to the returned point.
                    ptt = SpecialPanel(intlen * scals, intwid * scals, shape, graph, ptt, grain, classifier, scals);
                    // ptb was placed from ptt before SpecialPanel replaced ptt. The gap between
                    // the two views therefore rests on the first top-view origin, not on the value
                    // returned for the top view.
                    ptb = SpecialPanel(intlen * scals, intwid * scals, shape, graph, ptb, grain, classifier, scals);
                }
                #region 绘制标注尺寸长宽厚
                // Overall dimensions are drawn on both views with the unrounded vlen and vwid.
                DrawingGlobalDimension(graph, ptt, vlen, vwid, scals, "", "");
                // These calls come after the possible SpecialPanel replacement, so the overall
                // dimensions hang off the returned origins. The two empty strings are the same for
                // both views.
                DrawingGlobalDimension(graph, ptb, vlen, vwid, scals, "", "");
                #endregion
                // One flag per hole kind and face. Each flag lets only the first matching drill
                // met in the XML order draw the count-diameter-depth label, so a type is labelled
                // once per face.
                bool flag1 = true;
                // flag4, flag5 and flag6 are shared by both face-1 branches. A face-1 label is
                // drawn at most once, whether it lands on the top view or the bottom view.
                bool flag2 = true;
                // flag2 limits the count label of "木榫垂直孔" on face 0, and flag3 that of the
                // fallback star-marked kind on face 0, each to its first drill in document order.
                bool flag3 = true;
                bool flag4 = true;
                bool flag5 = true;
                bool flag6 = true;
                // flag7 to flag10 belong to faces 2 to 5 in that order. Each lets only the first
                // bore on its face carry the depth dimension, whichever view that bore lands on.
                bool flag7 = true;
                bool flag8 = true;
                bool flag9 = true;
                bool flag10 = true;
                // 0 leaves coordinates as given. 1 mirrors YA and YE about intwid for
                // "dbar"/"hbar" with grain "横纹". 2 mirrors them about intlen for "vbar" with grain
                // "竖纹", and also flips the side-face drawings and edge chains below.
                int isYangwen = 0; //竖纹排孔判断值
                // Only these two pairings of class and grain mirror coordinates. A "vbar" with
                // "横纹", or a "dbar"/"hbar" with "竖纹", keeps the XML values unchanged, although the
                // latter still has its drawn extents swapped above.
                if ((classifier == "dbar" || classifier == "hbar") && grain == "横纹")
                {
                    isYangwen = 1;
                }
                else if (classifier == "vbar" && grain == "竖纹")
                {
                    isYangwen = 2;
                }
                // Drills are read in document order. That order decides which drill of each kind
                // carries the label, and the order of gridList before sorting.
                XmlNodeList drillList = toolNode.SelectNodes("DrillData/Drill");
                // gridList receives one record per Drill on every face, in document order, after
                // mirroring. The chain section splits it by Face, so it must be complete before
                // that section runs, which the single loop guarantees.
                List<CDrill> gridList = new List<CDrill>();
                foreach (XmlNode item in drillList)
                {
                    /// 加载排钻列表
                    string name = item.Attributes.GetNamedItem("Name").Value;
                    float diam = Convert.ToSingle(item.Attributes.GetNamedItem("Diam").Value);
                    float depth = Convert.ToSingle(item.Attributes.GetNamedItem("Depth").Value);
                    // Face goes through Convert.ToInt32 on a string, which accepts only integer
                    // text; a value such as "1.0" throws. Values outside 0 to 5 parse fine, match
                    // no case of the switch and are drawn nowhere.
                    int face = Convert.ToInt32(item.Attributes.GetNamedItem("Face").Value);
                    XmlNode nodeTmp = item.Attributes.GetNamedItem("FaceSide");
                    // faceSide is kept as the raw string. The side-face cases compare it to "0" as
                    // text, while the record stores the parsed number, so " 0" with a space counts
                    // as non-zero for the view but may parse to 0 for the chain.
                    String faceSide = nodeTmp != null ? nodeTmp.Value : "";
                    float x = 0;
                    float y = 0;
                    float xa = 0;
                    float ya = 0;
                    float za = 0;
                    float xe = 0;
                    float ye = 0;
                    // grooveLen stays 0 for holes. xe and ye stay 0 only until mirroring, which
                    // rewrites ye for every drill when isYangwen is not 0.
                    float grooveLen = 0;
                    // Grooves ("开槽") additionally need Length, XE and YE. Holes need ZA instead,
                    // and keep xe, ye and grooveLen at 0.
                    if (name == "开槽")
                    {
                        // Length sets the drawn groove extent and its length label, while XE and
                        // YE set where the length dimension ends. The dimension arrow and the
                        // rectangle coincide only when the end point lies Length away from XA/YA.
                        grooveLen = Convert.ToSingle(item.Attributes.GetNamedItem("Length").Value);
                        // X and Y must exist and parse, or the drill ends the drawing. All
                        // positions below are taken from XA, YA, XE and YE.
                        x = Convert.ToSingle(item.Attributes.GetNamedItem("X").Value);
                        y = Convert.ToSingle(item.Attributes.GetNamedItem("Y").Value);
                        xa = Convert.ToSingle(item.Attributes.GetNamedItem("XA").Value);
                        ya = Convert.ToSingle(item.Attributes.GetNamedItem("YA").Value);
                        xe = Convert.ToSingle(item.Attributes.GetNamedItem("XE").Value);
                        ye = Convert.ToSingle(item.Attributes.GetNamedItem("YE").Value);
                    }
                    else
                    {
                        x = Convert.ToSingle(item.Attributes.GetNamedItem("X").Value);
                        y = Convert.ToSingle(item.Attributes.GetNamedItem("Y").Value);
                        xa = Convert.ToSingle(item.Attributes.GetNamedItem("XA").Value);
                        ya = Convert.ToSingle(item.Attributes.GetNamedItem("YA").Value);
                        // ZA is read and parsed for holes, so a hole without it throws here even
                        // though the position drawn comes only from XA and YA.
                        za = Convert.ToSingle(item.Attributes.GetNamedItem("ZA").Value);
                    }
                    //加载砂料板件排钻数据
                    if (isYangwen == 1)
                    {
                        // Mirroring applies to every drill, holes included. For a hole, ye is 0
                        // before this step, so it becomes intwid (or intlen). Example: intwid =
                        // 400, ya = 50 gives ya = 350.
                        ya = (float)(intwid - ya);
                        // Example for a vertical groove with isYangwen 1: intwid = 400, ya = 50
                        // and ye = 350 become 350 and 50, so the ends trade places. The swap below
                        // puts the smaller value back in ya.
                        ye = (float)(intwid - ye);
                    }
                    else if (isYangwen == 2)
                    {
                        // With isYangwen 2 the Y coordinate is mirrored about the rounded length,
                        // because for these bars the drawn Y extent is the length. Example: intlen
                        // = 900, ya = 100 gives 800.
                        ya = (float)(intlen - ya);
                        ye = (float)(intlen - ye);
                    }
                    // A mirrored vertical groove has its ends swapped, so that ya stays its upper
                    // end, from which it is drawn.
                    if (isYangwen != 0 && name == "开槽" && xa == xe)
                    {
                        // Only vertical grooves are swapped. A horizontal groove keeps its ends in
                        // order, because mirroring changes only Y and its ends differ in X.
                        float yTemp = ya;
                        ya = ye;
                        ye = yTemp;
                    }
                    // The record keeps the mirrored YA/YE, so the edge dimension chains further
                    // down measure the drawn positions, not the raw XML values.
                    CDrill drillTmp = new CDrill();
                    drillTmp.Name = name;
                    drillTmp.XA = xa;
                    drillTmp.YA = ya;
                    drillTmp.XE = xe;
                    drillTmp.YE = ye;
                    drillTmp.Depth = depth;
                    drillTmp.Diam = diam;
                    // Face is stored exactly as parsed, so the split into chain lists below sees
                    // the same case the drill was drawn under.
                    drillTmp.Face = face;
                    // A missing FaceSide is stored as -1, so the chains can tell it from an
                    // explicit 0. A non-numeric value throws here.
                    if (faceSide != "")
                        drillTmp.FaceSide = Convert.ToInt32(faceSide);
                    else drillTmp.FaceSide = -1;
                    // Each Drill adds exactly one record. Duplicates in the XML produce duplicate
                    // records and, in the chains, zero-length steps; the face 0 and 1 chains skip
                    // these by their 2-pixel test, while the side chains draw them with a label of
                    // 0.
                    gridList.Add(drillTmp);

                    // ptFlag holds the top-left corner handed to DrawEllipse or DrawRectangle. It
                    // is set afresh in every case before use.
                    System.Drawing.PointF ptFlag = new System.Drawing.PointF();
                    // Face 0 is drawn on the top view. Face 1 is drawn on the top view or the
                    // bottom view depending on the CNC paths. Faces 2 to 5 are side drillings,
                    // drawn as rectangles of depth by diameter at the panel edge.
                    switch (face)
                    {
                        // Face 0 work is always drawn on the top view at ptt.
                        case 0:
                            // Grooves are recognised only by the exact name "开槽". Everything else
                            // on face 0 is drawn as a round hole.
                            if (name == "开槽")
                            {
                                // pt1 and pt2 are the two groove ends in screen units. The
                                // rectangle below uses pt1 with grooveLen, and pt2 only through
                                // Math.Min for a groove along X.
                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + ye * scals);
                                // xa == xe means the groove runs along Y: it is diam wide, centred
                                // on xa, and extends grooveLen downward from ya. Otherwise it runs
                                // along X from the smaller of xa and xe, centred on ya.
                                if (xa == xe)
                                {
                                    // Half the width on each side of the centre line. Example: xa
                                    // = 100, diam = 6, scals = 1 puts the left edge 97 units from
                                    // ptt.X.
                                    graph.DrawRectangle(System.Drawing.Pens.Black, pt1.X - diam / 2 * scals, pt1.Y, diam * scals, grooveLen * scals);
                                }
                                else
                                {
                                    // Math.Min lets a groove listed right to left still start at
                                    // its left end. The drawn length is grooveLen, not the
                                    // distance between XA and XE.
                                    graph.DrawRectangle(System.Drawing.Pens.Black, Math.Min(pt1.X, pt2.X), pt1.Y - diam / 2 * scals, grooveLen * scals, diam * scals);
                                }
                                //图纸右侧标注槽宽
                                if (xa == xe)
                                {
                                    // Extension lines 20 units left of the groove edge at both
                                    // ends, with a two-headed arrow between them that carries the
                                    // groove length.
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + ya * scals);
                                    // Both extension lines start at the groove's left wall, xa −
                                    // diam / 2, at each end. Example: xa = 100 and diam = 8 put
                                    // them from 96 out to 76 units from the panel's left edge.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + ya * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xe - diam / 2) * scals, ptt.Y + ye * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xe - diam / 2 - 20) * scals, ptt.Y + ye * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + ya * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xe - diam / 2 - 20) * scals, ptt.Y + ye * scals);
                                    // color1 puts arrowheads at both ya and ye, so this dimension
                                    // spans the ends given by YA and YE, while the rectangle spans
                                    // grooveLen from ya.
                                    graph.DrawLine(color1, pt1, pt2);
                                    // pt2 is moved half way down the groove on the dimension line,
                                    // so the length label drawn after the branch sits beside its
                                    // middle.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                }
                                else
                                {
                                    // For an X-running groove the length dimension sits 20 units
                                    // below its lower edge.
                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2 + 20) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2 + 20) * scals);
                                    graph.DrawLine(color1, pt1, pt2);
                                    // The label anchor is half the length right of xa, which
                                    // centres it when xa is the left end of the groove.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                }
                                // pt2 was set in whichever branch ran above, so the length label
                                // lands at the midpoint of the length dimension.
                                graph.DrawString(grooveLen.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);

                                if (xa == xe)
                                {
                                    // Groove width dimension. For a Y-running groove it is drawn
                                    // 20 units above the top edge of the panel, at the groove's X.
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y);
                                    // The width extension lines rise from the panel's top edge,
                                    // ptt.Y, rather than from the groove's own upper end, so they
                                    // sit outside the outline wherever the groove starts.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y - 20 * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y - 20 * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y - 20 * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y - 20 * scals);
                                    // The two-headed arrow spans exactly diam, from one wall to
                                    // the other, 20 units above the panel.
                                    graph.DrawLine(color1, pt1, pt2);
                                    pt2 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y - 20 * scals);
                                    // The label starts at the groove's centre line and grows to
                                    // the right, so it begins mid-arrow rather than being centred
                                    // on it.
                                    graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                }
                                else
                                {
                                    // For an X-running groove the width dimension is drawn 20
                                    // units left of the panel's left edge, at the groove's Y.
                                    pt1 = new System.Drawing.PointF(ptt.X, ptt.Y + (ya - diam / 2) * scals);
                                    // These lines run from the panel's left edge, ptt.X, 20 units
                                    // outward, at the groove's upper and lower walls.
                                    pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya - diam / 2) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X, ptt.Y + (ya + diam / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya + diam / 2) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya - diam / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya + diam / 2) * scals);
                                    graph.DrawLine(color1, pt1, pt2);
                                    pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + ya * scals);
                                    //坐标系
                                    graph.TranslateTransform(pt2.X, pt2.Y);
                                    // Minus 90 degrees turns the text so that it reads from bottom
                                    // to top along the vertical arrow.
                                    graph.RotateTransform(-90);
                                    graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                    //复位原始坐标系
                                    graph.ResetTransform();
                                }
                                //图纸下侧标注槽距
                                if (xa == xe)
                                {
                                    // Short line across the groove at mid-length, with one-sided
                                    // arrows pointing inward at both walls, to mark where the
                                    // depth leader starts.
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    // This cyan line spans the groove width at mid-length without
                                    // heads; the two arrow stubs beside it carry the heads.
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    // color2 draws from 10 units outside to the wall, so the head
                                    // lands on the left wall and points inward.
                                    graph.DrawLine(color2, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    // The arguments are reversed here, outer point first, so this
                                    // head lands on the right wall and also points inward.
                                    graph.DrawLine(color2, pt2, pt1);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    // Green leader from the groove centre line out to the depth
                                    // text, 10 units right of the wall and 20 below mid-length.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                    // The leader runs from the groove's centre line down and to
                                    // the right. The second green segment then drops 20 more units
                                    // vertically, making an L-shaped leader under the text.
                                    graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 40) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                    // depth is appended with default float formatting, so 12
                                    // prints as "12" and 12.5 as "12.5", with the current
                                    // culture's decimal separator.
                                    graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                    // Distance from the left panel edge to the groove, drawn 100
                                    // units below the groove's mid-length. The label prints the
                                    // X distance to the groove's left wall.
                                    pt1 = new System.Drawing.PointF(ptt.X + (0) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    // This line runs from the left panel edge to the groove's left
                                    // wall, 100 units below mid-length, well clear of the depth
                                    // leader 20 to 40 units below.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (0 - 10) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (0) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    // The head at the panel edge comes from a 10-unit stub drawn
                                    // from outside the edge inward.
                                    graph.DrawLine(color2, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    // This stub runs from the centre line back to the wall, so its
                                    // head lands on the wall from inside; it is half the groove
                                    // width long, not 10 units.
                                    graph.DrawLine(color2, pt1, pt2);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                    // The printed value is xa − diam / 2 in part units, unrounded.
                                    // Example: xa = 100 and diam = 8 print 96.
                                    graph.DrawString((xa - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                }
                                else
                                {
                                    // The groove's top wall is chained from the panel top when its
                                    // centre is inside the rounded width. Otherwise its bottom
                                    // wall is chained from the bottom edge.
                                    if (ya < intwid)
                                    {
                                        //图纸右侧标注槽距
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        // At mid-length a vertical cyan span covers the groove
                                        // width, and the color2 stubs above and below put their
                                        // heads on the two walls.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(color2, pt2, pt1);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + ya * scals);
                                        // The green leader runs from the centre line at mid-length
                                        // down and right to the depth text, 20 units along the
                                        // groove.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 40) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                        // Vertical distance line from the panel top down to the
                                        // groove's upper wall, 100 units right of the groove's
                                        // mid-length.
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0) * scals);
                                        // This line spans the panel top, Y 0, to the upper wall,
                                        // 100 units right of mid-length so it clears the depth
                                        // leader.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        // Drawn from 10 units inside toward the wall, this stub
                                        // puts its head on the upper wall, pointing up.
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2 + 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        // The rotated label is centred at ya / 2, half way along
                                        // the distance line. It prints the centre coordinate ya
                                        // rather than the wall distance ya - diam / 2.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya / 2) * scals);
                                        graph.TranslateTransform(pt2.X, pt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(ya.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                        //复位原始坐标系
                                        graph.ResetTransform();
                                    }
                                    else
                                    {
                                        //图纸右侧标注槽距
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(color2, pt2, pt1);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya) * scals);
                                        // The leader here rises above the groove, because the text
                                        // goes above the upper wall, at ya − diam / 2 − 20.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 40) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                        // Distance from the bottom panel edge up to the groove's
                                        // lower wall.
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + intwid * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid + 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid) * scals);
                                        // The 10-unit stub below the edge puts its head on the
                                        // bottom edge, pointing up.
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2) * scals);
                                        // This stub starts 10 units above the lower wall and ends
                                        // on it, so the head points down at the wall.
                                        graph.DrawLine(color2, pt1, pt2);
                                        // Label at the midpoint between the wall and the bottom
                                        // edge. Example: intwid = 600, ya = 580, diam = 6 gives a
                                        // wall at 583, a gap of 17, and a label at 600 - 8.5 =
                                        // 591.5.
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid - (intwid - ya - diam / 2) / 2) * scals);
                                        graph.TranslateTransform(pt2.X, pt2.Y);
                                        graph.RotateTransform(-90);
                                        // The printed gap uses the unrounded size along Y (vlen
                                        // for "竖纹" bars) while the line itself uses intwid, so
                                        // the two can differ by up to half a unit.
                                        graph.DrawString(((grain == "竖纹" ? vlen : vwid) - ya - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                        //复位原始坐标系
                                        graph.ResetTransform();
                                    }
                                }
                            }
                            else
                            {
                                // Holes are circles of diameter diam centred on (xa,ya). The
                                // ellipse call takes the top-left corner, hence the half-diameter
                                // offset.
                                ptFlag = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                // DrawEllipse with equal width and height draws a circle, diam
                                // across in part units, times scals.
                                graph.DrawEllipse(System.Drawing.Pens.Black, ptFlag.X, ptFlag.Y, diam * scals, diam * scals);
                                // Hole kinds are told apart only by exact Name. Any name other
                                // than "开槽", "大柄孔" or "木榫垂直孔" falls to the last branch and is
                                // drawn and labelled as "胶粒孔".
                                if (name == "大柄孔")
                                {
                                    // "大柄孔" gets an upright cross extending 10 units past the rim
                                    // on each side.
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                    if (flag1)
                                    {
                                        // The XPath counts every "大柄孔" drill under DrillData on
                                        // all faces, not only face 0. The label "n-Φd x depth"
                                        // uses this drill's diameter and depth for the whole
                                        // count.
                                        XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");
                                        // intlen / 2 and intwid / 2 are integer halves (601 / 2 =
                                        // 300). The quadrant decides which way the leader points:
                                        // to the right for holes in the left half and to the left
                                        // for the right half, down for the top half and up for the
                                        // bottom half, so the label stays inside the panel.
                                        if (xa < intlen / 2)
                                        {
                                            // Example: intwid = 601 gives 300, so a hole at ya =
                                            // 300 counts as lower half, because the test is
                                            // strict.
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                // The leader's outer end sits 10 units beyond the
                                                // rim on both axes, down and right of the hole.
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                // Passing pt2 first puts the arrow head on the hole
                                                // centre.
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                // A 20-unit cyan shelf runs right from the leader's
                                                // end, and the text starts where the shelf starts.
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                // Example: three "大柄孔" drills anywhere under
                                                // DrillData, the first with diam 15 and depth 12,
                                                // print "3-Φ15x12".
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                // For holes in the lower half the text's top starts
                                                // 10 units above the shelf, so it does not run back
                                                // over the hole.
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                // Text in the right-half cases starts 50 units left
                                                // of the rim, leaving room for the label width,
                                                // since DrawString grows to the right.
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        // Cleared after the first "大柄孔" on face 0, so later ones
                                        // get only their circle and cross.
                                        flag1 = false;
                                    }
                                }
                                else if (name == "木榫垂直孔")
                                {
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                    // The horizontal arm is built in untransformed coordinates.
                                    // The rotation set next turns it, together with the vertical
                                    // arm, about the hole centre.
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                    // "木榫垂直孔" gets the same cross turned 45 degrees into an X.
                                    // Assigning graph.Transform replaces any current transform,
                                    // and the reset two steps on returns to identity before the
                                    // label is drawn.
                                    System.Drawing.Drawing2D.Matrix matrix1 = new System.Drawing.Drawing2D.Matrix();
                                    // RotateAt turns about the hole centre in screen coordinates,
                                    // so the horizontal and vertical arms drawn next become the
                                    // two diagonals through that centre.
                                    matrix1.RotateAt(45, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                    graph.Transform = matrix1;
                                    graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                    pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                    graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                    // The reset must come before the label, whose points are in
                                    // untransformed coordinates.
                                    graph.ResetTransform();
                                    if (flag2)
                                    {
                                        // As with the other kind, the count covers every "木榫垂直孔"
                                        // under DrillData on all faces, not only face 0.
                                        XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='木榫垂直孔']");
                                        if (xa < intlen / 2)
                                        {
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        // Cleared only inside the labelled branch, so every later
                                        // "木榫垂直孔" on face 0 draws its ring and X but no count.
                                        flag2 = false;
                                    }
                                }
                                else //胶粒孔
                                {
                                    // The remaining kind gets three spokes through the centre at
                                    // 30, 90 and 150 degrees (60 * (i - 1) + 30 for i = 2 and 3),
                                    // forming a six-armed star that tells it apart from the other
                                    // two kinds.
                                    for (int i = 1; i <= 3; i++)
                                    {
                                        // Each spoke starts as a horizontal segment through the
                                        // centre, diam + 20 units long, and is turned by the
                                        // matrix; the unrotated line itself is never drawn.
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                        // A new matrix on each pass, so the rotations do not
                                        // accumulate. Reusing one matrix would add 30 to 90 and
                                        // give 120.
                                        System.Drawing.Drawing2D.Matrix matrix1 = new System.Drawing.Drawing2D.Matrix();
                                        if (i == 1)
                                        {
                                            // The first spoke uses 30 degrees directly. The else
                                            // branch gives 90 and 150 for i = 2 and 3, so the
                                            // three spokes lie 60 degrees apart.
                                            matrix1.RotateAt(30, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                            graph.Transform = matrix1;
                                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            matrix1.RotateAt(60 * (i - 1) + 30, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                            graph.Transform = matrix1;
                                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                    }
                                    if (flag3)
                                    {
                                        // Any name that reaches this branch draws the star, but
                                        // the count comes only from drills named exactly "胶粒孔". A
                                        // drill with another name is drawn but not counted, and if
                                        // it comes first it prints that count with its own size.
                                        XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                        if (xa < intlen / 2)
                                        {
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                // Leaders for this kind drop 20 units instead of 10,
                                                // so they clear the longer star arms.
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                // In the lower half the text's top starts 10 units
                                                // above the shelf, as for the other two kinds.
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 30) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        else
                                        {
                                            if (ya < intwid / 2)
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                            }
                                            else
                                            {
                                                pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(color2, pt2, pt1);
                                                pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 30) * scals);
                                                graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            }
                                        }
                                        // Cleared after the first fallback-kind hole on face 0;
                                        // later ones draw only the circle and the star.
                                        flag3 = false;
                                    }
                                }
                            }
                            break;
                        case 1:
                            // Face 1 goes on the top view when either CNC path is missing
                            // (single-sided processing). Only when both paths exist is it drawn on
                            // the bottom view at ptb.
                            if (path1 == "" || path2 == "")//单面加工
                            {
                                // The single-sided branch repeats the face 0 drawing on ptt, but
                                // its labels use flag4 to flag6 instead of flag1 to flag3, so face
                                // 0 and face 1 each get their own labels.
                                if (name == "开槽")
                                {
                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                    pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + ye * scals);
                                    if (xa == xe)
                                    {
                                        // Same rectangle rule as face 0: a groove with xa equal to
                                        // xe stands diam wide around xa and extends grooveLen down
                                        // from ya.
                                        graph.DrawRectangle(System.Drawing.Pens.Black, pt1.X - diam / 2 * scals, pt1.Y, diam * scals, grooveLen * scals);
                                    }
                                    else
                                    {
                                        graph.DrawRectangle(System.Drawing.Pens.Black, Math.Min(pt1.X, pt2.X), pt1.Y - diam / 2 * scals, grooveLen * scals, diam * scals);
                                    }
                                    //右侧标注槽宽
                                    if (xa == xe)
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + ya * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + ya * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xe - diam / 2) * scals, ptt.Y + ye * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xe - diam / 2 - 20) * scals, ptt.Y + ye * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + ya * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xe - diam / 2 - 20) * scals, ptt.Y + ye * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 20) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                    }
                                    else
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + xe * scals, ptt.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                    }
                                    // pt2 here comes from whichever length-dimension branch just
                                    // ran, exactly as on face 0.
                                    graph.DrawString(grooveLen.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);

                                    if (xa == xe)
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y - 20 * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y - 20 * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y - 20 * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y - 20 * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y - 20 * scals);
                                        //graph标注尺寸
                                        graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                    }
                                    else
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X, ptt.Y + (ya - diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X, ptt.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya - diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X - 20 * scals, ptt.Y + ya * scals);
                                        //坐标系
                                        graph.TranslateTransform(pt2.X, pt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                        //复位原始坐标系
                                        graph.ResetTransform();
                                    }

                                    //右侧标注槽距
                                    if (xa == xe)
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(color2, pt2, pt1);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 40) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + grooveLen / 2 + 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (0) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (0 - 10) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (0) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawString((xa - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                    }
                                    else
                                    {
                                        // The ya < intwid split has the same effect as on face 0:
                                        // the upper wall is chained from the top edge unless the
                                        // groove centre is at or below the bottom edge.
                                        if (ya < intwid)
                                        {
                                            //右侧标注槽距
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(color2, pt2, pt1);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + ya * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 40) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (0) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2 + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya / 2) * scals);
                                            graph.TranslateTransform(pt2.X, pt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(ya.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            //右侧标注槽距
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(color2, pt2, pt1);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2) * scals, ptt.Y + (ya) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 40) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 20) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + intwid * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + grooveLen / 2 + 100) * scals, ptt.Y + (intwid - (intwid - ya - diam / 2) / 2) * scals);
                                            graph.TranslateTransform(pt2.X, pt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(((grain == "竖纹" ? vlen : vwid) - ya - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                    }
                                }
                                else
                                {
                                    // Face 1 holes in this branch are placed from ptt exactly like
                                    // face 0 holes. A face 0 and a face 1 hole with equal XA and
                                    // YA therefore draw on top of each other.
                                    ptFlag = new System.Drawing.PointF(ptt.X + (xa - diam / 2) * scals, ptt.Y + (ya - diam / 2) * scals);
                                    graph.DrawEllipse(System.Drawing.Pens.Black, ptFlag.X, ptFlag.Y, diam * scals, diam * scals);
                                    if (name == "大柄孔")
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        // Shares flag4 with the two-path branch. The two branches
                                        // are exclusive for a given part, because path1 and path2
                                        // do not change inside the loop.
                                        if (flag4)
                                        {
                                            // The count again spans all faces, so the same number
                                            // appears on the face 0 label and on the face 1 label
                                            // of this kind.
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            // Clearing flag4 here also stops the two-path branch
                                            // from labelling, though for a given part only one of
                                            // the two branches ever runs.
                                            flag4 = false;
                                        }
                                    }
                                    else if (name == "木榫垂直孔")
                                    {
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                        System.Drawing.Drawing2D.Matrix matrix1 = new System.Drawing.Drawing2D.Matrix();
                                        matrix1.RotateAt(45, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                        graph.Transform = matrix1;
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptt.X + (xa) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        graph.ResetTransform();
                                        // flag5 is the face 1 counterpart of flag2 and is shared
                                        // with the two-path branch in the same way as flag4.
                                        if (flag5)
                                        {
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='木榫垂直孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            flag5 = false;
                                        }
                                    }
                                    else //胶粒孔
                                    {
                                        for (int i = 1; i <= 3; i++)
                                        {
                                            pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya) * scals);
                                            pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya) * scals);
                                            // A new matrix on each pass keeps the three rotations
                                            // independent, just as on face 0.
                                            System.Drawing.Drawing2D.Matrix matrix1 = new System.Drawing.Drawing2D.Matrix();
                                            if (i == 1)
                                            {
                                                matrix1.RotateAt(30, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                                graph.Transform = matrix1;
                                                graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                                //复位原始坐标系
                                                graph.ResetTransform();
                                            }
                                            else
                                            {
                                                matrix1.RotateAt(60 * (i - 1) + 30, new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals));
                                                graph.Transform = matrix1;
                                                graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                                //复位原始坐标系
                                                graph.ResetTransform();
                                            }
                                        }
                                        // flag6 is the face 1 counterpart of flag3, shared with
                                        // the two-path branch.
                                        if (flag6)
                                        {
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 30) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa + diam / 2 + 10) * scals, ptt.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptt.X + xa * scals, ptt.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 10) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 30) * scals, ptt.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptt.X + (xa - diam / 2 - 50) * scals, ptt.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            flag6 = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With both CNC paths present, face 1 work is drawn on the bottom
                                // view. The geometry is the same as face 0, offset from ptb.
                                if (name == "开槽")
                                {
                                    // Every point in this branch is offset from ptb. The Math.Min
                                    // and grooveLen rules are the same as on the top view.
                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                    pt2 = new System.Drawing.PointF(ptb.X + xe * scals, ptb.Y + ye * scals);
                                    if (xa == xe)
                                    {
                                        graph.DrawRectangle(System.Drawing.Pens.Black, pt1.X - diam / 2 * scals, pt1.Y, diam * scals, grooveLen * scals);
                                    }
                                    else
                                    {
                                        graph.DrawRectangle(System.Drawing.Pens.Black, Math.Min(pt1.X, pt2.X), pt1.Y - diam / 2 * scals, grooveLen * scals, diam * scals);
                                    }
                                    //右侧标注槽宽
                                    if (xa == xe)
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + ya * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 20) * scals, ptb.Y + ya * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xe - diam / 2) * scals, ptb.Y + ye * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xe - diam / 2 - 20) * scals, ptb.Y + ye * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 20) * scals, ptb.Y + ya * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xe - diam / 2 - 20) * scals, ptb.Y + ye * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 20) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                    }
                                    else
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + xe * scals, ptb.Y + (ye + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + xe * scals, ptb.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + xe * scals, ptb.Y + (ye + diam / 2 + 20) * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                    }
                                    graph.DrawString(grooveLen.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);

                                    if (xa == xe)
                                    {
                                        // Width extension lines rise 20 units from the bottom
                                        // view's top edge, ptb.Y.
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y - 20 * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y - 20 * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y - 20 * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y - 20 * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y - 20 * scals);
                                        //graph标注尺寸
                                        graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                    }
                                    else
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X, ptb.Y + (ya - diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X - 20 * scals, ptb.Y + (ya - diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X, ptb.Y + (ya + diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X - 20 * scals, ptb.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X - 20 * scals, ptb.Y + (ya - diam / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X - 20 * scals, ptb.Y + (ya + diam / 2) * scals);
                                        graph.DrawLine(color1, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X - 20 * scals, ptb.Y + ya * scals);
                                        //坐标系
                                        graph.TranslateTransform(pt2.X, pt2.Y);
                                        graph.RotateTransform(-90);
                                        graph.DrawString(diam.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                        //复位原始坐标系
                                        graph.ResetTransform();
                                    }

                                    //右侧标注槽距
                                    if (xa == xe)
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        graph.DrawLine(color2, pt2, pt1);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa) * scals, ptb.Y + (ya + grooveLen / 2) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + grooveLen / 2 + 20) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + grooveLen / 2 + 20) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + grooveLen / 2 + 40) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + grooveLen / 2 + 20) * scals);
                                        graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (0) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (0 - 10) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (0) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawLine(color2, pt1, pt2);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya + grooveLen / 2 + 100) * scals);
                                        graph.DrawString((xa - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, pt2);
                                    }
                                    else
                                    {
                                        // The ya < intwid split is unchanged; on this view the
                                        // bottom edge lies at ptb.Y + intwid * scals.
                                        if (ya < intwid)
                                        {
                                            //右侧标注槽距
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(color2, pt2, pt1);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + ya * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 40) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (0) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (0 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (0) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya - diam / 2 + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya / 2) * scals);
                                            graph.TranslateTransform(pt2.X, pt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(ya.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                        else
                                        {
                                            //右侧标注槽距
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya - diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                            graph.DrawLine(color2, pt2, pt1);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2) * scals, ptb.Y + (ya) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 40) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Green, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 20) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                            graph.DrawString("槽深：" + depth + "mm", new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                            // The bottom-edge distance line starts at intwid on
                                            // the lower view and runs up to the groove's lower
                                            // wall.
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + intwid * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (intwid + 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (intwid) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya + diam / 2 - 10) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (ya + diam / 2) * scals);
                                            graph.DrawLine(color2, pt1, pt2);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + grooveLen / 2 + 100) * scals, ptb.Y + (intwid - (intwid - ya - diam / 2) / 2) * scals);
                                            graph.TranslateTransform(pt2.X, pt2.Y);
                                            graph.RotateTransform(-90);
                                            graph.DrawString(((grain == "竖纹" ? vlen : vwid) - ya - diam / 2).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(0, 0));
                                            //复位原始坐标系
                                            graph.ResetTransform();
                                        }
                                    }
                                }
                                else
                                {
                                    // Holes here are circles on the bottom view. As elsewhere, the
                                    // ellipse corner is the centre less half the diameter.
                                    ptFlag = new System.Drawing.PointF(ptb.X + (xa - diam / 2) * scals, ptb.Y + (ya - diam / 2) * scals);
                                    graph.DrawEllipse(System.Drawing.Pens.Black, ptFlag.X, ptFlag.Y, diam * scals, diam * scals);
                                    if (name == "大柄孔")
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        // flag4 is cleared here too, so once the first face 1
                                        // "大柄孔" is labelled, no later one on face 1 is labelled.
                                        if (flag4)
                                        {
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='大柄孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            flag4 = false;
                                        }
                                    }
                                    else if (name == "木榫垂直孔")
                                    {
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya) * scals);
                                        // matrix2 differs from matrix1 only by name; it is built,
                                        // assigned and discarded in the same way.
                                        System.Drawing.Drawing2D.Matrix matrix2 = new System.Drawing.Drawing2D.Matrix();
                                        matrix2.RotateAt(45, new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals));
                                        graph.Transform = matrix2;
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        pt1 = new System.Drawing.PointF(ptb.X + (xa) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                        pt2 = new System.Drawing.PointF(ptb.X + (xa) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                        graph.ResetTransform();
                                        if (flag5)
                                        {
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='木榫垂直孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya + diam / 2 + 10) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya - diam / 2 - 10) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            flag5 = false;
                                        }
                                    }
                                    else //胶粒孔
                                    {
                                        for (int i = 1; i <= 3; i++)
                                        {
                                            pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya) * scals);
                                            pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya) * scals);
                                            // A new matrix per spoke again keeps the rotations
                                            // from adding up.
                                            System.Drawing.Drawing2D.Matrix matrix2 = new System.Drawing.Drawing2D.Matrix();
                                            if (i == 1)
                                            {
                                                matrix2.RotateAt(30, new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals));
                                                graph.Transform = matrix2;
                                                graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                                //复位原始坐标系
                                                graph.ResetTransform();
                                            }
                                            else
                                            {
                                                matrix2.RotateAt(60 * (i - 1) + 30, new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals));
                                                graph.Transform = matrix2;
                                                graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                                                //复位原始坐标系
                                                graph.ResetTransform();
                                            }
                                        }
                                        // flag6 gates this label exactly as in the single-sided
                                        // branch.
                                        if (flag6)
                                        {
                                            XmlNodeList nodeNumList = toolNode.SelectNodes("DrillData/Drill[@Name='胶粒孔']");
                                            if (xa < intlen / 2)
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 30) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa + diam / 2 + 10) * scals, ptb.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            else
                                            {
                                                if (ya < intwid / 2)
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya + diam / 2 + 20) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);

                                                }
                                                else
                                                {
                                                    pt1 = new System.Drawing.PointF(ptb.X + xa * scals, ptb.Y + ya * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(color2, pt2, pt1);
                                                    pt1 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 10) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 30) * scals, ptb.Y + (ya - diam / 2 - 20) * scals);
                                                    graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                                    pt2 = new System.Drawing.PointF(ptb.X + (xa - diam / 2 - 50) * scals, ptb.Y + (ya - diam / 2 - 30) * scals);
                                                    graph.DrawString(nodeNumList.Count + "-Φ" + diam + "x" + depth, new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                                }
                                            }
                                            flag6 = false;
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                            // Side drilling on face 2. faceSide "0" always uses the top view. Any
                            // other value, including the empty string from a missing attribute,
                            // uses the bottom view unless only Code2 is set. The check is on the
                            // raw string, not on the parsed FaceSide.
                            System.Drawing.PointF ptstart = new System.Drawing.PointF();
                            if (faceSide == "0")
                            {
                                ptstart = ptt;
                            }
                            else
                            {
                                // Example: with no CncCode node both paths are empty, so a bore
                                // with FaceSide "1" goes to the bottom view even though face 1
                                // holes of the same part go to the top view.
                                if (path1 == "" && path2 != "")
                                {
                                    ptstart = ptt;
                                }
                                else
                                {
                                    ptstart = ptb;
                                }
                            }
                            // ptFlag is the bore's top-left corner: the entry at xa and half the
                            // diameter above ya.
                            ptFlag = new System.Drawing.PointF(ptstart.X + xa * scals, ptstart.Y + (ya - diam / 2) * scals);
                            // Face 2 drills go into the panel in +X: the rectangle starts at xa
                            // and is depth long and diam high, centred on ya.
                            graph.DrawRectangle(System.Drawing.Pens.Magenta, ptFlag.X, ptFlag.Y, depth * scals, diam * scals);
                            // Silver centre line from 10 units before the entry to 10 units past
                            // the bottom of the bore.
                            pt1 = new System.Drawing.PointF(ptstart.X + (xa - 10) * scals, ptstart.Y + (ya) * scals);
                            pt2 = new System.Drawing.PointF(ptstart.X + (xa + 10 + depth) * scals, ptstart.Y + ya * scals);
                            // The centre line overshoots by 10 units at both ends. Example: xa = 0
                            // and depth = 35 give a line from −10 to 45.
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                            // Depth is dimensioned only for the first face-2 drill, in XML order,
                            // with extension lines rising 20 units above the bore.
                            if (flag7)
                            {
                                //左线
                                pt1 = new System.Drawing.PointF(ptstart.X + xa * scals, ptstart.Y + (ya - diam / 2) * scals);
                                pt2 = new System.Drawing.PointF(ptstart.X + xa * scals, ptstart.Y + (ya - diam / 2 - 20) * scals);
                                // Both extension lines rise 20 units from the bore's upper side,
                                // one at the entry and one at the bottom of the bore.
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //右下线
                                pt1 = new System.Drawing.PointF(ptstart.X + (xa + depth) * scals, ptstart.Y + (ya - diam / 2) * scals);
                                pt2 = new System.Drawing.PointF(ptstart.X + (xa + depth) * scals, ptstart.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //箭头线
                                pt1 = new System.Drawing.PointF(ptstart.X + xa * scals, ptstart.Y + (ya - diam / 2 - 10) * scals);
                                pt2 = new System.Drawing.PointF(ptstart.X + (xa + depth) * scals, ptstart.Y + (ya - diam / 2 - 10) * scals);
                                // The arrow sits 10 units above the bore, half way up the
                                // extension lines.
                                graph.DrawLine(color1, pt1, pt2);
                                pt2 = new System.Drawing.PointF(ptstart.X + xa * scals, ptstart.Y + (ya - diam / 2 - 20) * scals);
                                // The depth text starts at the entry end, with its top 20 units
                                // above the bore.
                                graph.DrawString(depth.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                flag7 = false;
                            }
                            break;

                        case 3:
                            System.Drawing.PointF ptstart1 = new System.Drawing.PointF();
                            // Face 3 uses the same view rule as face 2, on its own ptstart1.
                            if (faceSide == "0")
                            {
                                ptstart1 = ptt;
                            }
                            else
                            {
                                if (path1 == "" && path2 != "")
                                {
                                    ptstart1 = ptt;
                                }
                                else
                                {
                                    ptstart1 = ptb;
                                }
                            }
                            // Face 3 drills go in -X: the rectangle ends at xa and reaches back by
                            // depth.
                            ptFlag = new System.Drawing.PointF(ptstart1.X + (xa - depth) * scals, ptstart1.Y + (ya - diam / 2) * scals);
                            graph.DrawRectangle(System.Drawing.Pens.Magenta, ptFlag.X, ptFlag.Y, depth * scals, diam * scals);

                            // The centre line overshoots 10 units past the bore bottom at xa −
                            // depth and 10 past the entry at xa.
                            pt1 = new System.Drawing.PointF(ptstart1.X + (xa - depth - 10) * scals, ptstart1.Y + (ya) * scals);
                            pt2 = new System.Drawing.PointF(ptstart1.X + (xa + 10) * scals, ptstart1.Y + ya * scals);
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, pt2);
                            if (flag8)
                            {
                                //左线
                                pt1 = new System.Drawing.PointF(ptstart1.X + xa * scals, ptstart1.Y + (ya - diam / 2) * scals);
                                pt2 = new System.Drawing.PointF(ptstart1.X + xa * scals, ptstart1.Y + (ya - diam / 2 - 20) * scals);
                                // Extension lines rise 20 units from the entry at xa and from the
                                // bottom at xa − depth.
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //右线
                                pt1 = new System.Drawing.PointF(ptstart1.X + (xa - depth) * scals, ptstart1.Y + (ya - diam / 2) * scals);
                                pt2 = new System.Drawing.PointF(ptstart1.X + (xa - depth) * scals, ptstart1.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //箭头线
                                pt1 = new System.Drawing.PointF(ptstart1.X + xa * scals, ptstart1.Y + (ya - diam / 2 - 10) * scals);
                                pt2 = new System.Drawing.PointF(ptstart1.X + (xa - depth) * scals, ptstart1.Y + (ya - diam / 2 - 10) * scals);
                                graph.DrawLine(color1, pt1, pt2);
                                // The face-3 depth text starts at the inner end, xa - depth.
                                pt2 = new System.Drawing.PointF(ptstart1.X + (xa - depth) * scals, ptstart1.Y + (ya - diam / 2 - 20) * scals);
                                graph.DrawString(depth.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                flag8 = false;
                            }
                            break;

                        case 4:
                            System.Drawing.PointF ptstart2 = new System.Drawing.PointF();
                            // Face 4 uses the same view rule as faces 2 and 3, on its own
                            // ptstart2.
                            if (faceSide == "0")
                            {
                                ptstart2 = ptt;
                            }
                            else
                            {
                                if (path1 == "" && path2 != "")
                                {
                                    ptstart2 = ptt;
                                }
                                else
                                {
                                    ptstart2 = ptb;
                                }
                            }
                            // Face 4 drills go in +Y from ya. With isYangwen 2 they are flipped to
                            // go in -Y, matching the Y mirror applied to ya above.
                            ptFlag = new System.Drawing.PointF(ptstart2.X + (xa - diam / 2) * scals, ptstart2.Y + (ya) * scals);
                            if (isYangwen == 2)
                                ptFlag = new System.Drawing.PointF(ptstart2.X + (xa - diam / 2) * scals, ptstart2.Y + (ya - depth) * scals);
                            // The bore is drawn diam wide and depth tall, standing on X rather
                            // than lying on it.
                            graph.DrawRectangle(System.Drawing.Pens.Magenta, ptFlag.X, ptFlag.Y, diam * scals, depth * scals);

                            // Shifting ptstart2.Y up by depth moves the whole dimension onto the
                            // rectangle drawn from ya − depth. ptstart2 is a local struct copy, so
                            // ptt and ptb stay unchanged.
                            if (flag9)
                            {
                                //开竖纹时件图上的的开槽标注
                                if (isYangwen == 2)
                                    ptstart2.Y -= depth * scals;
                                //左线
                                pt1 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2) * scals, ptstart2.Y + (ya) * scals);
                                // Extension lines run 20 units to the right of the bore's right
                                // side, at the entry ya and at the bottom ya + depth.
                                pt2 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2 + 20) * scals, ptstart2.Y + (ya) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //右线
                                pt1 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2) * scals, ptstart2.Y + (ya + depth) * scals);
                                pt2 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2 + 20) * scals, ptstart2.Y + (ya + depth) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //箭头线
                                pt1 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2 + 10) * scals, ptstart2.Y + (ya) * scals);
                                pt2 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2 + 10) * scals, ptstart2.Y + (ya + depth) * scals);
                                // The arrow runs half way along the extension lines, 10 units
                                // right of the bore.
                                graph.DrawLine(color1, pt1, pt2);
                                pt2 = new System.Drawing.PointF(ptstart2.X + (xa + diam / 2 + 10) * scals, ptstart2.Y + (ya) * scals);
                                // Depth text is anchored at the entry end of the arrow.
                                graph.DrawString(depth.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                flag9 = false;
                            }
                            break;

                        case 5:
                            System.Drawing.PointF ptstart3 = new System.Drawing.PointF();
                            // Face 5 uses the same view rule as the other side faces, on its own
                            // ptstart3.
                            if (faceSide == "0")
                            {
                                ptstart3 = ptt;
                            }
                            else
                            {
                                if (path1 == "" && path2 != "")
                                {
                                    ptstart3 = ptt;
                                }
                                else
                                {
                                    ptstart3 = ptb;
                                }
                            }
                            // Face 5 is the opposite of face 4: it goes in -Y from ya, or in +Y
                            // when isYangwen is 2.
                            ptFlag = new System.Drawing.PointF(ptstart3.X + (xa - diam / 2) * scals, ptstart3.Y + (ya - depth) * scals);
                            if (isYangwen == 2)
                                ptFlag = new System.Drawing.PointF(ptstart3.X + (xa - diam / 2) * scals, ptstart3.Y + ya * scals);
                            graph.DrawRectangle(System.Drawing.Pens.Magenta, ptFlag.X, ptFlag.Y, diam * scals, depth * scals);

                            // The shift has the opposite sign from face 4: adding depth moves the
                            // dimension down onto the rectangle drawn from ya.
                            if (flag10)
                            {
                                //开竖纹时件图上的的开槽标注
                                if (isYangwen == 2)
                                    ptstart3.Y += depth * scals;
                                //左线
                                pt1 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2) * scals, ptstart3.Y + (ya) * scals);
                                pt2 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2 + 20) * scals, ptstart3.Y + (ya) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //右线
                                pt1 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2) * scals, ptstart3.Y + (ya - depth) * scals);
                                pt2 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2 + 20) * scals, ptstart3.Y + (ya - depth) * scals);
                                graph.DrawLine(System.Drawing.Pens.Cyan, pt1, pt2);
                                //箭头线
                                pt1 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2 + 10) * scals, ptstart3.Y + (ya) * scals);
                                pt2 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2 + 10) * scals, ptstart3.Y + (ya - depth) * scals);
                                graph.DrawLine(color1, pt1, pt2);
                                // Face 5 text is anchored at the far end, ya − depth, while face 4
                                // text anchors at the entry.
                                pt2 = new System.Drawing.PointF(ptstart3.X + (xa + diam / 2 + 10) * scals, ptstart3.Y + (ya - depth) * scals);
                                graph.DrawString(depth.ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Green, pt2);
                                flag10 = false;
                            }
                            // The switch has no default case, so a face outside 0 to 5 draws
                            // nothing, while its record stays in gridList.
                            break;
                    }
                }
                // The lists are named by the edge their chain is drawn along, not by the face
                // number: face 0 → listLF, 1 → listLB, 2 → listRF, 3 → listRB, 4 → listTF, 5 →
                // listTB. Faces outside 0 to 5 are left out of every chain.
                List<CDrill> listLF = new List<CDrill>();
                List<CDrill> listLB = new List<CDrill>();
                List<CDrill> listRF = new List<CDrill>();
                List<CDrill> listRB = new List<CDrill>();
                List<CDrill> listTF = new List<CDrill>();
                List<CDrill> listTB = new List<CDrill>();

                // Each record goes into exactly one list by Face. The six tests are separate ifs,
                // which gives the same result because Face holds one value.
                for (int n = 0; n < gridList.Count; n++)
                {
                    if (gridList[n].Face == 0)
                        listLF.Add(gridList[n]);
                    if (gridList[n].Face == 1)
                        listLB.Add(gridList[n]);
                    if (gridList[n].Face == 2)
                        listRF.Add(gridList[n]);
                    if (gridList[n].Face == 3)
                        listRB.Add(gridList[n]);
                    if (gridList[n].Face == 4)
                        listTF.Add(gridList[n]);
                    if (gridList[n].Face == 5)
                        listTB.Add(gridList[n]);

                }
                // Faces 2 and 3 are chained along Y and faces 4 and 5 along X. Each chain takes
                // differences between successive entries, so it relies on the order sortDrills
                // gives for the mode passed here.
                sortDrills(listRF, 2);
                sortDrills(listRB, 2);
                sortDrills(listTF, 1);
                // Only the side lists are sorted here. listLF and listLB stay in document order
                // and are split and sorted further down.
                sortDrills(listTB, 1);
                //加工中心加工完成后各侧面加工尺寸标注图
                System.Drawing.PointF ptpara = new System.Drawing.PointF();
                // dis is the offset of the side-face chains from the panel edge. disnum is how far
                // left of the chain line the numbers sit. dis2 = 35, further down, keeps the face
                // 0 and 1 chains clear of these at 15.
                float dis = 15;
                float disnum = 20;
                // lineStart and disDir are reused by each X chain below and are set afresh on
                // every pass.
                float lineStart = 0;
                float disDir = 0;

                //左侧孔钻位置及标注
                for (int i = 0; i < listRF.Count; i++)
                {
                    // The view is chosen per drill, by the rule that placed its hole: any FaceSide
                    // but 0 uses the bottom view, unless only Code2 is set. pt1 is still carried
                    // over from the previous drill, so a list that mixes views chains across the
                    // two views.
                    ptpara = ptt;
                    if (listRF[i].FaceSide != 0 && !(path1 == "" && path2 != ""))
                        ptpara = ptb;
                    // The chain starts at the panel top (Y = 0) and each segment runs from the
                    // previous hole to the next. Example: YA 32 and 96 with intwid 600 give
                    // segments 32, 64 and the closing 504.
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X - dis * scals, ptpara.Y);
                    else
                        pt1 = pt2;
                    // pt2 sits on the chain line at the drill's YA, dis units left of the view's
                    // left edge.
                    pt2 = new System.Drawing.PointF(ptpara.X - dis * scals, ptpara.Y + listRF[i].YA * scals);
                    if (i == 0)
                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X + dis * scals, pt1.Y));
                    // Each extension line runs from the chain line back right by dis, ending on
                    // the panel's left edge.
                    graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis * scals, pt2.Y));
                    graph.DrawLine(color1, pt1, pt2);
                    //数字标注
                    graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    // After the last hole the chain is closed to the bottom edge at intwid. An
                    // empty list draws nothing at all, not even the edge-to-edge dimension.
                    if (i == listRF.Count - 1)
                    {
                        pt1 = pt2;
                        // No isYangwen branch applies to the face 2 and 3 chains, so they always
                        // run from Y 0 to intwid.
                        pt2 = new System.Drawing.PointF(ptpara.X - dis * scals, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        // The label is the screen distance divided back by scals and passed
                        // through RoundBit with 1, so it is in part units even though the
                        // positions were scaled.
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    }
                }
                //右侧孔钻位置及标注
                for (int i = 0; i < listRB.Count; i++)
                {
                    ptpara = ptt;
                    if (listRB[i].FaceSide != 0 && !(path1 == "" && path2 != ""))
                        ptpara = ptb;
                    // Face 3 chains sit dis units right of the panel's right edge, with extension
                    // lines reaching back left to the edge.
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X + intlen * scals + dis * scals, ptpara.Y);
                    else
                        pt1 = pt2;
                    // The chain line lies dis units right of intlen, the drawn right edge.
                    pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals + dis * scals, ptpara.Y + listRB[i].YA * scals);
                    if (i == 0)
                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X - dis * scals, pt1.Y));
                    graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis * scals, pt2.Y));
                    graph.DrawLine(color1, pt1, pt2);
                    //数字标注
                    graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X, (pt1.Y + pt2.Y) / 2));
                    if (i == listRB.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals + dis * scals, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X, (pt1.Y + pt2.Y) / 2));
                    }
                }
                //下侧孔钻位置及标注
                for (int i = 0; i < listTF.Count; i++)
                {
                    ptpara = ptt;
                    if (listTF[i].FaceSide != 0 && !(path1 == "" && path2 != ""))
                        ptpara = ptb;
                    // Face 4 chains run above the top edge. With isYangwen 2 they move below the
                    // drawn part, at intlen, matching the flipped drilling direction.
                    lineStart = ptpara.Y - dis * scals;
                    if (isYangwen == 2)
                        lineStart = ptpara.Y + intlen * scals + dis * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    // pt2 advances to each drill's XA on the chain line. The printed value is
                    // pt2.X − pt1.X, so it carries a sign.
                    pt2 = new System.Drawing.PointF(ptpara.X + listTF[i].XA * scals, lineStart);
                    disDir = dis;
                    // The sign of disDir turns the extension lines towards the panel on whichever
                    // side the chain lies.
                    if (isYangwen == 2)
                        disDir = -dis;
                    if (i == 0)
                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y + disDir * scals));
                    // The extension line runs from the chain line by disDir toward the panel.
                    graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + disDir * scals));
                    graph.DrawLine(color1, pt1, pt2);
                    //数字标注
                    graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    if (i == listTF.Count - 1)
                    {
                        pt1 = pt2;
                        // The face 4 chain normally closes at intlen, the drawn X extent.
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        // With isYangwen 2 the chain closes at intwid, because the X extent of
                        // these bars is the width.
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                }
                //上侧孔钻位置及标注
                for (int i = 0; i < listTB.Count; i++)
                {
                    ptpara = ptt;
                    if (listTB[i].FaceSide != 0 && !(path1 == "" && path2 != ""))
                        ptpara = ptb;
                    // Face 5 chains are mirrored from face 4: below the bottom edge normally and
                    // above the top edge when isYangwen is 2.
                    lineStart = ptpara.Y + intwid * scals + dis * scals;
                    if (isYangwen == 2)
                        lineStart = ptpara.Y - dis * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(ptpara.X + listTB[i].XA * scals, lineStart);
                    disDir = dis;
                    if (isYangwen == 2)
                        disDir = -dis;
                    if (i == 0)
                        graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y - disDir * scals));
                    graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - disDir * scals));
                    graph.DrawLine(color1, pt1, pt2);
                    //数字标注
                    graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8f), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    if (i == listTB.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        // Face 5 labels use a fixed 8-point font rather than 8 * scals, so at
                        // scals below 1 they are larger relative to the drawing than the other
                        // chain numbers.
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8f), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                }
                //侧孔加工处备面加工尺寸
                float dis2 = 35;
                // listLF2 takes the face 0 holes of the upper half. The same list is cleared and
                // reused for face 1 further down.
                List<CDrill> listLF2 = new List<CDrill>();
                for (int i = 0; i < listLF.Count; i++)
                {
                    // Face 0 holes in the upper half (YA ≤ intwid / 2, integer half) are chained
                    // along X above the top view. The rest go below it, so each hole is measured
                    // from its nearer long edge.
                    if (listLF[i].YA <= intwid / 2)
                        listLF2.Add(listLF[i]);
                }
                sortDrills(listLF2, 1);
                for (int i = 0; i < listLF2.Count; i++)
                {
                    ptpara = ptt;
                    // At 35 units out this row lies beyond the 15-unit side-face rows, so the two
                    // chains do not overlap.
                    lineStart = ptpara.Y - dis2 * scals;
                    // With isYangwen 2 the upper-half row moves below the part, at intlen plus
                    // dis2, as the side rows do.
                    if (isYangwen == 2)
                        lineStart = ptpara.Y + intlen * scals + dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(ptpara.X + listLF2[i].XA * scals, lineStart);
                    disDir = dis2;
                    if (isYangwen == 2)
                        disDir = -dis2;
                    // The 2 is in pixels, not part units: consecutive holes closer than 2 / scals
                    // units apart are not dimensioned (4 units at scals 0.5). pt1 still advances
                    // to pt2 in the next pass, so the following segment measures from the skipped
                    // hole.
                    if (Math.Abs(pt2.X - pt1.X) > 2)
                    {
                        // The start tick is drawn only when the first step passes the 2-pixel
                        // test, so a hole at XA 0 leaves the chain without its start tick.
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y + disDir * scals));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        // Raised 10 units so the number sits above the chain line.
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y - 10 * scals));
                    }
                    // The closing segment to the far edge is drawn even when the last step was
                    // skipped as too short.
                    if (i == listLF2.Count - 1)
                    {
                        pt1 = pt2;
                        // The closing point is the far edge at intlen, or at intwid when isYangwen
                        // is 2.
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        // The far-edge tick is drawn whenever the list has entries, regardless of
                        // the 2-pixel test.
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y - 10 * scals));
                    }
                }
                // listLB2 takes the face 0 holes of the lower half, strictly below the integer
                // half width.
                List<CDrill> listLB2 = new List<CDrill>();
                for (int i = 0; i < listLF.Count; i++)
                {
                    // Lower-half face 0 holes, chained along X below the top view.
                    if (listLF[i].YA > intwid / 2)
                        listLB2.Add(listLF[i]);
                }
                sortDrills(listLB2, 1);
                for (int i = 0; i < listLB2.Count; i++)
                {
                    ptpara = ptt;
                    // The lower row sits dis2 below the bottom edge, or above the top edge when
                    // isYangwen is 2.
                    lineStart = ptpara.Y + intwid * scals + dis2 * scals;
                    if (isYangwen == 2)
                        lineStart = ptpara.Y - dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(ptpara.X + listLB2[i].XA * scals, lineStart);
                    disDir = dis2;
                    if (isYangwen == 2)
                        disDir = -dis2;
                    if (Math.Abs(pt2.X - pt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y - disDir * scals));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        // Numbers on the lower row are not lifted, so they sit at the chain line
                        // below the part; the upper row raises them 10 units.
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                    if (i == listLB2.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - disDir * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                }
                // Face 0 holes in the left half are chained along Y left of the top view, and
                // those in the right half right of it.
                List<CDrill> listLF3 = new List<CDrill>();
                for (int i = 0; i < listLF.Count; i++)
                {
                    // Example: intlen = 801 gives 400, so a hole at XA 400 joins the left chain
                    // and one at 400.5 the right chain.
                    if (listLF[i].XA <= intlen / 2)
                        listLF3.Add(listLF[i]);
                }
                sortDrills(listLF3, 2);
                for (int i = 0; i < listLF3.Count; i++)
                {
                    ptpara = ptt;
                    // This row has no isYangwen branch, so it stays on the left edge whatever the
                    // grain.
                    lineStart = ptpara.X - dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(lineStart, ptpara.Y);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + listLF3[i].YA * scals);
                    if (Math.Abs(pt2.Y - pt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X + dis2 * scals, pt1.Y));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        // Numbers start disnum units left of the chain line, outside the panel.
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    }
                    if (i == listLF3.Count - 1)
                    {
                        pt1 = pt2;
                        // The closing segment runs to intwid, the bottom edge of the top view,
                        // whatever the grain.
                        pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    }
                }
                // listLF3 is reused, so it is cleared before being filled with the right-half
                // holes.
                listLF3.Clear();
                for (int i = 0; i < listLF.Count; i++)
                {
                    if (listLF[i].XA > intlen / 2)
                        listLF3.Add(listLF[i]);
                }
                sortDrills(listLF3, 2);
                for (int i = 0; i < listLF3.Count; i++)
                {
                    ptpara = ptt;
                    // The right chain lies dis2 beyond intlen, further out than the face 3 side
                    // chain at dis.
                    lineStart = ptpara.X + intlen * scals + dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(lineStart, ptpara.Y);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + listLF3[i].YA * scals);
                    if (Math.Abs(pt2.Y - pt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X - dis2 * scals, pt1.Y));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        // Right-side numbers start at the chain line and grow outward, so they sit
                        // right of it.
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(lineStart, (pt1.Y + pt2.Y) / 2));
                    }
                    if (i == listLF3.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(lineStart, (pt1.Y + pt2.Y) / 2));
                    }
                }
                // Face 1 holes are chained like face 0, but on the bottom view, unless Code1 or
                // Code2 is missing: then face 1 was drawn on the top view above, and its chains follow it
                // there.
                listLF2.Clear();
                // The face 1 upper-half selection uses the same YA test as face 0.
                for (int i = 0; i < listLB.Count; i++)
                {
                    if (listLB[i].YA <= intwid / 2)
                        listLF2.Add(listLB[i]);
                }
                sortDrills(listLF2, 1);
                for (int i = 0; i < listLF2.Count; i++)
                {
                    // ptb is the default here. The next lines move the face 1 chains to ptt
                    // whenever either path is empty, the same rule that chose the view for face 1
                    // holes.
                    ptpara = ptb;
                    if (path1 == "" || path2 == "")
                        ptpara = ptt;
                    // Unlike the face 0 row, this upper chain has no isYangwen offset, though the
                    // closing point below still switches to intwid.
                    lineStart = ptpara.Y - dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(ptpara.X + listLF2[i].XA * scals, lineStart);
                    // The same 2-pixel test skips near-equal positions.
                    if (Math.Abs(pt2.X - pt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y + dis2 * scals));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + dis2 * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y - 10 * scals));
                    }
                    if (i == listLF2.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        // The closing point switches to intwid for isYangwen 2, as in the face 0
                        // rows.
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y + dis2 * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y - 10 * scals));
                    }
                }
                // listLB2 is cleared and reused for the face 1 lower-half holes.
                listLB2.Clear();
                for (int i = 0; i < listLB.Count; i++)
                {
                    if (listLB[i].YA > intwid / 2)
                        listLB2.Add(listLB[i]);
                }
                sortDrills(listLB2, 1);
                for (int i = 0; i < listLB2.Count; i++)
                {
                    ptpara = ptb;
                    if (path1 == "" || path2 == "")
                        ptpara = ptt;
                    // The lower row starts dis2 below the bottom edge at intwid.
                    lineStart = ptpara.Y + intwid * scals + dis2 * scals;
                    // With isYangwen 2 this lower chain sits below intlen, the Y extent of these
                    // bars.
                    if (isYangwen == 2)
                        lineStart = ptpara.Y + intlen * scals + dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(ptpara.X, lineStart);
                    else
                        pt1 = pt2;
                    // pt2 moves to each hole's XA on the lower row.
                    pt2 = new System.Drawing.PointF(ptpara.X + listLB2[i].XA * scals, lineStart);
                    if (Math.Abs(pt2.X - pt1.X) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X, pt1.Y - dis2 * scals));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - dis2 * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                    if (i == listLB2.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(ptpara.X + intlen * scals, lineStart);
                        if (isYangwen == 2)
                            pt2 = new System.Drawing.PointF(ptpara.X + intwid * scals, lineStart);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X, pt2.Y - dis2 * scals));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.X - pt1.X) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF((pt1.X + pt2.X) / 2 - 8 * scals, pt1.Y));
                    }
                }
                // listLF3 is cleared and reused for face 1 holes in the left half.
                listLF3.Clear();
                for (int i = 0; i < listLB.Count; i++)
                {
                    if (listLB[i].XA <= intlen / 2)
                        listLF3.Add(listLB[i]);
                }
                sortDrills(listLF3, 2);
                for (int i = 0; i < listLF3.Count; i++)
                {
                    ptpara = ptb;
                    if (path1 == "" || path2 == "")
                        ptpara = ptt;
                    // This left row has no isYangwen branch and stays on the left edge.
                    lineStart = ptpara.X - dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(lineStart, ptpara.Y);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + listLF3[i].YA * scals);
                    if (Math.Abs(pt2.Y - pt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X + dis2 * scals, pt1.Y));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    }
                    if (i == listLF3.Count - 1)
                    {
                        pt1 = pt2;
                        pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X + dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(pt1.X - disnum * scals, (pt1.Y + pt2.Y) / 2));
                    }
                }
                // listLF3 is cleared again for the face 1 right half.
                listLF3.Clear();
                for (int i = 0; i < listLB.Count; i++)
                {
                    // Holes whose name contains "大柄" are left out of the right-hand chain of face
                    // 1 only. All other face 1 chains include them.
                    if (listLB[i].XA > intlen / 2 && !listLB[i].Name.Contains("大柄"))
                        listLF3.Add(listLB[i]);
                }
                sortDrills(listLF3, 2);
                for (int i = 0; i < listLF3.Count; i++)
                {
                    ptpara = ptb;
                    if (path1 == "" || path2 == "")
                        ptpara = ptt;
                    // The right chain is dis2 beyond the drawn right edge at intlen.
                    lineStart = ptpara.X + intlen * scals + dis2 * scals;
                    if (i == 0)
                        pt1 = new System.Drawing.PointF(lineStart, ptpara.Y);
                    else
                        pt1 = pt2;
                    pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + listLF3[i].YA * scals);
                    if (Math.Abs(pt2.Y - pt1.Y) > 2)
                    {
                        if (i == 0)
                            graph.DrawLine(System.Drawing.Pens.Silver, pt1, new System.Drawing.PointF(pt1.X - dis2 * scals, pt1.Y));
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(lineStart, (pt1.Y + pt2.Y) / 2));
                    }
                    if (i == listLF3.Count - 1)
                    {
                        pt1 = pt2;
                        // The chain closes at intwid, the bottom edge of whichever view was
                        // chosen.
                        pt2 = new System.Drawing.PointF(lineStart, ptpara.Y + intwid * scals);
                        graph.DrawLine(System.Drawing.Pens.Silver, pt2, new System.Drawing.PointF(pt2.X - dis2 * scals, pt2.Y));
                        graph.DrawLine(color1, pt1, pt2);
                        graph.DrawString(RoundBit((pt2.Y - pt1.Y) / scals, 1).ToString(), new System.Drawing.Font("宋体", 8 * scals), System.Drawing.Brushes.Black, new System.Drawing.PointF(lineStart, (pt1.Y + pt2.Y) / 2));
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller; the caller decides how a part that cannot be drawn is
                // reported.
                throw ex;
            }
        }
    }
}
