/*
 * Carries the parameters of one edit operation: part sizes, door casing and frame, direct-light
 * settings, skirting, ground area flags, wall curve type and placement values. The optype setter
 * is the reset point: it restores almost every field to its default and then stores the new type.
 * Callers must assign optype first and fill the other fields afterwards, or those values are
 * wiped.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using CXML_XMLHelper;


namespace ScenseBase
{
    public class New_ClickRetMessage
    {
        public bool IsChengZu = false;//是否是组成部分操作
        public bool SelectIsBody = true;//是否选中零件主体，否则为门头和门框
        public bool ShowElement = true;//是否显示元素选择
        public Point ShowElePt = new Point();//元素选择框的位置
        //添加零件用的
        public float Y_Width = 0;//宽
        public float Y_Heigth = 0;//高
        public float Y_Thickness = 0;//厚
        public float Y_Length = 0;//长

        public float leftlength = 0;//左边剩余长
        public float Rightlength = 0;//右边剩余长

        public string Y_MenTao_Sect = "";//门套图片

        public int MenTao = 0;//是否有门套
        public float MenTao_Len = 0;//门套宽

        public int MenKan = 0;//是否有门框
        public float MenKan_Len = 0;//门框宽
        public float Y_Elev = 0;//标高

        public int HasZsline = 0;//是否有直射线
        public float ZsLine_height = 0;//直射线高
        public float ZsLine_depth = 0;//直射线深
        public int ZsLine_HasLight = 0;//是否有灯
        public string ZsLine_LightColor = "";//灯颜色
        public string ZsLine_Sect = "";//直射线样式
        /// <summary>
        /// Fields this setter leaves untouched keep their earlier values: ShowElement, MenTao,
        /// Y_N_Name, Y_N_Pid3D, Ground_IsRoomGround, N_Roomheight and N_WallType.
        /// </summary>
        public string optype//操作类型
        {
            get
            {
                return Y_OptType;
            }
            set
            {
                SelectIsBody = true;
                IsChengZu = false;
                ShowElePt.X = 0;
                ShowElePt.Y = 0;

                // Each reset value matches that field's initializer, so a reset message looks like
                // a new one apart from the untouched fields.
                Y_Wall_Skb_Exist1 = "0";
                Y_Wall_Skb_Height1 = 120;

                Y_Wall_Skb_Exist2 = "0";
                Y_Wall_Skb_Height2 = 120;

                // The curve type is kept as the PointHType member name string, not as the enum
                // value.
                N_PointType = PointHType.Line.ToString();

                Y_OptType = value;

                MenTao_Len = 0;
                MenKan_Len = 0;

                MenKan = 0;
                Rightlength = 0;
                leftlength = 0;

                //添加零件用的
                Y_Length = 0;
                Y_Width = 0;
                Y_Heigth = 0;
                Y_Thickness = 0;

                Y_Elev = 0;

                HasZsline = 0;
                ZsLine_Sect = "";
                HasZsline = 0;
                ZsLine_height = 0;
                ZsLine_depth = 0;
                ZsLine_HasLight = 0;
                ZsLine_LightColor = "";
                Y_OptName = "";
                Y_MenTao_Sect = "";

                Y_N_Radius = 0;

                Ground_Type = "";
                Ground_ShowArea = true;

                Ground_Area = 0;
                Ground_CalArea = true;

                //以下部分是零件换材质等功能用到的数据
                Y_N_Kuan = 0;//长
                Y_N_Sheng = 0;//深
                Y_N_Gao = 0;//高
                Y_N_X = 0;//X
                Y_N_Y = 0;//Y
                Y_N_Z = 0;//Z
                Y_N_XAng = 0;//旋转角度
                Y_N_YAng = 0;//旋转角度
                Y_N_ZAng = 0;//旋转角度
                N_IsLock = false;
            }
        }
        /// <summary>
        /// Backing store for optype; in this class it is only written by the setter, after the
        /// reset.
        /// </summary>
        private string Y_OptType = "";
        public string Y_OptName = "";

        //以下部分是零件换材质等功能用到的数据
        public float Y_N_Kuan = 0;//长
        public float Y_N_Sheng = 0;//深
        public float Y_N_Gao = 0;//高
        public float Y_N_X = 0;//X
        public float Y_N_Y = 0;//Y
        public float Y_N_Z = 0;//Z
        public float Y_N_XAng = 0;//旋转角度
        public float Y_N_YAng = 0;//旋转角度
        public float Y_N_ZAng = 0;//旋转角度
        ////墙边下挂
        public string Y_Wall_Skb_Exist1 = "0";
        public float Y_Wall_Skb_Height1 = 120;

        public string Y_Wall_Skb_Exist2 = "0";
        public float Y_Wall_Skb_Height2 = 120;

        public string Y_N_Name = "";     //*零件名  可以不用赋值
        public string Y_N_Pid3D = "";     //***零件ID（与管状图片上编号对)应(Y_N_Pid3D0                   ***     
        //地面属性
        public string Ground_Type = "";
        public bool Ground_IsRoomGround = true;//是否是房间地面

        public bool Ground_ShowArea = true;//是否显示面积
        public float Ground_Area = 0;//地面面积

        public bool Ground_CalArea = true;//是否计算面积
        public float N_Roomheight = 3000;

        /// <summary>
        /// N_PointType and N_WallType hold enum member names as strings; optype resets N_PointType
        /// to Line but leaves N_WallType alone.
        /// </summary>
        public string N_PointType = PointHType.Line.ToString();//墙的类型，是直的还是弧形的
        public string N_WallType = WallType.WALL.ToString();//如果是房间地面翻边的话，那么要选择是墙翻边还是柱子翻边
        public float Y_N_Radius = 0;//墙的半径
        public bool N_IsLock = false;//默认不锁定
    }
}
