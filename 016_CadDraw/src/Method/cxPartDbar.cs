/*
 * Builds an AutoCAD 3D solid for a part whose outline is a 2D profile extruded along the part's
 * length, then optionally drills, slots and colors it. The constructor turns the part's shape data
 * into a list of 2D vertices with arc values. Draw and DrawDrill each turn that list into a closed
 * lightweight polyline, then a region, then an extruded solid, and place the solid with the part
 * transform. Draw only adds separate door-hinge drill solids, while DrawDrill subtracts drills and
 * slots and applies XML color rules. AcadDoc must be set before either draw method runs.
 */
using AutoCAD;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Security;
using Microsoft.Win32;
using Model;

namespace CadDraw.Method
{
    public class cxPartDbar : cxObjectPart
    {
        #region
        /// <summary>
        /// Target drawing; both draw methods add entities to its model space, so it has to be
        /// assigned before they are called.
        /// </summary>
        public AcadDocument AcadDoc { get; set; }
        /// <summary>
        /// Profile vertices in the part's local plane; each entry's R is the arc angle used for the
        /// bulge of the segment that starts at that vertex.
        /// </summary>
        public List<Model.Position> Shape { get; set; }
        #endregion
        /// <summary>
        /// Each node needs Name, GoodsType, R, G and B attributes; only DrawDrill reads them, and
        /// only when Error_flag is false.
        /// </summary>
        public XmlNodeList ColorSetNode { get; set; }
        public string GoodsType { get; set; }
        /// <summary>
        /// When true, Draw also places door-hinge drill solids next to the part.
        /// </summary>
        public bool DoorHinge { get; set; }
        public bool Error_flag { get; set; }

        public cxPartDbar(Model.Object obj, cxObject parent, bool doorHinge = false)
        {
            DoorHinge = doorHinge;
            getPart(obj, this);
            Parent = parent;
            // A part taller than it is long gets 90 subtracted from rotation.X, e.g. length 400
            // and height 600 gives one quarter turn.
            if (Convert.ToDouble(obj.Transform.length) < Convert.ToDouble(obj.Transform.height))
            { rotation.X -= 90; }
            Shape = new List<Model.Position>();
            if (obj.Transform.Shape == null)
            {//老接口模式
                List<cxPoint3D> ss = new List<cxPoint3D>();
                BuiltMethod.getShape3D(obj.Transform.shapedata, ss);
                for (int i = 0; i < ss.Count; i++)
                {
                    // Old-format points are absolute, so subtracting the parent's position plus
                    // the part's own makes them part-relative. X and Z then become the 2D profile
                    // coordinates, and Y is dropped.
                    ss[i].X -= Parent.position.X + position.X;
                    ss[i].Y -= Parent.position.Y + position.Y;
                    ss[i].Z -= Parent.position.Z + position.Z;
                    Model.Position temp = new Model.Position();
                    temp.X = ss[i].X;
                    temp.Y = ss[i].Z;
                    // Old data carries no arcs, so every segment stays straight.
                    temp.R = 0;
                    Shape.Add(temp);
                }
            }
            else
            {//新模式
             //xml返回的坐标系是在xz平面上的。y是爆高
                BuiltMethod.getShape2(obj.Transform.Shape,Shape);
            }
        }

