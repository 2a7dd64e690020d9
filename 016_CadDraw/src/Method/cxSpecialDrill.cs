/*
 * Builds a box solid for a slot cut into a board, for subtraction from the board's solid. The
 * constructor converts the slot's position, face, width (Diam), depth, length and the start and
 * end of its centre line from the drill's Transform. DrawSlotting finds the board's thinnest
 * dimension to decide which pair of faces the slot lies on, and the start and end points to decide
 * its direction. It then centres an AddBox so the box reaches Depth into the board from the start
 * point. DrawSlotting reads only startpoint, endpoint, Face, Diam, Depth and Length.
 */
using System;
using Model;
using AutoCAD;
using Microsoft.Win32;

namespace CadDraw.Method
{
    /// <summary>
    /// Cad画特殊孔（开槽）的类
    /// </summary>
    public class cxSpecialDrill
    {
        /// <summary>
        /// cad绘图时的实例对象
        /// </summary>
        public AcadDocument AcadDoc { get; set; }
        /// <summary>
        /// 作一个 定位点的参数
        /// </summary>
        public cxPoint3D position = new cxPoint3D();
        /// <summary>
        /// 特殊孔直径
        /// </summary>
        public double Diam = 0;
        /// <summary>
        /// 特殊孔深度
        /// </summary>
        public double Depth = 0;
        /// <summary>
        /// 孔面
        /// </summary>
        public int Face = 0;
            //(等于 DRILL_FACE=‘0-front’; ‘1-back’; ‘2-left’; ‘3-right’; ‘4-top’; ‘5-bottom’)
        /// <summary>
        /// 孔长度
        /// </summary>
        public double Length = 0;
        /// <summary>
        /// 起始点坐标
        /// </summary>
        private double[] startpoint = new double[3] ;
        /// <summary>
        /// 结束点坐标
        /// </summary>
        private double[] endpoint = new double[3] ;
        /// <summary>
        /// 中点坐标
        /// </summary>
        private double[] center = new double[3] ;

        /// <summary>
        /// 实例
        /// </summary>
        /// <param name="drill"></param>
        public cxSpecialDrill(Model.SpecialDrill drill)
        {
            position.X = System.Convert.ToDouble(drill.Transform.x0);
            position.Y = System.Convert.ToDouble(drill.Transform.y0);
            position.Z = System.Convert.ToDouble(drill.Transform.z0);
            Face = System.Convert.ToInt32(drill.Transform.face);
            Diam = System.Convert.ToDouble(drill.Diam);
            Depth = System.Convert.ToDouble(drill.Depth);
            Length = System.Convert.ToDouble(drill.Length);

            // Start and end of the slot's centre line; the box is centred midway along it.
            startpoint[0] = System.Convert.ToDouble(drill.Transform.x01);
            startpoint[1] = System.Convert.ToDouble(drill.Transform.y01);
            startpoint[2] = System.Convert.ToDouble(drill.Transform.z01);
            endpoint[0] = System.Convert.ToDouble(drill.Transform.x02);
            endpoint[1] = System.Convert.ToDouble(drill.Transform.y02);
            endpoint[2] = System.Convert.ToDouble(drill.Transform.z02);
           
        }

