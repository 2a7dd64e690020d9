/*
 * Builds a 3D lofted part by sweeping a closed cross-section profile along a path in AutoCAD model
 * space. The constructor parses the profile (Shape) and path (Path) from semicolon-separated "x,y"
 * strings. Draw and DrawDrill then lay the profile in the XZ plane, rotate it by the direction of
 * the first path segment and the winding, move it to the path start and extrude it along the path
 * before applying getTransform(). DrawDrill also subtracts drill and slot solids and colours the
 * result from ColorSetNode. AcadDoc and GoodsType must be set before any draw method runs.
 */
using AutoCAD;
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

namespace CadDraw.Method
{
    public class cxPartLoft : cxObjectPart
    {
        /// <summary>
        /// A value of 1 marks the path as closed. Every other value is treated as open, which
        /// changes the path polyline and the profile rotation step.
        /// </summary>
        public int closed = 0;

        /// <summary>
        /// getPart runs before Parent is assigned. CgName reads parent.Parent.name, so both parent
        /// and its Parent must be non-null.
        /// </summary>
        public cxPartLoft(Model.Object obj, Model.cxObject parent, bool doorHinge = false)
        {
            DoorHinge = doorHinge;
            getPart(obj, this);
            this.Parent = parent;

            CgName = parent.Parent.name;

            SectWidth = obj.Transform.SectWidth;
            closed = obj.Transform.closed;
            Side = obj.Transform.Side;
            Sect = obj.Sect;

            Shape = new List<Position>();
            string[] valueString = obj.Transform.shapedata.Split(';');

            for (int i = 0; i < valueString.Length; i++)
            {
                Position pos = new Position();
                string[] value = valueString[i].Split(',');
                pos.X = Convert.ToDouble(value[0]);
                pos.Y = Convert.ToDouble(value[1]);
                Shape.Add(pos);
            }

            Path = new List<cxPoint3D>();

            // Path is parsed only when pathdata is non-null, otherwise it stays empty. Only X and
            // Y are assigned, so the path is planar.
            string path = obj.Transform.pathdata;

            if (path != null)
            {
                string[] path_arr = path.Split(';');

                for (int i = 0; i < path_arr.Length; i++)
                {
                    cxPoint3D cxpoint = new cxPoint3D();
                    string[] value = path_arr[i].Split(',');
                    cxpoint.X = Convert.ToDouble(value[0]);
                    cxpoint.Y = Convert.ToDouble(value[1]);
                    Path.Add(cxpoint);
                }
            }

            // FinishShape is filled by getShape2 from the same Transform.shapedata string used for
            // Shape. obj.FinishShape only decides whether that happens.
            FinishShape = new List<Position>();
            if (obj.FinishShape != null)
            {
                string shapedata = obj.Transform.shapedata;
                BuiltMethod.getShape2(shapedata, FinishShape, false, 0d, 0d);
            }
        }

