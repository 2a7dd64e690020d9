/*
 * Builds an AutoCAD solid for a rectangular board from a Model.Object. Depending on the drawing
 * method called, it adds drill solids, cuts slots or hinge holes, colours the board from an XML
 * rule list and lays chained aligned dimensions for the hinge holes. The constructor copies the
 * part data through getPart and fixes the Z rotation once. Each drawing method then creates a box
 * in local coordinates, works on it there, adjusts rotation.Z and finally moves the box with
 * getTransform. AcadDoc must be set before any drawing call, ColorSetNode and GoodsType before
 * DrawDrill or DoorDrawDrill, and sg and cg before DoorDrawDrill. The drawing methods write back
 * to the shared rotation field, so the transform they use depends on earlier calls.
 */
using AutoCAD;
using Model;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CadDraw.Method
{
    /// <summary>
    /// Board part; the size, name, Objtype, rotation and DrillData values it uses are filled by
    /// getPart in the constructor.
    /// </summary>
    public class cxPartPanel : cxObjectPart
    {
        /// <summary>
        /// Target drawing; every method adds its box, drills, dimensions and lines to this
        /// document's model space, and nothing here assigns it, so it must be set before drawing.
        /// </summary>
        public AcadDocument AcadDoc { get; set; }
        /// <summary>
        /// Colour rules, read only when Error_flag is false. Each node needs Name, GoodsType, R, G
        /// and B attributes, and R, G and B must parse as integers, or the draw stops in its catch
        /// block before the final transform.
        /// </summary>
        public XmlNodeList ColorSetNode { get; set; }
        /// <summary>
        /// Matched by substring against each rule's GoodsType attribute; in DoorDrawDrill the exact
        /// value "上翻门" selects the second dimension branch instead of the first.
        /// </summary>
        public string GoodsType { get; set; }
        /// <summary>
        /// Group whose GoodsType, OpenDir and string Transform values steer DoorDrawDrill; its y is
        /// also added to the dimension pivot.
        /// </summary>
        public SingleGroup sg { get; set; }
        /// <summary>
        /// Supplies the x, y and z of the pivot point handed to BuiltMethod.RotateMethod in
        /// DoorDrawDrill.
        /// </summary>
        public ComposeGroup cg { get; set; }
        /// <summary>
        /// Source object; DoorDrawDrill reads its Transform.z as the first hinge chain start and
        /// its Transform.x for the closing dimension of the second branch.
        /// </summary>
        public Model.Object ob { get; set; }
        /// <summary>
        /// When true, Draw adds the "门铰孔" drills as separate solids; the other methods ignore it.
        /// </summary>
        public bool DoorHinge { get; set; }
        /// <summary>
        /// False by default, which turns the colour rules on; true leaves the board in its default
        /// colour.
        /// </summary>
        public bool Error_flag { get; set; }
        /// <summary>
        /// getPart runs before the rotation check, so the check sees the object's own Z rotation.
        /// </summary>
        public cxPartPanel(Model.Object obj, bool doorHinge = false)
        {
            DoorHinge = doorHinge;
            getPart(obj, this);
            ob = obj;
            // A quarter turn in either direction is reversed once here: 90 becomes -90 and -90
            // becomes 90, while other angles pass through unchanged.
            if(Math.Abs(rotation.Z) == 90)
            {
                rotation.Z = -rotation.Z;
            }
        }
        /// <summary>
        /// Draws the plain board and, when DoorHinge is set, its hinge drills. Any failure is
        /// logged and swallowed, so the caller gets no exception and the box may stay
        /// untransformed.
        /// </summary>
        public override void Draw()
        {
            try
            {
                cxPoint3D Genter;
                // Boards whose name holds "网格" and whose Y rotation is an odd quarter turn get a
                // shifted centre. For example Y = 270 gives 270 % 180 = 90 and Y = -90 gives -90,
                // and both match, while Y = 180 gives 0 and takes the normal centre.
                if (name.Contains("网格")&&((rotation.Y % 180) == -90 || (rotation.Y % 180) == 90))
                {
                    // The centre works out to (-width/2, length/4, height/2). With width 400,
                    // length 600 and height 18 it is (-200, 150, 9), so the box spans x from -400
                    // to 0 and y from -150 to 450.
                    Genter = new cxPoint3D(width / 2 - width, length / 2 - length / 4, height / 2);
                }
                else
                {
                    // AddBox takes the box centre, so half of each size puts one corner at the
                    // origin and the board at 0..width, 0..length, 0..height.
                    Genter = new cxPoint3D(width / 2, length / 2, height / 2);
                }
                
                // A Z rotation of exactly 180 becomes 360, and any other value is kept. Because
                // this writes back to rotation, a later call sees 360 and leaves it alone.
                rotation.Z = rotation.Z == 180 ? rotation.Z += 180 : rotation.Z;
                // The box is built in local coordinates and only moved by getTransform at the end.
                var Part = AcadDoc.ModelSpace.AddBox(Genter.getPos(), width, length, height);
                if (DoorHinge)
                {
                    // Only drills named "门铰孔" are drawn. Each is placed with the current rotation,
                    // before the 45-degree step below, and is left as its own solid rather than
                    // cut from the board.
                    foreach (Drill drill in DrillData)
                    {
                        if (drill.Name == "门铰孔")
                        {
                            cxDrill cxDrill0 = new cxDrill(drill, 0);
                            cxDrill0.AcadDoc = AcadDoc;
                            var solid0 = cxDrill0.Draw();
                            solid0.TransformBy(getTransform());

                        }
                    }
                }
                // Values whose remainder by 90 is +45 are negated: 45 becomes -45 and 135 becomes
                // -135, while -45 and -135 (remainder -45) stay. C# % keeps the dividend's sign,
                // which is why both remainders are tested.
                if (rotation.Z % 90 == 45 || rotation.Z % 90 == -45)
                {
                    rotation.Z = rotation.Z % 90 == 45 ? -rotation.Z : rotation.Z;
                }
                // Placement comes last so that all local geometry and cuts are made in the board's
                // own frame.
                Part.TransformBy(getTransform());
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartPanel), "Draw矩形板部件！" + ex.Message);
            }
        }
        /// <summary>
        /// Draws the board with colour rules, ordinary drills as separate placed solids, and "开槽"
        /// slots cut out of the board.
        /// </summary>
        public void DrawDrill()
        {
            try
            {
                cxPoint3D Genter;
                // The three door grid types get the centre (height - 3*length/4 - width/2,
                // length/2, -height/2), so the box lies below z = 0. For example width 400, length
                // 600 and height 18 give a centre of (-632, 300, -9).
                if (Objtype=="上翻门网格"|| Objtype == "下翻门网格"|| Objtype == "平开门网格")
                {
                    Genter = new cxPoint3D(width / 2 - width + height- length / 2 - length/4, length / 2, height / 2-height);
                }
                else
                {
                    Genter = new cxPoint3D(width / 2, length / 2, height / 2);
                }
                rotation.Z = rotation.Z == 180 ? rotation.Z += 180 : rotation.Z;
                var Part = AcadDoc.ModelSpace.AddBox(Genter.getPos(), width, length, height);
                // Every matching rule overwrites the colour, so when several rules match, the last
                // matching node in ColorSetNode wins.
                if (Error_flag==false)
                {
                    foreach (XmlNode node in ColorSetNode)
                    {
                        string Name = node.Attributes["Name"].InnerText;
                        string g_Type = node.Attributes["GoodsType"].InnerText;
                        int R = Convert.ToInt32(node.Attributes["R"].InnerText);
                        int G = Convert.ToInt32(node.Attributes["G"].InnerText);
                        int B = Convert.ToInt32(node.Attributes["B"].InnerText);
                        // There are three rule kinds. With only Name set, the rule matches on the
                        // board name; with only GoodsType set, it matches on the GoodsType
                        // property; with both set, both substrings must match. A node with both
                        // empty is ignored. For example, a rule with Name "A" and an empty
                        // GoodsType colours a board named "AB".
                        if (g_Type == "" && Name != "")
                        {
                            if (name.Contains(Name))
                            {
                                // A new true-colour object is created for each match through the
                                // application's interface factory and assigned to the board.
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                        else if (Name == "" && g_Type != "")
                        {
                            if (GoodsType.Contains(g_Type))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                        else if (Name != "" && g_Type != "")
                        {
                            if (name.Contains(Name) && GoodsType.Contains(g_Type))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                    }
                }
                
                // Every drill except "开槽" becomes its own solid placed by getTransform; these
                // solids are not subtracted from the board.
                foreach (Drill drill in DrillData)
                {
                    if (drill.Name != "开槽")
                    {
                        cxDrill cxDrill0 = new cxDrill(drill, 0);
                        cxDrill0.AcadDoc = AcadDoc;
                        var solid0 = cxDrill0.Draw();
                        solid0.TransformBy(getTransform());
                    }
                }
                // The loop casts each DrillData element to SpecialDrill, so every element must be
                // of that type or the cast throws and the draw ends in the catch block. Slots are
                // subtracted from the untransformed box, so the cut travels with it when the box
                // is moved.
                foreach (SpecialDrill sDrill in DrillData)
                {
                    if (sDrill.Name == "开槽")
                    {
                        cxSpecialDrill cxDrill0 = new cxSpecialDrill(sDrill);
                        cxDrill0.AcadDoc = AcadDoc;
                        // The slot solid is sized from the board's width, height and length.
                        var solid0 = cxDrill0.DrawSlotting(width, height, length);
                        Part.Boolean(AcBooleanType.acSubtraction, solid0);
                    }
                }
                // Same 45-degree step as in Draw, here applied after the drills are placed, so the
                // drills used the value before negation.
                if (rotation.Z % 90 == 45 || rotation.Z % 90 == -45)
                {
                    rotation.Z = rotation.Z % 90 == 45 ? -rotation.Z : rotation.Z;
                }
                Part.TransformBy(getTransform());
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartPanel), "DrawDrill矩形板部件！" + ex.Message);
            }
        }

        /// <summary>
        /// Draws a door board, cuts its hinge holes and lays a chain of aligned dimensions: start
        /// edge to first hole, hole to hole, then last hole to the far edge, so n holes give n + 1
        /// dimensions. angle and the pivot go to BuiltMethod.RotateMethod for the first branch's
        /// dimensions and lines.
        /// </summary>
        public void DoorDrawDrill(double angle)
        {
            // The pivot is built from string transforms before the try block, so a null cg or sg
            // or an unparsable value here reaches the caller instead of being logged.
            double[] angle_O = new double[3];
            angle_O[0] = Convert.ToDouble(cg.Transform.x);
            // Pivot y is the sum of both groups' y: cg.y 100 and sg.y 50 give 150, until the
            // side-opening tatami case subtracts the 50 again.
            angle_O[1] = Convert.ToDouble(cg.Transform.y)+Convert.ToDouble(sg.Transform.y);
            angle_O[2] = Convert.ToDouble(cg.Transform.z);
            try
            {
                cxPoint3D Genter;
                // Same door-grid centre as in DrawDrill.
                if (Objtype == "上翻门网格" || Objtype == "下翻门网格" || Objtype == "平开门网格")
                {
                    Genter = new cxPoint3D(width / 2 - width + height - length/2 - length / 4, length / 2, height / 2 - height);
                }
                else
                {
                    Genter = new cxPoint3D(width / 2, length / 2, height / 2);
                }
                rotation.Z = rotation.Z == 180 ? rotation.Z += 180 : rotation.Z;
                var Part = AcadDoc.ModelSpace.AddBox(Genter.getPos(), width, length, height);
                //翻门，掩门才有门铰标注
                if ((sg.GoodsType.Contains("掩门") || sg.GoodsType.Contains("翻门")) && GoodsType != "上翻门")
                {
                    // Only this branch sorts, by numeric x and then y, so the chain runs in that
                    // order. An empty list draws no dimensions.
                    var List_0 = DrillData.Where(a => a.Name == "门铰孔").OrderBy(x => Convert.ToDouble(x.Transform.x)).ThenBy(y => Convert.ToDouble(y.Transform.y)).ToList();
                    // DrillTempZ carries the end of the previous dimension, so each new dimension
                    // starts where the last one stopped.
                    double DrillTempZ = 0;
                    int c = 0;
                    foreach (var item in List_0)
                    {
                        if (c == 0)
                        {
                            // The chain starts at the object's z. With ob z at 0 and holes at z
                            // 100 and 900, the dimensions read 0 to 100, 100 to 900, then 900 to
                            // the group top.
                            DrillTempZ = Convert.ToDouble(ob.Transform.z);
                        }
                        double[] XmaxPos = new double[3], ZmaxPos = new double[3], SecondPos = new double[3], ThirdPos = new double[3];
                        // ZmaxX is the line the dimension is drawn beside and x is the second
                        // coordinate; both are zeroed in the tatami cases.
                        double ZmaxX = 0,x=0;
                        //@开槽部件先不用在这里画
                        if (item.Name != "开槽")
                        {
                            cxDrill cxDrill0 = new cxDrill(item, 0);
                            cxDrill0.AcadDoc = AcadDoc;
                            var solid0 = cxDrill0.Draw();
                            // Holes are cut into the untransformed box, unlike in Draw, so they
                            // move with it at the end.
                            Part.Boolean(AcBooleanType.acSubtraction, solid0);
                        }
                        
                        double Zmax = 0;
                        // Normally z is the measured axis and the dimension sits 20 units beyond
                        // the hole's x.
                        Zmax = Convert.ToDouble(item.Transform.z);
                        ZmaxX = Convert.ToDouble(item.Transform.x);
                        //榻榻米标注
                        if (sg.GoodsType.Contains("榻榻米"))
                        {
                            // For "榻榻米" groups x becomes the measured axis, starting at sg.x, and
                            // the offset line drops to 0.
                            if (c == 0)
                            {
                                DrillTempZ = Convert.ToDouble(sg.Transform.x);
                            }
                            ZmaxX = 0; x = 0;
                            Zmax = Convert.ToDouble(item.Transform.x);
                            // For "右开" or "左开" the measured axis becomes y instead, starting at
                            // sg.y.
                            if (sg.OpenDir == "右开" || sg.OpenDir == "左开")
                            {
                                if (c == 0)
                                {
                                    // The pivot y drops by the group's y once, back to the
                                    // compose group's y.
                                    angle_O[1] -= Convert.ToDouble(sg.Transform.y);
                                    DrillTempZ = Convert.ToDouble(sg.Transform.y);
                                }
                                ZmaxX = 0; x = 0;
                                Zmax = Convert.ToDouble(item.Transform.y);
                            }
                        }
                        double[] FirstPos1 = new double[3];
                        double[] FirstPos = new double[3];
                        // FirstPos is built from this hole's value and FirstPos1 from the previous
                        // end, both on the ZmaxX line; they are the far ends of the two extension
                        // lines.
                        SetPoint.ConvertPoint(ZmaxX, x, Zmax, FirstPos);
                        SetPoint.ConvertPoint(ZmaxX, x, DrillTempZ, FirstPos1);

                        // XmaxPos and ZmaxPos sit 20 units out from the hole line and are the
                        // dimension's two definition points; ThirdPos, equal to ZmaxPos, is its
                        // text position.
                        SetPoint.ConvertPoint(ZmaxX+20, x, DrillTempZ, XmaxPos);
                        SetPoint.ConvertPoint(ZmaxX+20, x, 0, SecondPos);
                        SetPoint.ConvertPoint(ZmaxX+20, x, Zmax, ZmaxPos);
                        SetPoint.ConvertPoint(ZmaxX+20, x, Zmax, ThirdPos);
                        if (sg.GoodsType.Contains("榻榻米"))
                        {
                            // In tatami mode the coordinates swap: the measured value goes in the
                            // first slot and the offset line, 0 + 20, in the third, so the
                            // dimension runs along x at z = 20.
                            SetPoint.ConvertPoint(DrillTempZ, x, ZmaxX + 20, XmaxPos);
                            SetPoint.ConvertPoint(0, x, ZmaxX + 20, SecondPos);
                            SetPoint.ConvertPoint(Zmax, x, ZmaxX + 20, ZmaxPos);
                            SetPoint.ConvertPoint(Zmax, x, ZmaxX + 20, ThirdPos);
                            SetPoint.ConvertPoint(Zmax, x, ZmaxX, FirstPos);
                            SetPoint.ConvertPoint(DrillTempZ, x, ZmaxX, FirstPos1);
                            //右开|左开，两门页都要画标注
                            if (sg.OpenDir == "右开" || sg.OpenDir == "左开")
                            {
                                // Side-opening tatami doors put the measured value in the second
                                // slot. The definition points land at x = sg.x + 20 and z = 0, the
                                // extension lines run back to x = sg.x, and the text sits at z =
                                // 20.
                                double Addoffset = Convert.ToDouble(sg.Transform.x);
                                double Aa = 0;
                                SetPoint.ConvertPoint(x + 20+ Addoffset, DrillTempZ+ Aa, ZmaxX, XmaxPos);
                                SetPoint.ConvertPoint(x+Addoffset, 0+Aa, ZmaxX + 20, SecondPos);
                                SetPoint.ConvertPoint(x + 20+Addoffset, Zmax+Aa, ZmaxX, ZmaxPos);
                                SetPoint.ConvertPoint(x + Addoffset, Zmax+Aa, ZmaxX + 20, ThirdPos);
                                SetPoint.ConvertPoint(x+Addoffset, Zmax+Aa, ZmaxX , FirstPos);
                                SetPoint.ConvertPoint(x + Addoffset, DrillTempZ+Aa, ZmaxX , FirstPos1);
                            }
                        }
                        // AddDimAligned takes the two extension line origins and the text
                        // position. With ScaleFactor 20, the text height 1.0 and arrow size 1.0
                        // come out at 20 drawing units.
                        AcadDimAligned acadDimAligned = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                        acadDimAligned.TextHeight = 1.0;
                        acadDimAligned.ArrowheadSize = 1.0;
                        acadDimAligned.TextColor = ACAD_COLOR.acBlue;
                        acadDimAligned.TextFillColor = ACAD_COLOR.acBlue;
                        acadDimAligned.ScaleFactor = 20.0;
                        // Each dimension and both of its lines go through RotateMethod with the
                        // same pivot and angle.
                        BuiltMethod.RotateMethod(angle_O, angle, acadDimAligned);
                        AcadLine acadLine1 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, FirstPos1);
                        BuiltMethod.RotateMethod(angle_O, angle, acadLine1);
                        AcadLine acadLine2 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, FirstPos);
                        BuiltMethod.RotateMethod(angle_O, angle, acadLine2);
                        // After the last hole, a closing dimension runs to the group's far edge:
                        // sg.z + sg.height normally, sg.x + sg.width for tatami, sg.y + sg.length
                        // for side-opening tatami. For example, sg.z 0 and height 1000 with the
                        // last hole at 900 give 900 to 1000.
                        if (c==List_0.Count-1)
                        {
                            // Setting DrillTempZ here makes the closing dimension start at the
                            // last hole.
                            DrillTempZ = Zmax;
                            double[] FirstPos2 = new double[3];
                            SetPoint.ConvertPoint(ZmaxX, x, DrillTempZ, FirstPos2);
                            double[] FirstPos3 = new double[3];
                            SetPoint.ConvertPoint(ZmaxX, x, Convert.ToDouble(sg.Transform.height) + Convert.ToDouble(sg.Transform.z), FirstPos3);
                            SetPoint.ConvertPoint(ZmaxX + 20, x, DrillTempZ, XmaxPos);
                            SetPoint.ConvertPoint(ZmaxX + 20, x, 0, SecondPos);
                            SetPoint.ConvertPoint(ZmaxX + 20, x, Convert.ToDouble(sg.Transform.height) + Convert.ToDouble(sg.Transform.z), ZmaxPos);
                            SetPoint.ConvertPoint(ZmaxX + 20, x, Zmax, ThirdPos);
                            if (sg.GoodsType.Contains("榻榻米"))
                            {
                                SetPoint.ConvertPoint(DrillTempZ, x, ZmaxX + 20, XmaxPos);
                                SetPoint.ConvertPoint(0, x, ZmaxX + 20, SecondPos);
                                SetPoint.ConvertPoint(Convert.ToDouble(sg.Transform.x) + Convert.ToDouble(sg.Transform.width), x, ZmaxX + 20, ZmaxPos);
                                SetPoint.ConvertPoint(Zmax, x, ZmaxX + 20, ThirdPos);
                                SetPoint.ConvertPoint(DrillTempZ, x, ZmaxX, FirstPos2);
                                SetPoint.ConvertPoint(Convert.ToDouble(sg.Transform.x) + Convert.ToDouble(sg.Transform.width), x, ZmaxX, FirstPos3);
                                if (sg.OpenDir == "右开" || sg.OpenDir == "左开")
                                {
                                    double Addoffset1 = Convert.ToDouble(sg.Transform.x);
                                    double Aa1 = 0;
                                    SetPoint.ConvertPoint(x+ Addoffset1, DrillTempZ+Aa1, ZmaxX + 20, XmaxPos);
                                    SetPoint.ConvertPoint(x + Addoffset1, 0 + Aa1, ZmaxX + 20, SecondPos);
                                    SetPoint.ConvertPoint(x+Addoffset1, Convert.ToDouble(sg.Transform.y) + Convert.ToDouble(sg.Transform.length) + Aa1, ZmaxX + 20, ZmaxPos);
                                    SetPoint.ConvertPoint(x+ Addoffset1, Zmax+Aa1, ZmaxX + 20, ThirdPos);
                                    SetPoint.ConvertPoint(x+ Addoffset1, DrillTempZ+Aa1, ZmaxX, FirstPos2);
                                    SetPoint.ConvertPoint(x + Addoffset1, Convert.ToDouble(sg.Transform.y) + Convert.ToDouble(sg.Transform.length) + Aa1, ZmaxX, FirstPos3);

                                }
                            }
                            AcadDimAligned acadDimAligned0 = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                            acadDimAligned0.TextHeight = 1.0;
                            acadDimAligned0.ArrowheadSize = 1.0;
                            acadDimAligned0.TextColor = ACAD_COLOR.acBlue;
                            acadDimAligned0.TextFillColor = ACAD_COLOR.acBlue;
                            acadDimAligned0.ScaleFactor = 20.0;
                            BuiltMethod.RotateMethod(angle_O, angle, acadDimAligned0);
                            AcadLine jx1 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, FirstPos2);
                            BuiltMethod.RotateMethod(angle_O, angle, jx1);
                            AcadLine jx2 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, FirstPos3);
                            BuiltMethod.RotateMethod(angle_O, angle, jx2);
                        }
                        // Moves the chain start to this hole for the next pass.
                        DrillTempZ = Zmax;
                        c++;
                    }

                }
                //翻门，掩门才有门铰标注
                if ((sg.GoodsType.Contains("掩门") || sg.GoodsType.Contains("翻门")) && GoodsType == "上翻门")
                {
                    // This "上翻门" branch keeps DrillData order unsorted, so the chain follows the
                    // order the holes are stored in.
                    var List_0 = DrillData.Where(a => a.Name == "门铰孔").ToList();
                    double DrillTempZ = 0;
                    int c = 0;
                    foreach (var item in List_0)
                    {
                        if (c == 0)
                        {
                           // The chain starts at sg.x and measures along x; the dimensions sit at
                           // the hole's z minus 20, with y fixed at 0.
                           DrillTempZ=Convert.ToDouble(sg.Transform.x);
                        }
                        double[] XmaxPos = new double[3], ZmaxPos = new double[3], SecondPos = new double[3], ThirdPos = new double[3];
                        double ZmaxX = 0;
                        if (item.Name != "开槽")
                        {
                            cxDrill cxDrill0 = new cxDrill(item, 0);
                            cxDrill0.AcadDoc = AcadDoc;
                            var solid0 = cxDrill0.Draw();
                            Part.Boolean(AcBooleanType.acSubtraction, solid0);
                        }
                       
                        double Zmax = 0;
                        Zmax = Convert.ToDouble(item.Transform.x);
                        ZmaxX = Convert.ToDouble(item.Transform.z);
                        // For "上开" the closing dimension ends at the group edge sg.x + sg.width;
                        // other open directions end at width + ob.Transform.x.
                        if (sg.OpenDir == "上开")
                        {
                            SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX-20, XmaxPos);
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ZmaxPos);
                            SetPoint.ConvertPoint(0, 0, ZmaxX - 20, SecondPos);
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ThirdPos);
                            // This branch colours with AppSetting.TaggingColor and does not pass
                            // its entities to RotateMethod.
                            AcadDimAligned acadDimAligned = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                            acadDimAligned.TextHeight = 1.0;
                            acadDimAligned.ArrowheadSize = 1.0;
                            acadDimAligned.TextColor = AppSetting.TaggingColor;
                            acadDimAligned.TextFillColor = AppSetting.TaggingColor;
                            acadDimAligned.ScaleFactor = 20.0;
                            double[] FirstPos = new double[3];
                            SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX, FirstPos);
                            AcadLine jx1 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, FirstPos);
                            double[] FirstPos1 = new double[3];
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, FirstPos1);
                            AcadLine jx2 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, FirstPos1);
                            // Closing dimension from the last hole to Endw; sg.x 0, width 800 and
                            // a last hole at 700 give 700 to 800.
                            if (c == List_0.Count - 1)
                            {
                                DrillTempZ = Zmax;
                                double Endw = Convert.ToDouble(sg.Transform.width) + Convert.ToDouble(sg.Transform.x);
                                SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX - 20, XmaxPos);
                                SetPoint.ConvertPoint(Endw, 0, ZmaxX - 20, ZmaxPos);
                                SetPoint.ConvertPoint(0, 0, ZmaxX - 20, SecondPos);
                                SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ThirdPos);
                                AcadDimAligned acadDimAligned1 = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                                acadDimAligned1.TextHeight = 1.0;
                                acadDimAligned1.ArrowheadSize = 1.0;
                                acadDimAligned1.TextColor = AppSetting.TaggingColor;
                                acadDimAligned1.TextFillColor = AppSetting.TaggingColor;
                                acadDimAligned1.ScaleFactor = 20.0;
                                double[] Lastpos0 = new double[3];
                                SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX, Lastpos0);
                                AcadLine jx3 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, Lastpos0);
                                double[] Lastpos1 = new double[3];
                                SetPoint.ConvertPoint(Endw, 0, ZmaxX - 20, Lastpos1);
                                AcadLine jx4 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, Lastpos1);
                            }
                        }
                        else
                        {
                            SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX - 20, XmaxPos);
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ZmaxPos);
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, SecondPos);
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ThirdPos);
                            AcadDimAligned acadDimAligned = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                            // The first dimension keeps size 1.0, while later ones use text 1.3
                            // and arrow 2.0, which at ScaleFactor 20 become 26 and 40 units.
                            if (c == 0)
                            {
                                acadDimAligned.TextHeight = 1.0;
                                acadDimAligned.ArrowheadSize = 1.0;
                            }
                            else
                            {
                                acadDimAligned.TextHeight = 1.3;
                                acadDimAligned.ArrowheadSize = 2.0;
                            }
                            acadDimAligned.TextColor = AppSetting.TaggingColor;
                            acadDimAligned.TextFillColor = AppSetting.TaggingColor;
                            acadDimAligned.ScaleFactor = 20.0;
                            double[] FirstPos = new double[3];
                            SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX, FirstPos);
                            AcadLine jx1 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, FirstPos);
                            double[] FirstPos1 = new double[3];
                            SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, FirstPos1);
                            AcadLine jx2 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, FirstPos1);
                            if (c == List_0.Count - 1)
                            {
                                DrillTempZ = Zmax;
                                // Endw uses the board's own width plus the object's x, so width
                                // 600 and ob x 100 end the chain at 700.
                                double Endw = Convert.ToDouble(width)+Convert.ToDouble(ob.Transform.x);
                                SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX - 20, XmaxPos);
                                SetPoint.ConvertPoint(Endw, 0, ZmaxX - 20, ZmaxPos);
                                SetPoint.ConvertPoint(0, 0, ZmaxX - 20, SecondPos);
                                SetPoint.ConvertPoint(Zmax, 0, ZmaxX - 20, ThirdPos);
                                AcadDimAligned acadDimAligned1 = this.AcadDoc.ModelSpace.AddDimAligned(XmaxPos, ZmaxPos, ThirdPos);
                                acadDimAligned1.TextHeight = 1.0;
                                acadDimAligned1.ArrowheadSize = 1.0;
                                acadDimAligned1.TextColor = AppSetting.TaggingColor;
                                acadDimAligned1.TextFillColor = AppSetting.TaggingColor;
                                acadDimAligned1.ScaleFactor = 20.0;
                                double[] Lastpos0 = new double[3];
                                SetPoint.ConvertPoint(DrillTempZ, 0, ZmaxX, Lastpos0);
                                AcadLine jx3 = this.AcadDoc.ModelSpace.AddLine(XmaxPos, Lastpos0);
                                double[] Lastpos1 = new double[3];
                                SetPoint.ConvertPoint(Endw, 0, ZmaxX - 20, Lastpos1);
                                AcadLine jx4 = this.AcadDoc.ModelSpace.AddLine(ZmaxPos, Lastpos1);
                            }
                        }
                        DrillTempZ = Zmax;
                        c++;
                    }

                }
                // Colouring comes after the cuts here, with the same last-match-wins rules as in
                // DrawDrill.
                if (Error_flag==false)
                {
                    foreach (XmlNode node in ColorSetNode)
                    {
                        string Name = node.Attributes["Name"].InnerText;
                        string g_Type = node.Attributes["GoodsType"].InnerText;
                        int R = Convert.ToInt32(node.Attributes["R"].InnerText);
                        int G = Convert.ToInt32(node.Attributes["G"].InnerText);
                        int B = Convert.ToInt32(node.Attributes["B"].InnerText);
                        if (g_Type == "" && Name != "")
                        {
                            if (name.Contains(Name))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                        else if (Name == "" && g_Type != "")
                        {
                            if (GoodsType.Contains(g_Type))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                        else if (Name != "" && g_Type != "")
                        {
                            if (name.Contains(Name) && GoodsType.Contains(g_Type))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                Part.TrueColor = color;
                            }
                        }
                    }
                }
               
                // Nothing in this method went through getTransform before this step, so the box is
                // the only object that uses the adjusted value.
                if (rotation.Z % 90 == 45 || rotation.Z % 90 == -45)
                {
                    rotation.Z = rotation.Z % 90 == 45 ? -rotation.Z : rotation.Z;
                }
                // The box, with its holes cut, is moved into place last; the dimensions and lines
                // are not moved by getTransform.
                Part.TransformBy(getTransform());



            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartPanel), "DrawDrill矩形板部件！" + ex.Message);
            }
        }
    }

}
