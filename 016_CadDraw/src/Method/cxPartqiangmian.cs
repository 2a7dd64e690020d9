/*
 * Draws each wall in WallList as a hatched, extruded solid in AutoCAD model space. Each wall's
 * shape string is parsed into 2D points, closed into a polyline, hatched with a wood pattern,
 * turned into a region, extruded by the wall height and then moved with getTransform. The hatch is
 * moved the same way but raised by the wall height. AcadDoc and WallList must be set before Draw
 * is called, and any exception stops the remaining walls and is logged.
 */
using Model;
using System;
using System.Collections.Generic;
//--------------------------------
using AutoCAD;
using System.Reflection;

namespace CadDraw.Method
{
    /// <summary>
    /// 墙面生成部件
    /// </summary>
    public class cxPartqiangmian : cxObjectPart
    {
        public AcadDocument AcadDoc
        {
            get;
            set;
        }

        public List<Wall> WallList
        {
            get;
            set;
        }

        /// <summary>
        /// 画CAD部件
        /// </summary>
        public override void Draw()
        {
            try
            {
                foreach (Wall w in this.WallList)
                {
                    string shape = w.shape;
                    double angle = Convert.ToDouble(w.angle);
                    // The shape is written as "x,y;x,y;..." with one point per semicolon entry; an
                    // empty or malformed entry throws and ends drawing for this wall and all later
                    // ones.
                    string[] st = shape.Split(';');
                    List<Position> shape2 = new List<Position>();
                    for (int i = 0; i < st.Length; i++)
                    {
                        Position pos = new Position();
                        string[] st2 = st[i].Split(',');
                        pos.X = Convert.ToDouble(st2[0]);
                        pos.Y = Convert.ToDouble(st2[1]);
                        shape2.Add(pos);
                    }
                    //获取形状数据
                    double[] bulges = new double[shape2.Count * 2];
                    int j = 0; ;
                    foreach (Position item in shape2)
                    {
                        bulges[j] = item.X;
                        j++;
                        bulges[j] = item.Y;
                        j++;
                    }
                    AcadLWPolyline pLineObj = AcadDoc.ModelSpace.AddLightWeightPolyline(bulges);                                     //添加2D多段线
                    pLineObj.Closed = true;                                                                                          //结合为闭合多段线
                    // The hatch is associative and uses the closed polyline as its only outer
                    // loop; Evaluate computes the fill before the boundary is deleted below.
                    AcadHatch objhatch = ((IAcadModelSpace)AcadDoc.ModelSpace).AddHatch(0, "JIS_WOOD", true, Type.Missing);
                    objhatch.PatternScale = 240;
                    AcadEntity ae = pLineObj as AcadEntity;
                    AcadEntity[] loop1 = new AcadEntity[1];
                    loop1[0] = ae;
                    objhatch.AssociativeHatch = true;
                    objhatch.AppendOuterLoop(loop1);
                    objhatch.Evaluate();
                    AcadLWPolyline[] paline = new AcadLWPolyline[1];
                    paline[0] = pLineObj;
                    AcadRegion areaObj = AcadDoc.ModelSpace.AddRegion(paline)[0];                                                    //添加实体区域
                    // The extrusion uses the wall height with no taper.
                    Acad3DSolid RangeCad = AcadDoc.ModelSpace.AddExtrudedSolid(areaObj, Convert.ToDouble(w.height), 0);              //拉伸实体
                    areaObj.Delete();
                    pLineObj.Delete();
                    RangeCad.TransformBy(this.getTransform());                                                                       //设置墙面的位置
                    // Position Z is raised only while the hatch is moved, so the hatch lands at
                    // the top of the wall, then restored so the next wall starts from the same
                    // position.
                    this.position.Z += Convert.ToDouble(w.height);
                    objhatch.TransformBy(this.getTransform());
                    this.position.Z -= Convert.ToDouble(w.height);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartHbar), "Draw墙面生成！" + ex.Message);
            }
        }
    }
}