        /// <summary>
        /// Sweeps the profile along the path and leaves one solid, plus door-hinge drill solids
        /// when DoorHinge is set. Path needs at least two points, because the angle step reads b[3]
        /// and b[4]. Any failure is logged and swallowed, so the caller sees no error.
        /// </summary>
        public override void Draw()
        {
            try
            {
                // The path is flattened into x,y,0 triplets, the flat array form Add3DPoly takes.
                double[] b = new double[Path.Count * 3];

                for (int i = 0; i < Path.Count; i++)
                {
                    b[i * 3] = Path[i].X;
                    b[i * 3 + 1] = Path[i].Y;
                    b[i * 3 + 2] = 0;
                }

                Acad3DPolyline path = AcadDoc.ModelSpace.Add3DPoly(b); //将截面路径转为pline
                if (closed == 1)
                {
                    path.Closed = true;
                }

                // Profile X stays X and profile Y becomes Z, so the section stands upright in the
                // XZ plane before it is rotated.
                double[] pts = new double[Shape.Count * 3];
                for (int i = 0; i < Shape.Count; i++)
                {
                    pts[i * 3] = Shape[i].X;
                    pts[i * 3 + 1] = 0;
                    pts[i * 3 + 2] = Shape[i].Y;
                }

                // Only minX, minZ and maxZ are used later. The sentinels cap the coordinate range
                // at ±9999999.
                double minX = 9999999;
                double maxX = -9999999;
                double minY = 9999999;
                double maxY = -9999999;
                double minZ = 9999999;
                double maxZ = -9999999;

                for (int i = 0; i < pts.Length; i += 3)
                {
                    if (pts[i] > maxX)
                    {
                        maxX = pts[i];
                    }
                    if (pts[i] < minX)
                    {
                        minX = pts[i];
                    }
                    if (pts[i + 1] > maxY)
                    {
                        maxY = pts[i + 1];
                    }
                    if (pts[i + 1] < minY)
                    {
                        minY = pts[i + 1];
                    }
                    if (pts[i + 2] > maxZ)
                    {
                        maxZ = pts[i + 2];
                    }
                    if (pts[i + 2] < minZ)
                    {
                        minZ = pts[i + 2];
                    }
                }

                int a = 0;
                // Mirrors each Z within its own range, z' = maxZ + minZ − z. For example, with Z
                // from 0 to 20, a vertex at 5 moves to 15. a ends as the flat index of the first
                // vertex after vertex 0 whose X equals minX, or 0 if there is none.
                for (int j = 0; j < pts.Length; j += 3)
                {
                    pts[j + 2] = maxZ + minZ - pts[j + 2];
                    if (pts[j] == minX && a == 0) a = j;
                }

                // Rotates the vertex order so the polyline starts at index a. count is the number
                // of doubles copied in the first loop. For example, with four vertices and a = 6
                // the order becomes v2, v3, v0, v1, so path1[0] is a minX vertex.
                double[] pt = new double[pts.Length];
                int count = 0;
                for (int k = a; k < pts.Length; k += 3)
                {
                    pt[k - a] = pts[k];
                    pt[k - a + 1] = pts[k + 1];
                    pt[k - a + 2] = pts[k + 2];
                    count += 3;
                }
                for (int n = 0; n < a; n += 3)
                {
                    pt[count + n] = pts[n];
                    pt[count + n + 1] = pts[n + 1];
                    pt[count + n + 2] = pts[n + 2];
                }
                Acad3DPolyline path1 = AcadDoc.ModelSpace.Add3DPoly(pt); //将截面路径转为pline
                path1.Closed = true;

                // Only the signs of these two areas are tested below.
                double area_p = BuiltMethod.get_pline_area(pt);
                double area_path = BuiltMethod.get_pline_area(b);

                // For a closed path with negative area and a positive profile area, the path order
                // is reversed but its first vertex is kept: v0, v3, v2, v1 for four points. Only
                // the angle and area steps use this new b. The path polyline was already built
                // from the original order.
                if (closed == 1 && area_path < 0 && area_p > 0)
                {
                    double[] arr_path = new double[b.Length];
                    for (int m = 0; m < b.Length / 3; m++)
                    {
                        if (m == 0)
                        {
                            arr_path[0] = b[0];
                            arr_path[1] = b[1];
                            arr_path[2] = b[2];
                        }
                        else
                        {
                            arr_path[3 * m] = b[b.Length - 3 * m];
                            arr_path[3 * m + 1] = b[b.Length - 3 * m + 1];
                            arr_path[3 * m + 2] = b[b.Length - 3 * m + 2];
                        }
                    }
                    b = arr_path;
                }
                area_path = BuiltMethod.get_pline_area(b);
                double[] point = new double[3];
                // Direction of the first path segment. A positive path area sets flag to −1. The
                // profile is then turned ±45° for a closed path or ±90° for an open one. For
                // example, a segment along +X (angle 0) on an open path with area ≤ 0 gives +90°.
                double angle = Math.Atan2(b[4] - b[1], b[3] - b[0]);
                int flag = 1;
                if (area_path > 0)
                    flag = -1;
                else
                    flag = 1;
                if (closed == 1)
                    angle = angle + flag * Math.PI / 4;
                else
                    angle = angle + flag * Math.PI / 2;

                // With Side −1, "台面" goods (unless the name contains "吸塑收边线") and any "吸塑台面" goods
                // get a further 180° turn.
                if (Side == -1 && ((GoodsType.Contains("台面") && !this.name.Contains("吸塑收边线")) || GoodsType.Contains("吸塑台面")))
                    angle = angle + Math.PI;

                // This test runs after the previous one, so a part matching both ends with the two
                // half-turns cancelling.
                if ((this.Sect == "矩形截面" && Side == -1 && area_path < 0) || (GoodsType.Contains("角线") && Path.Count <= 2))
                {
                    angle = angle - Math.PI;
                }

                // The pivot is the reordered profile's first vertex, one that lies at minX.
                point = path1[0];

                path1.Rotate(point, angle);
                // Move translates by Path[0] minus the point getMinPt returns for Shape. For
                // "吸塑台面" goods, that point's X is replaced by the negative of getMaxPt(Shape).X.
                Position pt_45 = cxObject.getMinPt(Shape);
                double[] b_45 = new double[3];
                pt_45.getPos(b_45);
                double[] a_45 = new double[3];
                Path[0].getPos(a_45);
                if (GoodsType.Contains("吸塑台面"))
                {
                    b_45[0] = -cxObject.getMaxPt(Shape).X;
                }
                path1.Move(b_45, a_45);

                Acad3DPolyline[] pl_arr = new Acad3DPolyline[1];
                pl_arr[0] = path1;
                // The first region built from the closed profile is swept along the path polyline.
                // The three helper entities are then deleted, so only the solid stays in model
                // space.
                AcadRegion region = (AcadRegion)AcadDoc.ModelSpace.AddRegion(pl_arr)[0];
                Acad3DSolid solids = AcadDoc.ModelSpace.AddExtrudedSolidAlongPath(region, path);

                path.Delete();
                region.Delete();
                path1.Delete();

                // Hinge holes named "门铰孔" are drawn as separate solids with the same transform.
                // They are not subtracted from the part.
                if (DoorHinge)
                {
                    foreach (Drill drill in DrillData)
                    {
                        if (drill.Name == "门铰孔")
                        {
                            cxDrill d = new cxDrill(drill, 0);
                            d.AcadDoc = AcadDoc;
                            Acad3DSolid drill_cube = d.Draw();
                            drill_cube.TransformBy(getTransform());
                        }
                    }
                }

                // The transform is applied last, so all geometry above is built in the part's
                // local coordinates.
                solids.TransformBy(getTransform());
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(cxPartLoft), "Draw水平拉伸部件！" + e.Message);
            }
        }

