/*
 * Holds data only, as public fields with initial values and no logic, grouped by name prefix (Y_,
 * MenTao/MenKan, ZsLine_, Ground_, Huan_, Y_N_). A new instance shows section 1 with empty strings
 * and the defaults below, so a caller need set only the fields it changes. Plain fields send no
 * change notice, so values are copied in and out explicitly.
 */
using System.Collections.Generic;

namespace LorriVo._2DModel
{
    /// <summary>
    /// 二维选中对象的详细数据（二维详情窗口显示和修改，再交回二维场景）。字段与详情窗口（GarviMex.Details）的同名字段一一对应。
    /// </summary>
    public class DetailsModel
    {
        /// <summary>详情窗口显示哪一块：1 尺寸和位置，2 加门槛门套，3 加装饰线，4 地面（GroundTypes 为其类型），5 柱子</summary>
        public int ShowType = 1;
        /// <summary>
        /// Starts as an empty list, so it can be filled or read without a null check.
        /// </summary>
        public List<string> GroundTypes = new List<string>();

        public string Y_Name = "";
        public string Y_OptType = "";
        public float Y_Chang;
        public float Y_Kuan;
        public float Y_Gao;
        public float Y_Hou;
        public float Y_BiaoGao;

        public float leftlength;
        public float Rightlength;
        public int MenTao;
        public float MenTao_Kuan;
        public int MenKan;
        public float MenKan_Len;
        public string Y_MenTao_Sect = "";

        public int HasZsline;
        public float ZsLine_height;
        public float ZsLine_depth;
        public int ZsLine_HasLight;
        public string ZsLine_LightColor = "";
        public string ZsLine_Sect = "";

        public string Ground_Type = "";
        /// <summary>
        /// Three Ground_ flags start true and Ground_Area starts at 0, while every other bool in
        /// the class starts false.
        /// </summary>
        public bool Ground_ShowArea = true;
        public float Ground_Area;
        public bool Ground_CalArea = true;
        public bool Ground_IsRoomGround = true;

        public bool Huan_ShengCheng;
        public bool Huan_DengCao;
        public bool Huan_TongDeng;
        public bool Huan_DingJiaoXian;
        /// <summary>
        /// The values 200, 650 and 2000 apply until a caller overwrites them, and no unit is fixed
        /// here.
        /// </summary>
        public float Huan_HouDu = 200;
        public float Huan_KuanDu = 650;
        public float Huan_JianJu = 2000;

        /// <summary>
        /// The Y_N_ block holds a second set of values made up of a name, Pid3D, three sizes, an
        /// X/Y/Z position and one angle per axis.
        /// </summary>
        public string Y_N_Name = "";
        public string Y_N_Pid3D = "";
        public float Y_N_Kuan;
        public float Y_N_Sheng;
        public float Y_N_Gao;
        public float Y_N_X;
        public float Y_N_Y;
        public float Y_N_Z;
        public float Y_N_XAng;
        public float Y_N_YAng;
        public float Y_N_ZAng;
    }
}
