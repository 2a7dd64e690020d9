using System.Collections.Generic;

namespace CNCDataModel.CNCSetModel
{
    /// <summary>
    /// This is a plain settings object with no XML attributes, and the defaults below apply
    /// whenever a new instance is created.
    /// </summary>
    public class CncSetModel
    {
        private System.Xml.XmlDocument xmldoc1;
        public System.Xml.XmlDocument xmldoc
        {
            set
            {
                // The reference is stored as given, so changes made to the document elsewhere show
                // through this property.
                xmldoc1 = value;
            }
            get
            {
                return xmldoc1;
            }
        }

        /// <summary>
        /// 钻孔刀序
        /// </summary>
        private List<string> pocketDrill;
        /// <summary>
        /// The stored list itself is returned, so a caller that changes it changes this setting.
        /// </summary>
        public List<string> PocketDrill
        {
            set
            {
                pocketDrill = value;
            }
            get
            {
                return pocketDrill;
            }
        }

        /// <summary>
        /// CNC排版下发格式
        /// </summary>
        private string panelCncCode;
        public string PanelCncCode
        {
            set
            {
                panelCncCode = value;
            }
            get
            {
                return panelCncCode;
            }
        }
        /// <summary>
        /// 是否铣型
        /// </summary>
        public bool IsRote = false;
        /// <summary>
        /// 开槽
        /// </summary>
        public string Groove = "是";
        /// <summary>
        /// 开槽附加长度
        /// </summary>
        public string GrooveAddLength = "0";
        /// <summary>
        /// 输出方式 0为铣型A5时做长板凹型板方式 1为直接下发长板
        /// </summary>
        public string OutStyle = "0";
        /// <summary>
        /// 是否输出前定位尺寸
        /// </summary>
        public string Basic = "厚边靠档";
        public string StandardFace = "后基准";
        public string WorkStation = "1";
        /// <summary>
        /// IsShape and IsPackage hold the literal text 是 or 否 rather than a bool, so comparisons
        /// must match that text exactly.
        /// </summary>
        public string IsShape = "是";
        public string IsPackage = "否";
        public string DoorDrillStyle = "0";
        /// <summary>
        /// MinDiam is the only float setting here, and it starts at 1000 until set.
        /// </summary>
        public float MinDiam = 1000;
        /// <summary>
        /// 铣型A5输出顺序
        /// </summary>
        public string MillDrill = "是";
        /// <summary>
        /// 开槽 铣型的内槽增加通孔刀头
        /// </summary>
        public string EdgeSlot = "0";
        /// <summary>
        /// 开槽 铣型的内槽增加通孔刀头 自动补槽
        /// </summary>
        public string InnerSlotPocket = "0";
        /// <summary>
        /// 开槽 铣型的内槽增加通孔刀头 孔和槽相连的时候过滤
        /// </summary>
        public string IsFilterInnerSlot = "0";
        public string HandleSlotPocket = "0";
        /// <summary>
        /// 6.0SP6新增 任意铣翻转规则 0：按面名翻转（旧版） 1：按任意顺序链接刀库（新版） 2：按此零件关联的一次钻面下刀次序生成
        /// </summary>
        public string FlipRule = "0";
        /// <summary>
        /// IsFlip is a bool kept apart from the string FlipRule, and nothing here ties the two
        /// together.
        /// </summary>
        public bool IsFlip = false;
        /// <summary>
        /// 双面加工 0为不做双面加工 1为双面加工留料 2为双面加工贯穿
        /// </summary>
        public string DoubleFaceWork = "0";
        /// <summary>
        /// 0为二维生成 1为铣型生成 2为二维生成带孔
        /// </summary>
        public string IsDoubleFile = "0";
        /// <summary>
        /// 只生成封边
        /// </summary>
        public string IsGroup = "0";


        /// <summary>
        /// OrderCode starts as an empty string rather than null.
        /// </summary>
        public string OrderCode = "";
        /// <summary>
        /// 钻开槽部分
        /// </summary>
        public string IsDrillSolt = "0";

        /// <summary>
        /// 拼板轮廓
        /// </summary>
        public string OutLine = "1";
        /// <summary>
        /// X轴加工行走方向 左补偿 右补偿 中心补偿(不启用左右补偿)
        /// </summary>
        public string XDMakeUpDirection = "中心补偿";

        /// <summary>
        /// 抽屉侧板圆钢孔
        /// </summary>
        public string IsRail = "0";
        /// <summary>
        /// 如果长度方向有超长，则程序根据超出 X 轴机床加工长度的值进行横转铣型，以实现超长板材铣切功能
        /// </summary>
        public string IsLengthRote = "0";

        /// <summary>
        /// 横转铣型角度 顺时针90度 逆时针90度 顺时针180度
        /// </summary>
        public string RoteDegree = "顺时针90度";
    }
}
