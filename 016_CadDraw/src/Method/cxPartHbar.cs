/*
 * Builds an AutoCAD 3D solid for an extruded bar part of a door or frame from a 2D profile. The
 * constructor copies the part data, turns the profile into a list of 2D points relative to the
 * parent and the part, and adjusts the rotation. Draw or DrawDrill then turn those points into a
 * closed lightweight polyline, a region and an extruded solid, rotate it into place and move it
 * with getTransform. AcadDoc must be set before either drawing method is called, and DrawDrill
 * also reads ColorSetNode and Error_flag to colour the solid. Both drawing methods log any
 * exception instead of rethrowing it.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
//--------------------------------
using AutoCAD;
using System.Xml;

namespace CadDraw.Method
{
    /// <summary>
    /// 横向拉伸部件
    /// </summary>
    public class cxPartHbar : cxObjectPart
    {
        /// <summary>AutoCad对象</summary>
        public AcadDocument AcadDoc
        {
            get;
            set;
        }
        /// <summary>形状数据</summary>
        public List<Position> Shape
        {
            get;
            set;
        }
        /// <summary>
        /// XML nodes read by DrawDrill; each needs Name, GoodsType, R, G and B attributes, and a
        /// missing one makes the method fail inside its catch, which only logs it.
        /// </summary>
        public XmlNodeList ColorSetNode
        {
            get;
            set;
        }

        /// <summary>门类型</summary>
        public string GoodsType
        {
            get;
            set;
        }
        /// <summary>订单型号</summary>
        public string CrmName
        {
            get;
            set;
        }
        /// <summary>
        /// Copied from the object's transform; any non-zero value makes both drawing methods repeat
        /// the solid in stacked levels, whatever CrmName holds.
        /// </summary>
        public double shapewidth
        {
            get;
            set;
        }
        /// <summary>
        /// Only Draw reads this: when true, drills named 门铰孔 are drawn as separate solids placed
        /// with the part.
        /// </summary>
        public bool DoorHinge
        {
            get;
            set;
        }
        /// <summary>
        /// When true, DrawDrill skips colouring; it is separate from the local error_flag that
        /// records a failed region.
        /// </summary>
        public bool Error_flag { get; set; }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="obj">部件</param>
        /// <param name="parent">父部件</param>
        public cxPartHbar(Model.Object obj,cxObject parent,string goodsType,bool doorHinge=false)
        {
            this.DoorHinge = doorHinge;
            this.getPart(obj, this);
            // Turns the part a quarter turn about Y; for parts with rotation.Z of 90 this is
            // undone further down once the profile has been projected.
            this.rotation.Y += 90;
            this.Parent = parent; //赋值父部件
            // A null order model becomes the text "null", so CrmName is never null after
            // construction.
            this.CrmName = obj.CrmName == null ? "null" : obj.CrmName;
            this.shapewidth = obj.Transform.shapewidth;
            this.GoodsType = goodsType; 
            // For this one named bar on a 上翻门 door the Y offset is cleared to zero before it is
            // used to make the profile points relative.
            if (this.name== "FX-79 通用六格门条横")
            {
                if (this.GoodsType == "上翻门")
                {
                    this.position.Y -= this.position.Y;
                }
            }
            this.Shape = new List<Position>();
            // Without a 2D shape the profile comes from 3D shape data: each point is shifted by
            // the sum of parent and part positions, then two of its three axes are kept as the 2D
            // point.
            if (obj.Transform.Shape == null)
            {
                List<cxPoint3D> listPoint3D = new List<cxPoint3D>();
                BuiltMethod.getShape3D(obj.Transform.shapedata, listPoint3D);
                for (int i = 0; i < listPoint3D.Count; i++)
                {
                    listPoint3D[i].X -= this.Parent.position.X + this.position.X;
                    listPoint3D[i].Y -= this.Parent.position.Y + this.position.Y;
                    listPoint3D[i].Z -= this.Parent.position.Z + this.position.Z;
                    Model.Position pos = new Model.Position();
                    // Parts turned 90 degrees about Z, and the 1号罗马柱 column, keep X and Z; all
                    // others keep Z and Y. A shifted point (10, 5, 30) becomes (10, 30) in the
                    // first case and (30, 5) in the second.
                    if (this.rotation.Z == 90 ||obj.Name == "1号罗马柱")
                    {
                        pos.X = listPoint3D[i].X;
                        pos.Y = listPoint3D[i].Z;
                    }
                    else
                    {
                        pos.X = listPoint3D[i].Z;
                        pos.Y = listPoint3D[i].Y;
                    }
                    // R of zero marks a straight segment, so Draw and DrawDrill set no bulge for
                    // this vertex.
                    pos.R = 0;
                    this.Shape.Add(pos);
                }
                // Net effect for Z-rotated parts: the earlier +90 on Y is cancelled and X is
                // turned back by 90.
                if (this.rotation.Z == 90)
                {
                    this.rotation.Y -= 90; 
                    this.rotation.X -= 90;
                }
            }
            else
            {
                // A 2D shape that is already present is converted directly, keeping its own R
                // values for arcs.
                BuiltMethod.getShape2(obj.Transform.Shape,this.Shape, true,0,0);
            }
        }

        /// <summary>
        /// 画CAD部件
        /// </summary>
        public override void Draw()
        {
            try
            {
                //获取形状数据
                double[] bulges = new double[this.Shape.Count * 2];
                int j = 0; ;
                foreach (Position item in Shape)
                {
                    bulges[j] = item.X;
                    j++;
                    bulges[j] = item.Y;
                    j++;
                }
                AcadLWPolyline pLineObj = AcadDoc.ModelSpace.AddLightWeightPolyline(bulges);
                pLineObj.Closed = true;
                // R is used as the arc's included angle in radians: the AutoCAD bulge is the
                // tangent of a quarter of that angle, so R = π gives a bulge of 1, a half circle.
                for (int i = 0; i < Shape.ToArray().Length; i++)
                {
                    if (Shape.ToArray()[i].R != 0)
                    {
                        pLineObj.SetBulge(i, Math.Tan(Shape.ToArray()[i].R / 4));
                    }
                }
                AcadLWPolyline[] paline = new AcadLWPolyline[1];
                paline[0] = pLineObj;
                AcadRegion areaObj = null;
                Acad3DSolid RangeCad = null;
                double[] theCenter = new double[3];
                theCenter[0] = 0;theCenter[1] = 0;theCenter[2] = 0;
                double[] axisVector = new double[3];
                axisVector[0] = 0; axisVector[1] = 0; axisVector[2] = 0;
                bool error_flag = false;
                //添加实体区对象
                try
                {
                    areaObj = AcadDoc.ModelSpace.AddRegion(paline)[0];
                }
                    //出现异常
                catch (Exception ex)
                {
                    error_flag = true;
                    //建立默认模型
                    cxPoint3D center = new cxPoint3D(width / 2, length / 2, height / 2);
                    RangeCad=AcadDoc.ModelSpace.AddBox(center.getPos(), width, length, height);
                }
                if (error_flag==false)
                {
                    // Order matters: NB and hanging rail names also contain 衣通杆, so the second
                    // test resets the pivot Y that the first set to a quarter of the length.
                    if (this.name.Contains("衣通杆"))
                    {
                        theCenter[1] = this.length / 4d;
                    }
                    if (this.name.Contains("NB衣通杆") || this.name.Contains("吊装衣通杆"))
                    {
                        theCenter[1] = 0;
                    }
                    ////形成一个对象后，需要赋予实体的厚度信息
                    RangeCad = AcadDoc.ModelSpace.AddExtrudedSolid(areaObj, -width, 0);
                    //转换坐标系----X轴从下方向左边转90 度;然后绕 Z 轴转90 度
                    BuiltMethod.RotateMethod(theCenter, 0, RangeCad, 0, 90);
                    // The region is only needed for the extrusion, which pushes it by the part
                    // width in the negative direction with no taper, and is removed afterwards; in
                    // the fallback path it is null and left alone.
                    areaObj.Delete();
                }
                // The boundary polyline is deleted in both paths, since only the solid is kept.
                pLineObj.Delete();
                //画孔
                if(this.DoorHinge)
                {
                    // Hinge holes here are drawn as separate solids moved by the part transform,
                    // not subtracted from the bar.
                    foreach (Model.Drill drill in this.DrillData)
                    {
                        if (drill.Name=="门铰孔")
                        {
                            cxDrill mDrill ;
                            mDrill = new cxDrill(drill, 0);
                            mDrill.AcadDoc = this.AcadDoc;
                            Acad3DSolid sd = mDrill.Draw();
                            //移动实体
                            sd.TransformBy(getTransform());
                        }
                    }
                }
                //把实体恢复到原起始位置
                BuiltMethod.RotateMethod(theCenter, 0, RangeCad, 0, -90);
                //旋转
                if (this.rotation.Z == 90)
                {
                    // Z-rotated parts get a quarter turn about the pivot.
                    RangeCad.Rotate(theCenter, Math.PI / 2);
                }
                else if (this.name == "1号罗马柱")
                {
                    // The column is instead turned by minus its Y rotation converted to radians,
                    // so Y = 90 gives −π/2.
                    RangeCad.Rotate(theCenter, -this.rotation.Y * Math.PI / 180);
                }
                if (this.name.Contains("TA1竖框") || this.name.Contains("上横框")
                    || this.name.Contains("下横框") || this.name.Contains("条横"))
                {
                    //要考虑门框总高和部件原始高度上翻门的确知
                    if (this.GoodsType.Contains("上翻门"))
                    {
                        // For frame pieces on flip-up doors, the pivot moves to the parent's
                        // height along X and back by the part width along Z before the parent's
                        // rotation is applied.
                        theCenter[0] = this.Parent.height;
                        theCenter[2] = -this.width;
                    }
                    if (name.Contains("TA1竖框"))
                    {
                        // Only TA1 vertical frames pivot at half their length here.
                        theCenter[1] = this.length / 2;
                    }
                    //设置在上边线开始,实体XY轴也要旋转对应角度
                    BuiltMethod.RotateMethod(theCenter, 0, RangeCad, this.Parent.rotation.X, this.Parent.rotation.Y);
                }
                else if (this.GoodsType == "上翻门")
                {
                    // Other parts on a door whose type is exactly 上翻门 pivot at twice the parent
                    // height less the part height: a parent of 2000 and a part of 50 give 3950.
                    theCenter[0] = this.Parent.height * 2 - this.height;
                    theCenter[2] = -this.width;
                    BuiltMethod.RotateMethod(theCenter, 0, RangeCad, this.Parent.rotation.X, this.Parent.rotation.Y);
                }
                //添加实体--移动
                RangeCad.TransformBy(this.getTransform());
                //百叶板的孔位是矩形孔
                if (CrmName != null && this.CrmName.Contains("百叶板") || this.shapewidth != 0)
                {
                    // Because && binds before ||, a non-zero shapewidth alone enters this block.
                    // The X span of the profile becomes the step: height 600 and span 40 give 15
                    // levels spaced 40 apart in one row and column. Convert.ToInt32 rounds to the
                    // nearest even number on a tie, and a zero span makes the conversion throw,
                    // which the outer catch logs.
                    double x_min = 999999;
                    double x_max = -9999999;
                    for (int i = 0; i < Shape.Count; i++)
                    {
                        if (Shape[i].X > x_max)
                            x_max = Shape[i].X;
                        if (Shape[i].X < x_min)
                            x_min = Shape[i].X;
                    }
                    double shapewidth = x_max-x_min;
                    int temp = Convert.ToInt32(Convert.ToDouble(this.height) / shapewidth);
                    RangeCad.ArrayRectangular(1, 1, Convert.ToInt32(temp), 1, 1, shapewidth);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so entities created before the failure stay in model
                // space.
                LogHelper.WriteLog(typeof(cxPartHbar), "Draw横向拉伸部件！" + ex.Message);
            }
        }
        /// <summary>
        /// Works like Draw, but subtracts drill and slot solids from the bar, applies the
        /// configured colours, picks the extrusion side from the region centroid, and pivots frame
        /// pieces slightly differently.
        /// </summary>
        public void DrawDrill()
        {
            try
            {
                //获取形状数据
                double[] bulges = new double[this.Shape.Count * 2];
                int j = 0; ;
                foreach (Position item in Shape)
                {
                    bulges[j] = item.X;
                    j++;
                    bulges[j] = item.Y;
                    j++;
                }
                AcadLWPolyline pLineObj = AcadDoc.ModelSpace.AddLightWeightPolyline(bulges);
                pLineObj.Closed = true;
                for (int i = 0; i < Shape.ToArray().Length; i++)
                {
                    if (Shape.ToArray()[i].R != 0)
                    {
                        pLineObj.SetBulge(i, Math.Tan(Shape.ToArray()[i].R / 4));
                    }
                }
                AcadLWPolyline[] paline = new AcadLWPolyline[1];
                paline[0] = pLineObj;
                AcadRegion areaObj = null;
                Acad3DSolid RangeCad = null;
                double[] theCenter = new double[3];
                theCenter[0] = 0; theCenter[1] = 0; theCenter[2] = 0;
                bool error_flag = false;
                //添加实体区对象
                try
                {
                    areaObj = AcadDoc.ModelSpace.AddRegion(paline)[0];
                }
                //出现异常
                catch (Exception ex)
                {
                    error_flag = true;
                    //建立默认模型
                    cxPoint3D center = new cxPoint3D(width / 2, length / 2, height / 2);
                    RangeCad = AcadDoc.ModelSpace.AddBox(center.getPos(), width, length, height);
                }
                if (error_flag == false)
                {
                    if (this.name.Contains("衣通杆"))
                    {
                        theCenter[1] = this.length / 4d;
                    }
                    if (this.name.Contains("NB衣通杆") || this.name.Contains("吊装衣通杆"))
                    {
                        theCenter[1] = 0;
                    }

                    // A region whose centroid has a positive Y is extruded by -width, any other by
                    // +width.
                    double[] aa = new double[3];
                    aa = areaObj.Centroid;
                    double temp_width = width;
                    if (aa[1] > 0)
                    {
                        temp_width = -width;
                    }
                    ////形成一个对象后，需要赋予实体的厚度信息
                    RangeCad = AcadDoc.ModelSpace.AddExtrudedSolid(areaObj, temp_width, 0);
                    //转换坐标系----X轴从下方向左边转90 度;然后绕 Z 轴转90 度
                    BuiltMethod.RotateMethod(theCenter, 0, RangeCad, 0, 90);
                    areaObj.Delete();
                }
                pLineObj.Delete();
                //颜色转换
                if (Error_flag == false)
                {
                    // Each node matches by part name, by door type, or by both, each test by
                    // substring; a node with both empty is ignored, and a later match overwrites
                    // the colour set by an earlier one.
                    foreach (XmlNode node in ColorSetNode)
                    {
                        string Name = node.Attributes["Name"].InnerText;
                        string goodsType = node.Attributes["GoodsType"].InnerText;
                        int r = Convert.ToInt32(node.Attributes["R"].InnerText);
                        int g = Convert.ToInt32(node.Attributes["G"].InnerText);
                        int b = Convert.ToInt32(node.Attributes["B"].InnerText);
                        if (goodsType == "" && Name != "")
                        {
                            if (this.name.Contains(Name))
                            {
                                AcadAcCmColor TrueColor = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                TrueColor.SetRGB(r, g, b);
                                RangeCad.TrueColor = TrueColor;
                            }
                        }
                        else if (Name == "" && goodsType != "")
                        {
                            if (this.GoodsType.Contains(goodsType))
                            {
                                AcadAcCmColor TrueColor = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                TrueColor.SetRGB(r, g, b);
                                RangeCad.TrueColor = TrueColor;
                            }
                        }
                        else if (Name != "" && goodsType != "")
                        {
                            if (this.name.Contains(Name) && this.GoodsType.Contains(goodsType))
                            {
                                AcadAcCmColor TrueColor = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                TrueColor.SetRGB(r, g, b);
                                RangeCad.TrueColor = TrueColor;
                            }
                        }
                    }
                }
                // Every drill not named 开槽 is drawn and subtracted from the bar.
                foreach (Drill drill in DrillData)
                {
                    if (drill.Name!="开槽")
                    {
                        cxDrill mDrill;
                        mDrill = new cxDrill(drill, 0);
                        mDrill.AcadDoc = this.AcadDoc;
                        Acad3DSolid sd = mDrill.Draw();
                        RangeCad.Boolean(AcBooleanType.acSubtraction, sd);
                    }
                }
                // The second pass types each entry as SpecialDrill and cuts slots sized from the
                // part's width, height and length.
                foreach (SpecialDrill drill in DrillData)
                {
                    if (drill.Name == "开槽")
                    {
                        cxSpecialDrill mDrill;
                        mDrill = new cxSpecialDrill(drill);
                        mDrill.AcadDoc = this.AcadDoc;
                        Acad3DSolid sd = mDrill.DrawSlotting(this.width,this.height,this.length);
                        RangeCad.Boolean(AcBooleanType.acSubtraction, sd);
                    }
                }
                //把实体恢复到原起始位置
                BuiltMethod.RotateMethod(theCenter, 0, RangeCad, 0, -90);
                //旋转
                if (this.rotation.Z == 90)
                {
                    RangeCad.Rotate(theCenter, Math.PI / 2);
                }
                else if (this.name == "1号罗马柱")
                {
                    RangeCad.Rotate(theCenter, -this.rotation.Y * Math.PI / 180);
                }
                if (this.name.Contains("TA1竖框") || this.name.Contains("上横框") || this.name.Contains("下横框"))
                {
                    //要考虑门框总高和部件原始高度上翻门的确知
                    if (this.GoodsType.Contains("上翻门"))
                    {
                        theCenter[0] = this.Parent.height;
                        theCenter[2] = -this.width;
                    }
                    // Unlike Draw, all three frame names pivot at half their length, and 条横 bars
                    // are not in this group.
                    theCenter[1] = this.length / 2;
                    //设置在上边线开始,实体XY轴也要旋转对应角度
                    BuiltMethod.RotateMethod(theCenter, 0, RangeCad, this.Parent.rotation.X, this.Parent.rotation.Y);
                }
                    else if (this.GoodsType == "上翻门")
                    {
                        // Flip-up doors also pivot at a sixth of the length here, so a length of
                        // 1200 gives 200.
                        theCenter[2] = -this.width;
                        theCenter[0] = this.Parent.height * 2 - this.height;
                        theCenter[1] = this.length / 6;
                        BuiltMethod.RotateMethod(theCenter, 0, RangeCad, this.Parent.rotation.X, this.Parent.rotation.Y);
                    }
                //添加实体--移动
                RangeCad.TransformBy(this.getTransform());
                // Same rule as in Draw: the X span of the profile gives the spacing, and height
                // divided by span gives the number of levels.
                if (CrmName != null && this.CrmName.Contains("百叶板") || this.shapewidth!=0)
                {
                    double x_min = 999999;
                    double x_max = -9999999;
                    for (int i = 0; i < Shape.Count; i++)
                    {
                        if (Shape[i].X > x_max)
                            x_max = Shape[i].X;
                        if (Shape[i].X < x_min)
                            x_min = Shape[i].X;
                    }
                    double shapewidth = x_max - x_min;
                    int temp = Convert.ToInt32(Convert.ToDouble(this.height) / shapewidth);
                    RangeCad.ArrayRectangular(1, 1, Convert.ToInt32(temp), 1, 1, shapewidth);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, so a partly cut or coloured solid can remain in the
                // drawing.
                LogHelper.WriteLog(typeof(cxPartHbar), "DrawDrill横向拉伸部件！" + ex.Message);
            }
        }
    }
}