        public Acad3DSolid DrawSlotting(double width,double height,double length)
        {
            // Stays null when no branch matches, e.g. when two board dimensions are equal or Face
            // is not one of the faces of the detected pair.
            Acad3DSolid what = null;
            //判断开槽在哪个面  板宽度大于板厚度
            if (width > height && length > height)
            {
                {
                   // Treated as running along X only when the points differ in X alone; any other
                   // case is treated as running along Y.
                   if (startpoint[0] != endpoint[0] && startpoint[1] == endpoint[1] && startpoint[2] == endpoint[2])
                   {
                          // Midpoint of the run, e.g. start X 100 and end X 300 give 200.
                          center[0] = startpoint[0] + (endpoint[0] - startpoint[0]) / 2;
                            center[1] = startpoint[1] ;
                            if (Face == 0)
                            {
                                // AddBox takes the box centre and its X, Y and Z sizes. Taking
                                // half the depth from the start Z makes the box span Depth inward,
                                // e.g. Z 18 with depth 8 gives centre 14, box 10–18. Face 1 goes
                                // the other way, toward +Z.
                                center[2] = startpoint[2] - this.Depth / 2.0;
                                what = AcadDoc.ModelSpace.AddBox(center, Length, Diam, Depth);
                            }
                            else if (Face == 1)
                            {
                                center[2] = startpoint[2] + this.Depth / 2.0;
                                what = AcadDoc.ModelSpace.AddBox(center, Length, Diam, Depth);
                            }
                   }
                   else
                   {
                      
                       // Y run: Diam spans X and Length spans Y.
                       center[0] = startpoint[0] ;                      
                       center[1] = startpoint[1]+ (endpoint[1] - startpoint[1]) / 2 ;
                       if (Face == 0)
                       {
                           center[2] = startpoint[2] - this.Depth / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Diam, Length, Depth);
                       }
                       else if (Face == 1)
                       {
                           center[2] = startpoint[2] + this.Depth / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Diam, Length, Depth);
                       }
                   }
               
                }
                
            }
            else if (length > width && height > width )
            {
                {
                   // A run along Z alone; any other case is treated as running along Y.
                   if (startpoint[2] != endpoint[2] && startpoint[0] == endpoint[0] && startpoint[1] == endpoint[1])
                   {
                       center[1] = startpoint[1];                    
                       center[2] = startpoint[2] + (endpoint[2] - startpoint[2]) / 2;
                       if (Face == 2)
                       {
                           // Face 2 cuts toward +X from the start point, face 3 toward −X.
                           center[0] = startpoint[0] + (this.Depth) / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Depth, Diam, Length);
                       }
                       else if (Face == 3)
                       {
                           center[0] = startpoint[0] - (this.Depth) / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Depth, Diam, Length);
                       }

                   }
                   else
                   {
                      center[1] = startpoint[1] + (endpoint[1] - startpoint[1]) / 2;                    
                       center[2] = startpoint[2];
                       if (Face == 2)
                       {
                           center[0] = startpoint[0] + (this.Depth) / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Depth, Length, Diam);
                       }
                       else if (Face == 3)
                       {
                           center[0] = startpoint[0] - (this.Depth) / 2.0;
                           what = AcadDoc.ModelSpace.AddBox(center, Depth, Length, Diam);
                       }
                   }
                    
                }
            }
            else if (width > length && height > length)
            {
                {
                   if (startpoint[0] != endpoint[0] && startpoint[1] == endpoint[1] && startpoint[2] == endpoint[2])
                   {
                       double[] pt1 = new double[3];
                       pt1[0] = startpoint[0] + (endpoint[0] - startpoint[0]) / 2;
                       pt1[2] = startpoint[2];

                       if (Face == 4)
                       {
                           // Face 4 cuts toward +Y, face 5 toward −Y; the box is centred half the
                           // depth from the start point.
                           pt1[1] = startpoint[1] + (this.Depth) / 2;
                           what = AcadDoc.ModelSpace.AddBox(pt1, Length, Depth, Diam);
                       }
                       else if (Face == 5)
                       {
                           pt1[1] = startpoint[1] - (this.Depth) / 2;
                           what = AcadDoc.ModelSpace.AddBox(pt1, Length, Depth, Diam);
                       }
                   }
                   else
                  {
                      double[] pt1 = new double[3];
                       pt1[0] =startpoint[0];
                       // Any case other than a pure X run is treated as running along Z: Diam
                       // spans X and Length spans Z.
                       pt1[2] = (startpoint[2] + (endpoint[2] - startpoint[2]) / 2);
                        if (Face == 5)
                        {
                            pt1[1] = startpoint[1] - this.Depth / 2;
                           what = AcadDoc.ModelSpace.AddBox(pt1, Diam, Depth, Length);
                        }
                        else if (Face == 4)
                        {
                            pt1[1] = startpoint[1] + (this.Depth) / 2;
                            what = AcadDoc.ModelSpace.AddBox(pt1, Diam, Depth, Length);
                        }
                    }
                }
            }          
            return what;
        }
    }
}
