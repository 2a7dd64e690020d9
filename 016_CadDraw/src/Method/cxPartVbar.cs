/*
 * Builds one vertically extruded part in an AutoCAD document from a closed 2D profile. The
 * constructor copies the part data, takes rotation from the parent, applies fixed adjustments tied
 * to certain names and goods types, and fills Shape with profile points. Draw and DrawDrill both
 * turn Shape into a closed polyline, then a region, then an extruded solid, and place it with
 * getTransform. For louver boards or a non-zero shapewidth they also repeat the solid as a
 * rectangular array across the part width. DrawDrill also colours the solid from ColorSetNode and
 * subtracts drill and slot solids first; AcadDoc must be set before either call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Model;
using AutoCAD;
using Microsoft.Win32;

namespace CadDraw.Method
{
    /// <summary>
    /// CAD里面垂向拉伸部件 
    /// </summary>
    public class cxPartVbar : Model.cxObjectPart
    {
        /// <summary>
        /// cad绘图时的实例对象
        /// </summary>
        public AcadDocument AcadDoc { get; set; }

        /// <summary>
        ///  部件数据  "Shape" P[alink dt= "array" x_index='0' y_index='1' size='2' unit_count="2" unit_length="102.8543130455"]0,0,0,0,0,0 [/plink] P[/alink]      
        /// </summary>
        public List<Position> Shape { get; set; }

        /// <summary>
        /// 获取所选颜色的结点
        /// </summary>
        public XmlNodeList ColorSetNode { get; set; }
        /// <summary>
        /// Draw only acts on this when it equals "上翻门" exactly. DrawDrill acts on it whenever it
        /// contains that text, and its colour rules also match this value by substring.
        /// </summary>
        public string GoodsType
        {
            get;
            set;
        }
        /// <summary>
        /// Not null after construction: a null source CrmName is stored as the text "null". A name
        /// containing "百叶板" turns on the array step in both draw methods.
        /// </summary>
        public string CrmName
        {
            get;
            set;
        }
        /// <summary>
        /// Angle in degrees that picks the direction of the array. The draw methods reduce it into
        /// 0–360 before use; the constructor does not set it.
        /// </summary>
        public double CgAz
        {
            get;
            set;
        }
        /// <summary>
        ///宽度
        /// </summary>
        public double shapewidth
        {
            get;
            set;
        }
        //origin坐标角度
        public double SgAz
        {
            get;
            set;
        }                                                                                                                
        /// <summary>
        /// When true, Draw also creates the solids for this part's "门铰孔" drills.
        /// </summary>
        public bool DoorHinge
        {
            get;
            set;
        }
        /// <summary>
        /// 判断孔位和面专用
        /// </summary>
        public bool Error_flag
        {
            get;
            set;
        }
        //构造函数 部件
        public cxPartVbar(Model.Object obj,Model.cxObject parent,string goodsType ,bool doorHinge=false)
        {
            DoorHinge = doorHinge;
            // Runs first, so the rotation and position lines below read and adjust the values it
            // leaves on this part.
            getPart(obj, this);
            this.Parent = parent;
            CrmName = obj.CrmName == null ? "null" : obj.CrmName;
            // X rotation keeps the part's own value unless that value is zero, in which case the
            // parent's is used. Y and Z always come from the parent.
            rotation.X = rotation.X != 0 ? rotation.X : this.Parent.rotation.X;
            rotation.Y = this.Parent.rotation.Y;
            rotation.Z = this.Parent.rotation.Z;
            // Keeps the parent's Z rotation so the Roman-column handling in both draw methods can
            // restore it after setting it to zero.
            SgAz = Convert.ToDouble(this.Parent.rotation.Z);
            shapewidth = obj.Transform.shapewidth;
            GoodsType = goodsType;
            //特殊处理
            if (CrmName.Contains("GR-XS2-01门芯"))
            {
                // For this door core, X position is set to zero and Z rotation is made
                // non-negative, e.g. -90 becomes 90.
                position.X = 0;
                rotation.Z = Math.Abs(rotation.Z);
            }
            //特殊处理
            if ((name == "FX-73 扣盖" || name == "FX-79 通用六格门条竖") && goodsType=="上翻门")
            {
                // Subtracting Y from itself sets position.Y to zero for these two profiles on a
                // flip-up door.
                position.Y -= position.Y;
            }
            //获取造型数据
            this.Shape = new List<Position>();
            if (obj.Transform.Shape == null)
            {
                // With no Shape string, points come from shapedata. Each point is shifted by
                // parent plus part position so the profile is local to the part, Z is dropped, and
                // R stays 0 so every edge is straight. Example: X 550 with parent X 500 and part X
                // 20 gives 30.
                List<cxPoint3D> pointlist = new List<cxPoint3D>();
                BuiltMethod.getShape3D(obj.Transform.shapedata, pointlist);
                for (int i = 0; i < pointlist.Count; i++)
                {
                    pointlist[i].X -= this.Parent.position.X + this.position.X;
                    pointlist[i].Y -= this.Parent.position.Y + this.position.Y;
                    pointlist[i].Z -= this.Parent.position.Z + this.position.Z;
                    Position p = new Position();
                    p.X = pointlist[i].X;
                    p.Y = pointlist[i].Y;
                    p.R = 0;
                    this.Shape.Add(p);
                }
            }
            else
            {
                BuiltMethod.getShape2(obj.Transform.Shape, this.Shape, false, 0, 0);
            }
        }

        /// <summary>
        /// 画垂直拉伸
        /// </summary>
        public override void Draw()
        {
            if (GoodsType == "上翻门")
            {
                // The height field itself is negated, and that negated value is the one
                // AddExtrudedSolid receives below.
                this.height = -1 * this.height;
            }
            try
            {
                // Flattens Shape into X,Y pairs, e.g. (0,0),(50,0) becomes [0,0,50,0], which is
                // the vertex array AddLightWeightPolyline takes.
                double[] vertlist = new double[this.Shape.Count * 2];
                int count = 0;
                foreach (Position p in this.Shape)
                {
                    vertlist[count] = p.X;
                    count++;
                    vertlist[count] = p.Y;
                    count++;
                }
                AcadLWPolyline plPline = AcadDoc.ModelSpace.AddLightWeightPolyline(vertlist);

                plPline.Closed = true; 
                for (int i = 0; i < this.Shape.ToArray().Length; i++)
                {
                    // A vertex's R becomes the bulge of the segment that starts at that vertex.
                    // Bulge is the tangent of a quarter of the arc angle, so R = π gives tan(π/4)
                    // = 1, a half circle.
                    if (this.Shape.ToArray()[i].R != 0) plPline.SetBulge(i, Math.Tan(this.Shape.ToArray()[i].R / 4));
                }
                AcadLWPolyline[] plras = new AcadLWPolyline[1];
                plras[0] = plPline;
                // One closed polyline yields one region. The polyline is then deleted, and the
                // region is deleted after the extrusion, so only the solid remains in model space.
                AcadRegion region = AcadDoc.ModelSpace.AddRegion(plras)[0];
                plPline.Delete();
                // Extrudes along the profile's Z by height with zero taper.
                Acad3DSolid NewSolid = AcadDoc.ModelSpace.AddExtrudedSolid(region, this.height, 0);
                region.Delete();
                if (DoorHinge)
                {
                    // Hinge-hole solids are placed with the same transform as the part but are not
                    // subtracted from it here.
                    foreach (Model.Drill d in this.DrillData)
                    {
                        if (d.Name == "门铰孔")
                        {
                            cxDrill cd = new cxDrill(d,0);
                            cd.AcadDoc = AcadDoc;
                            Acad3DSolid drill = cd.Draw();
                            drill.TransformBy(getTransform());
                        }
                    }
                }
                //针对罗马柱的特殊处理
                if (this.name.Contains("罗马柱"))
                {
                    // Roman columns are placed with no Z rotation from either the part or its
                    // parent. The parent's Z is restored from SgAz after the transform, while this
                    // part's rotation.Z stays 0.
                    this.rotation.Z = 0;
                    this.Parent.rotation.Z = 0;
                }
                NewSolid.TransformBy(getTransform());
                if (this.name.Contains("罗马柱"))
                {
                    this.Parent.rotation.Z = SgAz;
                }
                if ((CrmName!=null && CrmName.Contains("百叶板")) || this.shapewidth != 0)
                {
                    // Profile width comes from its X extent; e.g. X from -10 to 40 gives shapew =
                    // 50.
                    double minx = 999999,maxx=-9999999;
                    for(int i=0;i< this.Shape.Count;i++)
                    {
                        if(this.Shape[i].X>maxx)
                        maxx = this.Shape[i].X;
                        if (this.Shape[i].X < minx)
                        minx = this.Shape[i].X;
                    }

                    double shapew = maxx - minx;
                    // Convert.ToInt32 rounds to the nearest whole number, so a width of 600 with
                    // shapew 50 gives 12 copies. If shapew is 0, the division gives infinity, the
                    // conversion throws, and the catch logs it.
                    int arrayCount = Convert.ToInt32(Convert.ToDouble(this.width) / shapew);
                    double workaz = this.CgAz;
                    // Reduces the angle into the 0–360 range, e.g. -90 becomes 270 and 450 becomes
                    // 90.
                    if (Convert.ToDouble(this.CgAz) <= 0 || Convert.ToDouble(this.CgAz) >= 360)
                    {
                        workaz = Convert.ToDouble(this.CgAz) % 360;
                        if (workaz < 0)
                        {
                            workaz += 360;
                        }
                    }
                    // Arguments are rows, columns, levels, then row, column and level spacing.
                    // Near 0° copies run along +X; 60–120 along −Y; 150–210 along −X. Every other
                    // angle, including 210–330 and the 30–60 and 120–150 gaps, runs along +Y.
                    if (workaz > 330 || workaz < 30)
                    {
                        NewSolid.ArrayRectangular(1, arrayCount, 1, 1, shapew, 1);
                    }
                    else if (workaz > 60 && workaz < 120)
                    {
                        NewSolid.ArrayRectangular(arrayCount, 1, 1, -1 * shapew, 1, 1);
                    }
                    else if (workaz > 150 && workaz < 210)
                    {
                        NewSolid.ArrayRectangular(1, arrayCount, 1, 1, -1 * shapew, 1);
                    }
                    else
                    {
                        NewSolid.ArrayRectangular(arrayCount, 1, 1, shapew, 1, 1);

                    }
                }
            }
            catch (Exception e )
            {
                // Any failure is logged with its message and not rethrown; entities created before
                // the failure stay in the drawing.
                LogHelper.WriteLog(typeof(cxPartVbar), "Draw垂向拉伸部件！" + e.Message);
            }
        }

        /// <summary>
        /// 画垂直拉伸的开孔形状
        /// </summary>
        public void DrawDrill()
        {
            try
            {
                // Substring test, unlike the exact comparison in Draw.
                if (GoodsType.Contains("上翻门"))
                {
                    this.height = -1 * this.height;
                }
                double[] vertlist = new double[this.Shape.Count * 2];
                int count = 0;
                foreach (Position p in this.Shape)
                {
                    vertlist[count] = p.X;
                    count++;
                    vertlist[count] = p.Y;
                    count++;
                }
                AcadLWPolyline plPline = AcadDoc.ModelSpace.AddLightWeightPolyline(vertlist);

                plPline.Closed = true;
                for (int i = 0; i < this.Shape.ToArray().Length; i++)
                {
                    if (this.Shape.ToArray()[i].R != 0) plPline.SetBulge(i, Math.Tan(this.Shape.ToArray()[i].R / 4));
                }
                AcadLWPolyline[] plras = new AcadLWPolyline[1];
                plras[0] = plPline;
                AcadRegion region = AcadDoc.ModelSpace.AddRegion(plras)[0];
                plPline.Delete();
                Acad3DSolid NewSolid = AcadDoc.ModelSpace.AddExtrudedSolid(region, this.height, 0);
                region.Delete();

                //cad颜色应用
                if (Error_flag == false)
                {
                    foreach (XmlNode nodes in ColorSetNode)
                    {
                        // This local hides the inherited name field, which is why base.name is
                        // written out below.
                        string name = nodes.Attributes["Name"].InnerText;
                        string gty = nodes.Attributes["GoodsType"].InnerText;
                        int r = Convert.ToInt32(nodes.Attributes["R"].InnerText);
                        int g = Convert.ToInt32(nodes.Attributes["G"].InnerText);
                        int b = Convert.ToInt32(nodes.Attributes["B"].InnerText);
                        if (gty == "" && name != "")
                        {
                            if (base.name.Contains(name))
                            {
                                AcadAcCmColor trueColor2 = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                trueColor2.SetRGB(r, g, b);
                                NewSolid.TrueColor = trueColor2;
                            }
                        }
                        else if (name == "" && gty != "")
                        {
                            if (GoodsType.Contains(gty))
                            {
                                AcadAcCmColor trueColor3 = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                trueColor3.SetRGB(r, g, b);
                                NewSolid.TrueColor = trueColor3;
                            }
                        }
                        else if (name != "" && gty != "")
                        {
                            if (base.name.Contains(name) && GoodsType.Contains(gty))
                            {
                                AcadAcCmColor trueColor4 = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                trueColor4.SetRGB(r, g, b);
                                NewSolid.TrueColor = trueColor4;
                            }
                        }
                    }
                }

                // Holes and slots are subtracted while the solid is still in part-local
                // coordinates, so the one transform below moves them together with the part.
                foreach (Model.Drill d in this.DrillData)
                {
                    if (d.Name != "开槽")
                    {
                        cxDrill cd = new cxDrill(d, 0);
                        cd.AcadDoc = AcadDoc;
                        Acad3DSolid drill = cd.Draw();
                        NewSolid.Boolean(AcBooleanType.acSubtraction, drill);
                    }
                }
                // "开槽" entries are cut with DrawSlotting using this part's width, height and
                // length; for flip-up goods the height passed is already negated.
                foreach (Model.SpecialDrill d in this.DrillData)
                {
                    if (d.Name == "开槽")
                    {
                        cxSpecialDrill cd = new cxSpecialDrill(d);
                        cd.AcadDoc = AcadDoc;
                        Acad3DSolid drill = cd.DrawSlotting(width,height,length);
                        NewSolid.Boolean(AcBooleanType.acSubtraction, drill);
                    }
                }
                //针对罗马柱的特殊处理
                if (this.name.Contains("罗马柱"))
                {
                    this.rotation.Z = 0;
                    this.Parent.rotation.Z = 0;
                }
                NewSolid.TransformBy(getTransform());
                if (this.name.Contains("罗马柱"))
                {
                    this.Parent.rotation.Z = SgAz;
                }
                // Same array step as in Draw, applied to the drilled and coloured solid.
                if ((CrmName!=null && CrmName.Contains("百叶板")) || this.shapewidth != 0)
                {
                    double minx = 999999, maxx = -9999999;
                    for (int i = 0; i < this.Shape.Count; i++)
                    {
                        if (this.Shape[i].X > maxx)
                            maxx = this.Shape[i].X;
                        if (this.Shape[i].X < minx)
                            minx = this.Shape[i].X;
                    }
                    double shapew = maxx-minx;
                    int arrayCount = Convert.ToInt32(Convert.ToDouble(this.width) / shapew);
                    double workaz = this.CgAz;
                    if (Convert.ToDouble(this.CgAz) <= 0 || Convert.ToDouble(this.CgAz) >= 360)
                    {
                        workaz = Convert.ToDouble(this.CgAz) % 360;
                        if (workaz < 0)
                        {
                            workaz += 360;
                        }
                    }
                    if (workaz > 330 || workaz < 30)
                    {
                        NewSolid.ArrayRectangular(1, arrayCount, 1, 1, shapew, 1);
                    }
                    else if (workaz > 60 && workaz < 120)
                    {
                        NewSolid.ArrayRectangular(arrayCount, 1, 1, -1*shapew, 1, 1);
                    }
                    else if (workaz > 150 && workaz < 210)
                    {
                        NewSolid.ArrayRectangular(1, arrayCount, 1, 1, -1*shapew, 1);
                    }
                    else
                    {
                        NewSolid.ArrayRectangular(arrayCount, 1, 1, shapew, 1, 1);
                    }
                }
            }
            catch(Exception e)
            {
                LogHelper.WriteLog(typeof(cxPartVbar), "DrawDrill垂向拉伸！" + e.Message);
            }
        }
    }
}