        /// <summary>
        /// Builds the swept solid the same way as Draw, but the "吸塑台面" rules on the extra half-turn
        /// and on the base-point X are absent. Afterwards it subtracts drills and slots and applies
        /// colour. Exceptions are logged and swallowed.
        /// </summary>
        public void DrawDrill()
        {
            try
            {
                double[] b = new double[Path.Count * 3];

                for (int i = 0; i < Path.Count; i++)
                {
                    b[i * 3] = Path[i].X;
                    b[i * 3 + 1] = Path[i].Y;
                    b[i * 3 + 2] = 0;
                }

                Acad3DPolyline path = AcadDoc.ModelSpace.Add3DPoly(b); //将截面路径转为pline
                if (closed == 1)
                {
                    path.Closed = true;
                }

                double[] pts = new double[Shape.Count * 3];

                for (int i = 0; i < Shape.Count; i++)
                {
                    pts[i * 3] = Shape[i].X;
                    pts[i * 3 + 1] = 0;
                    pts[i * 3 + 2] = Shape[i].Y;
                }

                double minX = 9999999;
                double maxX = -9999999;
                double minY = 9999999;
                double maxY = -9999999;
                double minZ = 9999999;
                double maxZ = -9999999;

                for (int i = 0; i < pts.Length; i += 3)
                {
                    if (pts[i] > maxX)
                    {
                        maxX = pts[i];
                    }
                    if (pts[i] < minX)
                    {
                        minX = pts[i];
                    }
                    if (pts[i + 1] > maxY)
                    {
                        maxY = pts[i + 1];
                    }
                    if (pts[i + 1] < minY)
                    {
                        minY = pts[i + 1];
                    }
                    if (pts[i + 2] > maxZ)
                    {
                        maxZ = pts[i + 2];
                    }
                    if (pts[i + 2] < minZ)
                    {
                        minZ = pts[i + 2];
                    }
                }

                int a = 0;
                for (int j = 0; j < pts.Length; j += 3)
                {
                    pts[j + 2] = maxZ + minZ - pts[j + 2];
                    if (pts[j] == minX && a == 0) a = j;
                }

                double[] pt = new double[pts.Length];
                int count = 0;
                for (int k = a; k < pts.Length; k += 3)
                {
                    pt[k - a] = pts[k];
                    pt[k - a + 1] = pts[k + 1];
                    pt[k - a + 2] = pts[k + 2];
                    count += 3;
                }
                for (int n = 0; n < a; n += 3)
                {
                    pt[count + n] = pts[n];
                    pt[count + n + 1] = pts[n + 1];
                    pt[count + n + 2] = pts[n + 2];
                }
                Acad3DPolyline path1 = AcadDoc.ModelSpace.Add3DPoly(pt); //将截面路径转为pline
                path1.Closed = true;

                double area_p = BuiltMethod.get_pline_area(pt);
                double area_path = BuiltMethod.get_pline_area(b);

                if (closed == 1 && area_path < 0 && area_p > 0)
                {
                    double[] arr_path = new double[b.Length];
                    for (int m = 0; m < b.Length / 3; m++)
                    {
                        if (m == 0)
                        {
                            arr_path[0] = b[0];
                            arr_path[1] = b[1];
                            arr_path[2] = b[2];
                        }
                        else
                        {
                            arr_path[3 * m] = b[b.Length - 3 * m];
                            arr_path[3 * m + 1] = b[b.Length - 3 * m + 1];
                            arr_path[3 * m + 2] = b[b.Length - 3 * m + 2];
                        }
                    }
                    b = arr_path;
                }
                area_path = BuiltMethod.get_pline_area(b);
                double[] point = new double[3];
                double angle = Math.Atan2(b[4] - b[1], b[3] - b[0]);
                int flag = 1;
                if (area_path > 0)
                    flag = -1;
                else
                    flag = 1;
                if (closed == 1)
                    angle = angle + flag * Math.PI / 4;
                else
                    angle = angle + flag * Math.PI / 2;

                if (Side == -1 && ((GoodsType.Contains("台面") && !this.name.Contains("吸塑收边线"))))
                    angle = angle + Math.PI;

                if ((this.Sect == "矩形截面" && Side == -1 && area_path < 0) || (GoodsType.Contains("角线") && Path.Count <= 2))
                {
                    angle = angle - Math.PI;
                }

                point = path1[0];

                path1.Rotate(point, angle);

                Position pt_45 = cxObject.getMinPt(Shape);
                double[] b_45 = new double[3];
                pt_45.getPos(b_45);
                double[] a_45 = new double[3];
                Path[0].getPos(a_45);

                path1.Move(b_45, a_45);

                Acad3DPolyline[] pl_arr = new Acad3DPolyline[1];
                pl_arr[0] = path1;
                AcadRegion region = (AcadRegion)AcadDoc.ModelSpace.AddRegion(pl_arr)[0];
                Acad3DSolid solids = AcadDoc.ModelSpace.AddExtrudedSolidAlongPath(region, path);

                path.Delete();
                region.Delete();
                path1.Delete();

                // Every drill not named "开槽" becomes a cxDrill solid subtracted from the part.
                foreach (Drill drill in DrillData)
                {
                    if (drill.Name != "开槽")
                    {
                        cxDrill d = new cxDrill(drill, 0);
                        d.AcadDoc = AcadDoc;
                        Acad3DSolid drill_cube = d.Draw();
                        solids.Boolean(AcBooleanType.acSubtraction, drill_cube);
                    }
                }
                // Each DrillData entry is cast to SpecialDrill here. Those named "开槽" are built by
                // DrawSlotting from width, height and length, then subtracted.
                foreach (SpecialDrill specialdrill in DrillData)
                {
                    if (specialdrill.Name == "开槽")
                    {
                        cxSpecialDrill d = new cxSpecialDrill(specialdrill);
                        d.AcadDoc = AcadDoc;
                        Acad3DSolid cube = d.DrawSlotting(width, height, length);
                        solids.Boolean(AcBooleanType.acSubtraction, cube);
                    }
                }

                // Colouring runs only when Error_flag is false. Each node needs Name, GoodsType,
                // R, G and B attributes. Matching is by substring. A node with only Name set
                // matches on name, one with only GoodsType set matches on goods type, and one with
                // both set must match both. Nodes with both empty are skipped. Each match
                // overwrites TrueColor, so the last matching node wins.
                if (!Error_flag)
                {
                    foreach (XmlNode childNode in ColorSetNode)
                    {
                        string name = childNode.Attributes["Name"].InnerText;
                        string goodstype = childNode.Attributes["GoodsType"].InnerText;
                        int R = Convert.ToInt32(childNode.Attributes["R"].InnerText);
                        int G = Convert.ToInt32(childNode.Attributes["G"].InnerText);
                        int B = Convert.ToInt32(childNode.Attributes["B"].InnerText);
                        if (goodstype == "" && name != "")
                        {
                            if (this.name.Contains(name))
                            {
                                AcadAcCmColor cls = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                cls.SetRGB(R, G, B);
                                solids.TrueColor = cls;
                            }
                        }
                        else if (name == "" && goodstype != "")
                        {
                            if (this.GoodsType.Contains(goodstype))
                            {
                                AcadAcCmColor cls = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                cls.SetRGB(R, G, B);
                                solids.TrueColor = cls;
                            }
                        }
                        else if (name != "" && goodstype != "")
                        {
                            if (this.name.Contains(name) && this.GoodsType.Contains(goodstype))
                            {
                                AcadAcCmColor cls = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                cls.SetRGB(R, G, B);
                                solids.TrueColor = cls;
                            }
                        }

                    }

                }
                // The transform is applied after the subtractions, since the drill and slot solids
                // are built in the same local space as the part.
                solids.TransformBy(getTransform());
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(cxPartLoft), "DrawDrill水平拉伸部件！" + e.Message);
            }
        }

        /// <summary>
        /// Draws Shape as a closed 2D outline in the XY plane using its X and Y, then applies the
        /// part transform. It has no try, so errors reach the caller.
        /// </summary>
        public void MesaDraw()
        {
            double[] points = new double[Shape.Count * 2];
            int j = 0;
            foreach (Position p in Shape)
            {
                points[j++] = p.X;
                points[j++] = p.Y;
            }
            AcadLWPolyline pLW;
            pLW = AcadDoc.ModelSpace.AddLightWeightPolyline(points);
            pLW.Closed = true;
            // A linetype scale of 1 is passed straight to the polyline.
            pLW.LinetypeScale = 1;
            pLW.TransformBy(getTransform());
        }

        /// <summary>
        /// Draws Path as an open 2D outline shifted by +20 in X and −20 in Y, whatever the closed
        /// setting is.
        /// </summary>
        public void BaffleDraw()
        {
            double[] points = new double[Path.Count * 2];
            int j = 0;
            foreach (cxPoint3D p in Path)
            {
                points[j++] = p.X + 20;
                points[j++] = p.Y - 20;
            }
            AcadLWPolyline pLW;
            pLW = AcadDoc.ModelSpace.AddLightWeightPolyline(points);
            pLW.LinetypeScale = 1;
            pLW.TransformBy(getTransform());
        }

        /// <summary>
        /// Must be assigned before any draw method runs. Every entity is added to this document's
        /// model space.
        /// </summary>
        public AutoCAD.AcadDocument AcadDoc { get; set; }

        public List<cxPoint3D> Path { get; set; }

        public List<Position> Shape { get; set; }

        public double SectWidth { get; set; }

        /// <summary>
        /// Read only by DrawDrill, and only when Error_flag is false.
        /// </summary>
        public System.Xml.XmlNodeList ColorSetNode { get; set; }

        /// <summary>
        /// Matched with Contains in the draw methods, so it must be non-null before Draw or
        /// DrawDrill runs.
        /// </summary>
        public string GoodsType { get; set; }

        /// <summary>
        /// Only the value −1 changes behaviour: it feeds the extra half-turns in the angle steps.
        /// </summary>
        public int Side { get; set; }

        /// <summary>
        /// Compared with "矩形截面" in the angle step of both draw methods.
        /// </summary>
        public string Sect { get; set; }

        public string CgName { get; set; }

        public bool DoorHinge { get; set; }
        /// <summary>
        /// When true, DrawDrill skips the ColorSetNode colouring step.
        /// </summary>
        public bool Error_flag { get; set; }

        public List<Position> FinishShape { get; set; }
    }
}
