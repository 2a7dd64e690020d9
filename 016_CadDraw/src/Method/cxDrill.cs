/*
 * Builds one drilled hole as an AutoCAD cylinder. The constructor copies a Model.Drill's point,
 * diameter, depth, face and name. Draw then creates the cylinder in AcadDoc's model space, turns
 * it toward its drill face and colours it. AcadDoc must be set between construction and Draw.
 */
using System;
using AutoCAD;
using Model;

namespace CadDraw.Method
{
    /// <summary>
    /// 构件中的标准钻
    /// </summary>
    public class cxDrill
    {
        /// <summary>
        /// 构件中钻的圆心位置
        /// </summary>
        public cxPoint3D position;
        /// <summary>
        /// 构件中钻的名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 构件中钻的直径
        /// </summary>
        public double Diam;
        /// <summary>
        /// 构件中钻的深度
        /// </summary>
        public double Depth;
        /// <summary>
        /// 构件中钻面所在的方向值；0:左视图钻面；1:后视图钻面；2:下视图钻面；3:前视图钻面；4:右视图钻面；5:上视图钻面
        /// </summary>
        public int Face;
        public AcadDocument AcadDoc { get; set; }
        /// <summary>
        /// 构造构件中的标准钻
        /// </summary>
        /// <param name="drill">构件中的钻属性</param>
        /// <param name="type">绘制钻的类型，默认0（x0,y0,z0）；1（x,y,z）</param>
        public cxDrill(Model.Drill drill,int type=0)
        {
            // type 0 keeps the x0,y0,z0 point; type 1 overwrites it with x,y,z.
            this.position = new cxPoint3D();
            this.position.X = Convert.ToDouble(drill.Transform.x0);
            this.position.Y = Convert.ToDouble(drill.Transform.y0);
            this.position.Z = Convert.ToDouble(drill.Transform.z0);
            
            //这里有两套方法绘制钻，一套是根据当前钻面中的参考点和1234的点绘制，但是x0,y0,z0有时候不一定和x,y,z在一个钻面上。一套是根据当前钻主体内的分片点绘制，
            if (type == 1)
            {
                this.position.X = Convert.ToDouble(drill.Transform.x);
                this.position.Y = Convert.ToDouble(drill.Transform.y);
                this.position.Z = Convert.ToDouble(drill.Transform.z);
            }
            this.Diam = Convert.ToDouble(drill.Diam);
            this.Depth = Convert.ToDouble(drill.Depth);
            this.Face = Convert.ToInt32(drill.Transform.face);
            this.Name = drill.Name;
        }

        public Acad3DSolid Draw()
        {
            // AddCylinder takes the cylinder's centre, so the lift below makes the cylinder run
            // from the face point to Depth along +Z. For example, Depth 12 spans Z from z to z+12.
            double[] pos = this.position.getPos();
            pos[2] += this.Depth / 2f;//深度是从钻面开始往内的距离+Z轴坐标移动距离等于钻心

            // pos1–pos2 (along X) and pos3–pos4 (along Y) are rotation axes through the unlifted
            // face point, so the hole turns about its entry point.
            double[] pos1 = this.position.getPos();
            double[] pos2 = this.position.getPos();
            pos1[0] -= (Diam / 2f);
            pos2[0] += (Diam / 2f);

            double[] pos3 = this.position.getPos();
            double[] pos4 = this.position.getPos();
            pos3[1] -= (Diam / 2f);
            pos4[1] += (Diam / 2f);

            Acad3DSolid solid = AcadDoc.ModelSpace.AddCylinder(pos, this.Diam / 2.0, this.Depth);

            //这里摆正钻的方向
            if (this.Face == 0)
            {
                // Face 1 needs no turn and keeps +Z. Faces 0, 4 and 5 turn about the X axis by
                // 180°, −90° and +90°. Faces 2 and 3 turn about the Y axis by +90° and −90°. Any
                // other value is left unrotated.
                solid.Rotate3D(pos1, pos2, Math.PI);
            }
            if (this.Face == 2)
            {
                solid.Rotate3D(pos3, pos4, Math.PI / 2);
            }
            if (this.Face == 3)
            {
                solid.Rotate3D(pos3, pos4, -Math.PI / 2);
            }
            if (this.Face == 4)
            {
                solid.Rotate3D(pos1, pos2, -Math.PI / 2);
            }
            if (this.Face == 5)
            {
                solid.Rotate3D(pos1, pos2, Math.PI / 2);
            }
            // 门铰孔 holes get RGB 0,225,0; every other drill gets 51,51,153.
            AcadAcCmColor color = AcadDoc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
            if (this.Name == "门铰孔")
            {
                color.SetRGB(0, 225, 0);
            }
            else
            {
                color.SetRGB(51, 51, 153);
            }
            solid.TrueColor = color;
            return solid;
        }
    }
}
