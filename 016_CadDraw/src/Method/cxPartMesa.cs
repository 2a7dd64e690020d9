using System;
using System.Collections.Generic;
using System.Xml;
using AutoCAD;
using Model;

namespace CadDraw.Method
{
    /// <summary>
    /// A countertop: its outline (Transform.Shape, else the length by width rectangle) extruded
    /// by its thickness, with its holes (sink, hob) cut out.
    /// </summary>
    public class cxPartMesa : cxObjectPart
    {
        public AcadDocument AcadDoc { get; set; }
        public XmlNodeList ColorSetNode { get; set; }
        public string GoodsType { get; set; }
        public SingleGroup Single { get; set; }
        /// <summary>Angle (degrees) of the countertop's compose group.</summary>
        public double Angle { get; set; }
        /// <summary>The slab drawn by MesaDraw; DrawHold cuts it and puts it in place.</summary>
        public Acad3DSolid Solid { get; private set; }

        public cxPartMesa(Model.Object part, cxGroup cxSingle, SingleGroup single, double angle)
        {
            getPart(part, this);
            Parent = cxSingle;
            Single = single;
            Angle = angle;
            Shape = new List<Position>();
            if (part.Transform.Shape != null)
                BuiltMethod.getShape2(part.Transform.Shape, Shape);
        }

        /// <summary>Outline of the top in its own plane; empty means a plain rectangle.</summary>
        public List<Position> Shape { get; set; }

        /// <summary>Draws the slab at the local origin and colours it.</summary>
        public void MesaDraw()
        {
            try
            {
                if (Shape.Count >= 3)
                {
                    double[] pts = new double[Shape.Count * 2];
                    int j = 0;
                    foreach (Position p in Shape)
                    {
                        pts[j++] = p.X;
                        pts[j++] = p.Y;
                    }
                    AcadLWPolyline pline = AcadDoc.ModelSpace.AddLightWeightPolyline(pts);
                    pline.Closed = true;
                    for (int i = 0; i < Shape.Count; i++)
                    {
                        if (Shape[i].R != 0)
                            pline.SetBulge(i, Math.Tan(Shape[i].R / 4));
                    }
                    AcadLWPolyline[] curves = new AcadLWPolyline[] { pline };
                    AcadRegion region = AcadDoc.ModelSpace.AddRegion(curves)[0];
                    Solid = AcadDoc.ModelSpace.AddExtrudedSolid(region, height, 0);
                    region.Delete();
                    pline.Delete();
                }
                else
                {
                    Solid = AcadDoc.ModelSpace.AddBox(new cxPoint3D(width / 2, length / 2, height / 2).getPos(), width, length, height);
                }
                ColorRule.Apply(AcadDoc, ColorSetNode, name, GoodsType ?? "", Solid);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartMesa), "MesaDraw台面！" + ex.Message);
            }
        }

        /// <summary>Cuts the holes of the top out of the slab and puts it in place.</summary>
        public void DrawHold()
        {
            if (Solid == null) return;
            try
            {
                foreach (Drill drill in DrillData)
                {
                    cxDrill hole = new cxDrill(drill, 0);
                    hole.AcadDoc = AcadDoc;
                    Solid.Boolean(AcBooleanType.acSubtraction, hole.Draw());
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartMesa), "DrawHold台面！" + ex.Message);
            }
            // The countertop job hands over the angle its parts are drawn with (relative to the
            // first group), so that angle turns the compose group instead of its Transform.az.
            cxObject compose = Parent == null ? null : Parent.Parent;
            double keep = compose == null ? 0 : compose.rotation.Z;
            if (compose != null) compose.rotation.Z = Angle;
            Solid.TransformBy(getTransform());
            if (compose != null) compose.rotation.Z = keep;
        }
    }
}
