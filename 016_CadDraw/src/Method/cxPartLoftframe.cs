/*
 * Turns a part described by a 2D cross-section and a 3D path into an AutoCAD solid by sweeping the
 * section along the path. The constructor parses the semicolon-separated section and path strings
 * into Shape and Path and shifts the path by its minimum point. Draw and DrawDrill then run the
 * same sequence: build path and section polylines, reorient the section and place it on the path
 * start, extrude, stand the solid upright, add holes, park it at the origin and apply
 * getTransform. AcadDoc must be set before drawing; DrawDrill also reads ColorSetNode and
 * GoodsType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoCAD;
using Model;
using System.Xml;

namespace CadDraw.Method
{
    public class cxPartLoftframe : cxObjectPart
    {
        public int Side;
        public string Sect;
        public AcadDocument AcadDoc { get; set; }

        /// <summary>
        /// 放样路径，最小点为(0,0,0)
        /// </summary>
        public List<cxPoint3D> Path { get; set; }
        /// <summary>
        /// 放样截面
        /// </summary>
        public List<Position> Shape { get; set; }
        /// <summary>
        /// 部件截面宽度（构件模型中的截面宽度)
        /// </summary>
        public double SectWidth { get; set; }

        /// <summary>
        /// Colour table read only by DrawDrill. Every node must carry Name, GoodsType, R, G and B
        /// attributes, because all five are read before any match test.
        /// </summary>
        public XmlNodeList ColorSetNode { get; set; }

        /// <summary>
        /// Compared with "上翻门" to choose the rotation axis and the hole handling. DrawDrill also
        /// searches it with Contains, so a null value throws once a GoodsType rule is reached.
        /// </summary>
        public string GoodsType { get; set; }

        /// <summary>
        /// Read only by Draw: when true, each 门铰孔 drill is drawn as a separate solid beside the
        /// part.
        /// </summary>
        public bool DoorHinge { get; set; }

        /// <summary>
        /// When true, DrawDrill skips the colour table and the solid keeps its default colour.
        /// </summary>
        public bool Error_flag { get; set; }

        /// <summary>
        /// 0-闭合；1-不闭合
        /// </summary>
        public int closed = 0;
        /// <summary>
        /// getPart fills the shared part fields from obj before the section and path are parsed.
        /// Shape is read as "x,y" pairs and Path as "x,y,z" triples, both separated by ';'. An
        /// empty or short entry makes Convert or the array index throw here, outside any catch.
        /// </summary>
        public cxPartLoftframe(Model.Object obj, ComposeGroup cg, bool doorHinge = false)
        {
            DoorHinge = doorHinge;
            this.getPart(obj, this);
            this.SectWidth = obj.Transform.SectWidth;
            this.closed = obj.Transform.closed;

            this.Side = obj.Transform.Side;
            this.Sect = obj.Sect;
            Shape = new List<Position>();
            string[] a = obj.Transform.Shape.Split(';');
            // For names containing 楣板, the section comes from shapedata instead of Shape.
            if (obj.Name.Contains("楣板"))
            {
                a = obj.Transform.shapedata.Split(';');
            }
            for (int i = 0; i < a.Length; i++)
            {
                Position p = new Position();
                string[] b = a[i].Split(',');
                p.X = Convert.ToDouble(b[0]);
                p.Y = Convert.ToDouble(b[1]);
                Shape.Add(p);
            }

            this.Path = new List<cxPoint3D>();
            string pathstr = obj.Transform.pathdata;
            string[] path = pathstr.Split(';');
            for (int i = 0; i < path.Length; i++)
            {
                cxPoint3D p = new cxPoint3D();
                string[] s = path[i].Split(',');
                p.X = Convert.ToDouble(s[0]);
                p.Y = Convert.ToDouble(s[1]);
                p.Z = Convert.ToDouble(s[2]);
                Path.Add(p);
            }
            // getMinPt's point is subtracted from each path point in place, so the path keeps its
            // shape and only moves.
            cxPoint3D minPt = cxObject.getMinPt(Path);
            for (int i = 0; i < Path.Count; i++)
            {
                Path[i].X -= minPt.X;
                Path[i].Y -= minPt.Y;
                Path[i].Z -= minPt.Z;
            }
        }

        /// <summary>
        /// Unlike DrawDrill, this applies no colour table and adds hinge holes only as separate
        /// solids.
        /// </summary>
        public override void Draw()
        {
            //构件路径
            Acad3DPolyline polyPath = null;
            Acad3DPolyline polyShape = null;
            AcadRegion profile = null;
            try
            {
                // Section points become xyz triples with z = 0. For 罗马柱 each X is cut to two
                // thirds, so X = 30 becomes 20.
                double[] shape = new double[this.Shape.Count * 3];
                for (int i = 0; i < this.Shape.Count; i++)
                {
                    shape[i * 3] = this.Shape[i].X;
                    if (this.name.Contains("罗马柱"))
                        shape[i * 3] -= (this.Shape[i].X / 3);
                    shape[i * 3 + 1] = this.Shape[i].Y;
                    shape[i * 3 + 2] = 0;
                }

                double[] path = new double[this.Path.Count * 3];
                // b lifts the path so its first vertex sits at Z = height; height 720 with
                // Path[0].Z 0 gives b = 720. X is negated to mirror the path, and Y is kept.
                double b = this.height - this.Path[0].Z;
                //构件中的路径需要调整一下位置
                for (int i = 0; i < this.Path.Count; i++)
                {
                    path[i * 3] = -this.Path[i].X;
                    path[i * 3 + 1] = this.Path[i].Y;
                    path[i * 3 + 2] = this.Path[i].Z + b;
                }

                //首先绘制构件模型的路径
                polyPath = this.AcadDoc.ModelSpace.Add3DPoly(path);
                if (this.closed == 1)
                    polyPath.Closed = true;
                // flag becomes 1 when the first two path vertices differ in X, meaning the path
                // starts by running along X. Path needs at least two points, or path[3] throws and
                // the catch logs it.
                int flag = 0;
                if (path[0] - path[3] != 0)
                    flag = 1;

                // Moves the section out of the XY plane. With flag 0, (x,y,0) becomes (x,0,y) in
                // the XZ plane; with flag 1 it becomes (0,−1.5x,y) in the YZ plane. For x = 10, y
                // = 5: flag 0 gives (10,0,5) and flag 1 gives (0,−15,5).
                for (int i = 0; i < shape.Length; i += 3)
                {
                    double a = shape[i + 2];
                    if (flag == 0)
                    {
                        shape[i + 2] = shape[i + 1];
                        shape[i + 1] = a;

                    }
                    else
                    {
                        shape[i + 2] = shape[i + 1];
                        shape[i + 1] = a;
                        a = shape[i];
                        shape[i] = shape[i + 1];
                        shape[i + 1] = -a - (a / 2);
                    }
                }

                //将截面中点都放样至第一个点顶点上
                double xMax = -9999999;
                double yMax = -9999999;
                double zMax = -9999999;
                double xMin = 9999999;
                double yMin = 9999999;
                double zMin = 9999999;
                for (int i = 0; i < shape.Length; i += 3)
                {
                    // Each X is replaced by −|X|·√2, so with flag 0 x = 10 becomes about −14.14;
                    // with flag 1, X is already 0 and stays 0. The same pass records the min and
                    // max of each axis.
                    shape[i] = Math.Sqrt(shape[i] * shape[i] + shape[i] * shape[i]);
                    shape[i] = -shape[i];

                    if (shape[i] > xMax)
                        xMax = shape[i];
                    if (shape[i + 1] > yMax)
                        yMax = shape[i + 1];
                    if (shape[i + 2] > zMax)
                        zMax = shape[i + 2];

                    if (shape[i] < xMin)
                        xMin = shape[i];
                    if (shape[i + 1] < yMin)
                        yMin = shape[i + 1];
                    if (shape[i + 2] < zMin)
                        zMin = shape[i + 2];
                }
                // Mirrors the section inside its own box, using v' = max + min − v. Z is always
                // mirrored, plus X for flag 0 or Y for flag 1. With zMin 0 and zMax 18, z = 5
                // becomes 13.
                for (int i = 0; i < shape.Length; i += 3)
                {
                    if (flag == 0)
                    {
                        shape[i] = xMax + xMin - shape[i];
                    }
                    else
                    {
                        shape[i + 1] = yMax + yMin - shape[i + 1];
                    }
                    shape[i + 2] = zMax + zMin - shape[i + 2];
                }
                polyShape = AcadDoc.ModelSpace.Add3DPoly(shape);
                polyShape.Closed = true;

                // basePt is the point later moved onto the path start. It takes xMin as measured
                // before the mirror, plus the first vertex's Y and Z. For 楣板, its X comes from
                // getMinPt of the raw Shape, and position.X is lowered by a third of that value
                // again on every draw call.
                cxPoint3D p = cxObject.getMinPt(Shape);
                double[] basePt = { 0, 0, 0 };
                basePt[0] = xMin;
                if (this.name.Contains("楣板"))
                {
                    basePt[0] = p.X;
                    this.position.X -= (p.X / 3);
                }
                basePt[1] = shape[1];
                basePt[2] = shape[2];

                double[] movePt = new double[3];
                // movePt is the first stored path point with the same b lift; its X is Path[0].X
                // as stored, not the negated value written into path.
                this.Path[0].getPos(movePt);
                movePt[2] += b;

                // X1/Y1 and X2/Y2 collect the minimum and maximum X and Y of the negated path
                // array.
                double X1 = 9999999;
                double Y1 = 9999999;
                double X2 = -999999;
                double Y2 = -999999;

                for (int i = 0; i < path.Length; i += 3)
                {
                    if (path[i] < X1)
                    {
                        X1 = path[i];
                    }
                    if (path[i] > X2)
                    {
                        X2 = path[i];
                    }
                    if (path[i + 1] < Y1)
                    {
                        Y1 = path[i + 1];
                    }
                    if (path[i + 1] > Y2)
                    {
                        Y2 = path[i + 1];
                    }
                }

                // When the path start exactly equals one corner of that box, the section is turned
                // about basePt by ±45° or ±135°. A start matching no corner, or any 罗马柱, leaves it
                // unrotated.
                if (!this.name.Contains("罗马柱"))
                {
                    if (movePt[0] == X1 && movePt[1] == Y1)
                    {
                        polyShape.Rotate(basePt, Math.PI / 4);
                    }
                    else if (movePt[0] == X1 && movePt[1] == Y2)
                    {
                        polyShape.Rotate(basePt, -Math.PI / 4);
                    }
                    else if (movePt[0] == X2 && movePt[1] == Y2)
                    {
                        polyShape.Rotate(basePt, -Math.PI * 3 / 4);
                    }
                    else if (movePt[0] == X2 && movePt[1] == Y1)
                    {
                        polyShape.Rotate(basePt, Math.PI * 3 / 4);
                    }
                }

                //需要将模型上的截面也移动到构件的路径线的起点上去
                polyShape.Move(basePt, movePt);

                Acad3DPolyline[] profiles = new Acad3DPolyline[1];
                profiles[0] = polyShape;
                // AddRegion turns the closed section polyline into regions, and only the first
                // returned region is swept along polyPath.
                profile = this.AcadDoc.ModelSpace.AddRegion(profiles)[0];
                Acad3DSolid box = this.AcadDoc.ModelSpace.AddExtrudedSolidAlongPath(profile, polyPath);

                //将方向摆正
                double[] positionPoint = new double[3];
                // The solid is turned 90° about an axis through movePt with Y forced to Y2. For
                // 上翻门 the axis runs toward the last path vertex; otherwise its second point is
                // movePt shifted by width in X.
                Model.SetPoint.ConvertPoint(path[path.Length - 3], path[path.Length - 2], path[path.Length - 1], positionPoint);
                positionPoint[1] = Y2;
                movePt[1] = Y2;
                if (this.GoodsType == "上翻门")
                {
                    box.Rotate3D(movePt, positionPoint, Math.PI / 2);
                }
                else
                {
                    Model.SetPoint.ConvertPoint(movePt[0] + this.width, movePt[1], movePt[2], positionPoint);
                    box.Rotate3D(movePt, positionPoint, Math.PI / 2);
                }
                // For 玻璃抽边框, position.Z is raised by height on every call, before getTransform is
                // used below.
                if (this.name.Contains("玻璃抽边框"))
                    this.position.Z += height;
#region 门铰开孔
                // Hinge holes here are not subtracted: each 门铰孔 drill is built from its x0,y0,z0
                // point and placed by getTransform as its own solid.
                if (DoorHinge)
                {
                    foreach (Drill drl in this.DrillData)
                    {
                        if (drl.Name == "门铰孔")
                        {
                            cxDrill drill = new cxDrill(drl);
                            drill.AcadDoc = this.AcadDoc;
                            Acad3DSolid solid = drill.Draw();
                            solid.TransformBy(this.getTransform());
                        }
                    }
                }
#endregion

                object minPoint;
                object maxPoint;
                double[] basePoint = new double[3];
                basePoint[0] = 0;
                basePoint[1] = 0;
                basePoint[2] = 0;
                // Moves the solid so its bounding-box minimum X and Y land on the origin (the
                // maximum for 罗马柱). Z does not change because both Z values are 0.
                box.GetBoundingBox(out minPoint, out maxPoint);
                double[] movePoint = new double[3];
                movePoint[0] = ((double[])minPoint)[0];
                movePoint[1] = ((double[])minPoint)[1];
                if (this.name.Contains("罗马柱"))
                {
                    movePoint[0] = ((double[])maxPoint)[0];
                    movePoint[1] = ((double[])maxPoint)[1];
                }
                movePoint[2] = 0;
                box.Move(movePoint, basePoint);

                //删除两个有限线段的模型
                polyPath.Delete();
                // The path, region and section outlines are removed so only the solid stays in
                // model space before getTransform places it.
                profile.Delete();
                polyShape.Delete();
                //进行空间变换
                box.TransformBy(this.getTransform());
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller gets no signal; a solid made
                // before the failure stays in the drawing.
                if (polyPath != null)
                    polyPath.Delete();
                if (polyShape != null)
                    polyShape.Delete();
                LogHelper.WriteLog(typeof(cxPartLoftframe), "Draw垂直放样部件！" + e.Message);
            }
        }

        /// <summary>
        /// Repeats Draw's sweep step for step, then applies the colour table, cuts holes and slots,
        /// and places the solid. It ignores DoorHinge.
        /// </summary>
        public void DrawDrill()
        {
            //构件路径
            Acad3DPolyline polyPath = null;
            Acad3DPolyline polyShape = null;
            AcadRegion profile = null;
            try
            {
                // The steps up to the upright rotation match Draw, including the flag choice, the
                // section swap and mirror, and the corner rotation.
                double[] shape = new double[this.Shape.Count * 3];
                for (int i = 0; i < this.Shape.Count; i++)
                {
                    shape[i * 3] = this.Shape[i].X;
                    if (this.name.Contains("罗马柱"))
                        shape[i * 3] -= (this.Shape[i].X / 3);
                    shape[i * 3 + 1] = this.Shape[i].Y;
                    shape[i * 3 + 2] = 0;
                }

                double[] path = new double[this.Path.Count * 3];
                double b = this.height - this.Path[0].Z;
                //构件中的路径需要调整一下位置
                for (int i = 0; i < this.Path.Count; i++)
                {
                    path[i * 3] = -this.Path[i].X;
                    path[i * 3 + 1] = this.Path[i].Y;
                    path[i * 3 + 2] = this.Path[i].Z + b;
                }

                //首先绘制构件模型的路径
                polyPath = this.AcadDoc.ModelSpace.Add3DPoly(path);
                if (this.closed == 1)
                    polyPath.Closed = true;
                int flag = 0;
                if (path[0] - path[3] != 0)
                    flag = 1;

                for (int i = 0; i < shape.Length; i += 3)
                {
                    double a = shape[i + 2];
                    if (flag == 0)
                    {
                        shape[i + 2] = shape[i + 1];
                        shape[i + 1] = a;

                    }
                    else
                    {
                        shape[i + 2] = shape[i + 1];
                        shape[i + 1] = a;
                        a = shape[i];
                        shape[i] = shape[i + 1];
                        shape[i + 1] = -a - (a / 2);
                    }
                }

                //将截面中点都放样至第一个点顶点上
                double xMax = -9999999;
                double yMax = -9999999;
                double zMax = -9999999;
                double xMin = 9999999;
                double yMin = 9999999;
                double zMin = 9999999;
                for (int i = 0; i < shape.Length; i += 3)
                {
                    shape[i] = Math.Sqrt(shape[i] * shape[i] + shape[i] * shape[i]);
                    shape[i] = -shape[i];

                    if (shape[i] > xMax)
                        xMax = shape[i];
                    if (shape[i + 1] > yMax)
                        yMax = shape[i + 1];
                    if (shape[i + 2] > zMax)
                        zMax = shape[i + 2];

                    if (shape[i] < xMin)
                        xMin = shape[i];
                    if (shape[i + 1] < yMin)
                        yMin = shape[i + 1];
                    if (shape[i + 2] < zMin)
                        zMin = shape[i + 2];
                }
                for (int i = 0; i < shape.Length; i += 3)
                {
                    if (flag == 0)
                    {
                        shape[i] = xMax + xMin - shape[i];
                    }
                    else
                    {
                        shape[i + 1] = yMax + yMin - shape[i + 1];
                    }
                    shape[i + 2] = zMax + zMin - shape[i + 2];
                }
                polyShape = AcadDoc.ModelSpace.Add3DPoly(shape);
                polyShape.Closed = true;

                cxPoint3D p = cxObject.getMinPt(Shape);
                double[] basePt = { 0, 0, 0 };
                basePt[0] = xMin;
                if (this.name.Contains("楣板"))
                {
                    basePt[0] = p.X;
                    this.position.X -= (p.X / 3);
                }
                basePt[1] = shape[1];
                basePt[2] = shape[2];

                double[] movePt = new double[3];
                this.Path[0].getPos(movePt);
                movePt[2] += b;

                double X1 = 9999999;
                double Y1 = 9999999;
                double X2 = -999999;
                double Y2 = -999999;

                for (int i = 0; i < path.Length; i += 3)
                {
                    if (path[i] < X1)
                    {
                        X1 = path[i];
                    }
                    if (path[i] > X2)
                    {
                        X2 = path[i];
                    }
                    if (path[i + 1] < Y1)
                    {
                        Y1 = path[i + 1];
                    }
                    if (path[i + 1] > Y2)
                    {
                        Y2 = path[i + 1];
                    }
                }

                if (!this.name.Contains("罗马柱"))
                {
                    if (movePt[0] == X1 && movePt[1] == Y1)
                    {
                        polyShape.Rotate(basePt, Math.PI / 4);
                    }
                    else if (movePt[0] == X1 && movePt[1] == Y2)
                    {
                        polyShape.Rotate(basePt, -Math.PI / 4);
                    }
                    else if (movePt[0] == X2 && movePt[1] == Y2)
                    {
                        polyShape.Rotate(basePt, -Math.PI * 3 / 4);
                    }
                    else if (movePt[0] == X2 && movePt[1] == Y1)
                    {
                        polyShape.Rotate(basePt, Math.PI * 3 / 4);
                    }
                }

                //需要将模型上的截面也移动到构件的路径线的起点上去
                polyShape.Move(basePt, movePt);

                Acad3DPolyline[] profiles = new Acad3DPolyline[1];
                profiles[0] = polyShape;
                profile = this.AcadDoc.ModelSpace.AddRegion(profiles)[0];
                Acad3DSolid box = this.AcadDoc.ModelSpace.AddExtrudedSolidAlongPath(profile, polyPath);


                //将方向摆正
                double[] positionPoint = new double[3];
                Model.SetPoint.ConvertPoint(path[path.Length - 3], path[path.Length - 2], path[path.Length - 1], positionPoint);
                positionPoint[1] = Y2;
                movePt[1] = Y2;
                if (this.GoodsType == "上翻门")
                {
                    box.Rotate3D(movePt, positionPoint, Math.PI / 2);
                }
                else
                {
                    Model.SetPoint.ConvertPoint(movePt[0] + this.width, movePt[1], movePt[2], positionPoint);
                    box.Rotate3D(movePt, positionPoint, Math.PI / 2);
                }
                if (this.name.Contains("玻璃抽边框"))
                    this.position.Z += height;

                /*使用xml文件中颜色表设置部件闭合模型颜色*/
                if (!Error_flag)
                {
                    // Nodes are tried in order and each match overwrites the colour, so the last
                    // matching node wins. A node with only Name matches part names containing it,
                    // and one with only GoodsType matches GoodsType. A node with both needs both
                    // to match; a node with neither is ignored.
                    foreach (XmlNode colorNode in this.ColorSetNode)
                    {
                        string ColorSetName = colorNode.Attributes["Name"].InnerText;
                        string ColorSetGoodtype = colorNode.Attributes["GoodsType"].InnerText;
                        // R, G and B are converted before any test, so a non-numeric value throws
                        // even for a node that would not match. The catch then logs it, and no
                        // holes are cut.
                        int R = Convert.ToInt32(colorNode.Attributes["R"].InnerText);
                        int G = Convert.ToInt32(colorNode.Attributes["G"].InnerText);
                        int B = Convert.ToInt32(colorNode.Attributes["B"].InnerText);
                        if (ColorSetGoodtype == "" && ColorSetName != "")
                        {
                            if (this.name.Contains(ColorSetName))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                box.TrueColor = color;
                            }
                        }
                        else if (ColorSetName == "" && ColorSetGoodtype != "")
                        {
                            if (GoodsType.Contains(ColorSetGoodtype))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                box.TrueColor = color;
                            }

                        }
                        else if (ColorSetName != "" && ColorSetGoodtype != "")
                        {

                            if (this.name.Contains(ColorSetName) && GoodsType.Contains(ColorSetGoodtype))
                            {
                                AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                color.SetRGB(R, G, B);
                                box.TrueColor = color;
                            }
                        }
                    }
                }

                //门铰开孔
                foreach (Drill drl in this.DrillData)
                {
                    // Every drill other than 开槽 is drawn. For 上翻门 it is subtracted from the box
                    // untransformed, before the box is moved and placed; otherwise getTransform
                    // places it as a separate solid.
                    if (drl.Name != "开槽")
                    {
                        cxDrill drill = new cxDrill(drl);
                        drill.AcadDoc = this.AcadDoc;
                        Acad3DSolid solid = drill.Draw();
                        if (this.GoodsType != "上翻门")
                        {
                            solid.TransformBy(this.getTransform());

                        }
                        else
                        {
                            box.Boolean(AcBooleanType.acSubtraction, solid);
                        }
                    }
                }

                // This foreach casts each DrillData entry to SpecialDrill. Only 开槽 entries are
                // cut, each by a solid from DrawSlotting given the part's width, height and
                // length.
                foreach (SpecialDrill specialDrill in this.DrillData)
                {
                    if (specialDrill.Name == "开槽")
                    {
                        cxSpecialDrill Sdrill = new cxSpecialDrill(specialDrill);
                        Sdrill.AcadDoc = this.AcadDoc;
                        Acad3DSolid solid = Sdrill.DrawSlotting(this.width,this.height,this.length);
                        box.Boolean(AcBooleanType.acSubtraction, solid);

                    }
                }
                object minPoint;
                object maxPoint;
                double[] basePoint = new double[3];
                basePoint[0] = 0;
                basePoint[1] = 0;
                basePoint[2] = 0;
                // Same origin placement as Draw, done after the cuts so the bounding box includes
                // them.
                box.GetBoundingBox(out minPoint, out maxPoint);
                double[] movePoint = new double[3];
                movePoint[0] = ((double[])minPoint)[0];
                movePoint[1] = ((double[])minPoint)[1];
                if (this.name.Contains("罗马柱"))
                {
                    movePoint[0] = ((double[])maxPoint)[0];
                    movePoint[1] = ((double[])maxPoint)[1];
                }
                movePoint[2] = 0;
                box.Move(movePoint, basePoint);


                //删除两个有限线段的模型
                polyPath.Delete();
                profile.Delete();
                polyShape.Delete();
                //进行空间变换
                box.TransformBy(this.getTransform());
            }
            catch (Exception e)
            {
                // The error is logged with the DrawDrill prefix and not rethrown.
                if (polyPath != null)
                    polyPath.Delete();
                LogHelper.WriteLog(typeof(cxPartLoftframe), "DrawDrill垂直放样部件！" + e.Message);
            }
        }
    }
}