        public override void Draw()
        {
            try
            {
                //将点位信息转换为double数组序列
                double[] transformFormerShape = new double[Shape.Count * 2];
                // Flattens the vertices into x,y pairs as AddLightWeightPolyline expects, e.g.
                // three points give six doubles.
                int num = 0;
                foreach (Model.Position position in Shape)
                {                  
                    transformFormerShape[num] = position.X;
                    num++;
                    transformFormerShape[num] = position.Y;
                    num++;
                }

                //当作多段线生成
                AcadLWPolyline polyLine = AcadDoc.ModelSpace.AddLightWeightPolyline(transformFormerShape);
                polyLine.Closed = true;//封闭

                //修正形状圆弧问题
                for (int i = 0; i < Shape.ToArray().Length; i++)
                {
                    // AutoCAD bulge is the tangent of a quarter of the arc's included angle, so R
                    // = π (a half circle) gives tan(π/4) = 1. Vertex i's bulge shapes the segment
                    // to vertex i+1, and for the last vertex the closing segment.
                    if (Shape.ToArray()[i].R != 0)
                        polyLine.SetBulge(i, Math.Tan(Shape.ToArray()[i].R / 4));

                }
                //设置拉伸基点
                double[] baseTransform = new double[3];
                baseTransform[0] = 0;
                baseTransform[1] = 0;
                baseTransform[2] = 0;

                //创建面域
                AcadLWPolyline[] polylinearr = new AcadLWPolyline[1];
                polylinearr[0] = polyLine;
                // AddRegion returns an array; one closed polyline yields one region, taken at
                // index 0.
                AcadRegion acadRegion = AcadDoc.ModelSpace.AddRegion(polylinearr)[0];

                //获取实例、进行钻孔
                #region

                if (DoorHinge)//判断能否生成铰孔
                {
                    // Hinge drill solids are only moved with the part transform and never
                    // subtracted from the part, so they stay as separate entities.
                    foreach (Drill drill in DrillData)
                    {

                        if (drill.Name == "门铰孔")
                        {
                            cxDrill cxDrill = new cxDrill(drill, 0);
                            cxDrill.AcadDoc = AcadDoc;
                            Acad3DSolid DoorhingeDrill = cxDrill.Draw();
                            DoorhingeDrill.TransformBy(this.getTransform());

                        }

                    }
                }

                #endregion

                // Extrudes by -length with zero taper, so the solid grows opposite the region
                // normal. The polyline and region are needed only until this call and are deleted
                // right after it.
                Acad3DSolid ACad3DSolid = AcadDoc.ModelSpace.AddExtrudedSolid(acadRegion, -length, 0);
                polyLine.Delete(); acadRegion.Delete();//删除创建时遗留的多义线和面域

                //设置拉伸
                double[] temptransform = new double[3];
                temptransform[0] = 0;
                temptransform[1] = 0;
                temptransform[2] = 0;


                // In C# the remainder keeps the sign, so 225 gives 45 and -45 gives -45. Exactly
                // 45 turns the solid by -45, and any other match turns it by 45. rotation.Y is
                // then set to 0 before getTransform is read, and it stays 0 for later calls on
                // this instance.
                if (rotation.Y % 180 == 45 || rotation.Y % 180 == -45)
                {
                    double angle = rotation.Y == 45 ? -45d : 45d;
                    BuiltMethod.RotateMethod(temptransform, angle, ACad3DSolid);
                    rotation.Y = 0;
                }

                //修正位置
                ACad3DSolid.TransformBy(this.getTransform());
            }
            catch (Exception ex)
            {
                // A failure is only logged; entities already added before it stay in model space.
                LogHelper.WriteLog(typeof(cxPartDbar), "Draw纵向拉伸部件！" + ex.Message);
            }
        }

        public void DrawDrill()
        {
            try
            {
                //转换Shape形式
                double[] transformFormerShape = new double[Shape.Count * 2];
                int num = 0;
                foreach (Model.Position position in Shape)
                {                    
                    transformFormerShape[num] = position.X;
                    num++;
                    transformFormerShape[num] = position.Y;
                    num++;
                }

                //绘制多义线
                AcadLWPolyline polyLine = AcadDoc.ModelSpace.AddLightWeightPolyline(transformFormerShape);
                polyLine.Closed = true;//封闭

                //修正形状圆弧问题
                for (int i = 0; i < Shape.ToArray().Length; i++)
                {
                    if (Shape.ToArray()[i].R != 0)
                        polyLine.SetBulge(i, Math.Tan(Shape.ToArray()[i].R / 4));

                }

                //设置拉伸基点
                double[] baseTransform = new double[3];
                baseTransform[0] = 0;
                baseTransform[1] = 0;
                baseTransform[2] = 0;

                //绘制面域
                AcadLWPolyline[] polyLineArr = new AcadLWPolyline[1];
                polyLineArr[0] = polyLine;
                AcadRegion acadRegion = AcadDoc.ModelSpace.AddRegion(polyLineArr)[0];
                // Unlike Draw, the polyline can go as soon as the region exists.
                polyLine.Delete();//删除原先绘制的形状

                //正片拉伸出实体
                Acad3DSolid ACad3DSolid = AcadDoc.ModelSpace.AddExtrudedSolid(acadRegion, -length, 0);
                acadRegion.Delete();//删除面域

                //设定颜色
                if (Error_flag == false)
                {
                    // Rules apply in order and each match reassigns TrueColor, so the last
                    // matching node wins. A node with both Name and GoodsType empty matches
                    // nothing.
                    foreach (XmlNode textNode in ColorSetNode)
                    {
                        string name = textNode.Attributes["Name"].InnerText;//给定特征名
                        string GoodsType = textNode.Attributes["GoodsType"].InnerText;//给定特征类型
                        // A non-numeric color value throws here and ends the method through the
                        // outer catch, leaving the solid without drills.
                        int R = Convert.ToInt32(textNode.Attributes["R"].InnerText);
                        int G = Convert.ToInt32(textNode.Attributes["G"].InnerText);
                        int B = Convert.ToInt32(textNode.Attributes["B"].InnerText);


                        // The local GoodsType shadows the property, so the property is reached as
                        // this.GoodsType.
                        if (GoodsType == "" && name != "")
                        {
                            if (base.name.Contains(name))
                            {
                                AcadAcCmColor colortag = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                colortag.SetRGB(R, G, B);
                                ACad3DSolid.TrueColor = colortag;
                            }
                        }
                        else if (name == "" && GoodsType != "")
                        {
                            if (this.GoodsType.Contains(GoodsType))
                            {
                                AcadAcCmColor colortag = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                colortag.SetRGB(R, G, B);
                                ACad3DSolid.TrueColor = colortag;
                            }
                        }

                        else if (name != "" && GoodsType != "")
                        {
                            if (base.name.Contains(name) && this.GoodsType.Contains(GoodsType))
                            {
                                AcadAcCmColor colortag = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                                colortag.SetRGB(R, G, B);
                                ACad3DSolid.TrueColor = colortag;
                            }
                        }
                    }
                }

                //获取钻孔实例,还原自身的拉伸前的位置，对钻孔数据进行转换旋转坐标系
                foreach (Drill drill in DrillData)//没有钻孔数据不进入循环
                {

                    //返回
                    BuiltMethod.RotateMethod(baseTransform, 0, ACad3DSolid, rotation.X, rotation.Y);

                    //进行异形孔判断，如果drill.name为开槽，则进入新类，其他不变
                    if (drill.Name != "开槽")
                    {
                        //进行钻孔运算
                        cxDrill cxDrill = new cxDrill(drill, 0);
                        cxDrill.AcadDoc = AcadDoc;
                        Acad3DSolid temp = cxDrill.Draw();
                        // Each drill is subtracted while the solid is turned by rotation.X and
                        // rotation.Y about the origin, and the solid is turned back by their
                        // negatives afterwards. The solid therefore leaves every iteration in its
                        // starting orientation, and slot entries still go through the turn and
                        // return.
                        ACad3DSolid.Boolean(AcBooleanType.acSubtraction, temp);
                    }

                    //旋转变换
                    BuiltMethod.RotateMethod(baseTransform, 0, ACad3DSolid, -rotation.X, -rotation.Y);

                }

                //开槽,对拉伸前实体进行开槽运算
              
                foreach (SpecialDrill drill in base.DrillData)
                {
                    
                    // The foreach casts every DrillData element to SpecialDrill. Only entries
                    // named 开槽 are cut here, sized by the part's width, height and length, without
                    // the rotation round trip used for ordinary drills.
                    if (drill.Name == "开槽")
                    {
                        
                        //进行钻孔运算
                        cxSpecialDrill cxSpecialDrill = new cxSpecialDrill(drill);
                        cxSpecialDrill.AcadDoc = AcadDoc;
                        Acad3DSolid temp = cxSpecialDrill.DrawSlotting(this.width,this.height,this.length);
                        ACad3DSolid.Boolean(AcBooleanType.acSubtraction, temp);
                       
                    }
                 }
                

                double[] temptransform = new double[3];
                temptransform[0] = 0;
                temptransform[1] = 0;
                temptransform[2] = 0;

                // Same ±45 handling as in Draw, applied after all cuts so the holes turn with the
                // solid.
                if (rotation.Y % 180 == 45 || rotation.Y % 180 == -45)
                {
                    double angle = rotation.Y == 45 ? -45d : 45d;
                    BuiltMethod.RotateMethod(temptransform, angle, ACad3DSolid);
                    rotation.Y = 0;
                }

                //修正位置
                ACad3DSolid.TransformBy(this.getTransform());
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartDbar), "DrawDrill纵向拉伸部件！" + ex.Message);
            }

        }
    }
}
