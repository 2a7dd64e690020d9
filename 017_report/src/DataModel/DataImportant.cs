namespace report.DataModel
{
    /// <summary>
    /// Abstract so it cannot be instantiated; it only holds constants. Every path starts with a
    /// backslash, so it is meant to be appended to a base directory that has no trailing separator:
    /// base + FileName gives base\excel\... Each Proc_ constant's value equals its name, and the
    /// value must match the stored procedure name exactly.
    /// </summary>
    abstract class DataImportant
    {
        /// <summary>
        /// 异型拼合
        /// </summary>
        public const float non_standardDP = 1.2f;
        /// <summary>
        /// 异型加工
        /// </summary>
        public const float non_standardPP = 1.3f;

        /// <summary>
        /// 报价文件模板名称
        /// </summary>
        public const string FileName = @"\excel\定制家居报价.xls";

        /// <summary>
        /// 见光图
        /// </summary>
        public const string PicturePath = @"\product\xjpg\";

        /// <summary>
        /// JPG
        /// </summary>
        public const string PicturePath1 = @"\product\jpg\";

        /// <summary>
        /// 效果图
        /// </summary>
        public const string PicturePath2 = @"\product\maps\";

        /// <summary>
        /// 存储用户登录状态的文件夹名称
        /// </summary>
        public const string UserLoginState = "\\temp\\";

        /// <summary>
        /// 配置文件的名称
        /// </summary>
        public const string ConfigFilePath = "\\quarovia.ini";

        /// <summary>
        /// 板件的存储过程名称
        /// </summary>
        public const string Proc_Report_PanelPerPrice = "Proc_Report_PanelPerPrice";

        /// <summary>
        /// 型材-单边延米
        /// </summary>
        public const string Proc_Report_ProfileUnitPrice = "Proc_Report_ProfileUnitPrice";

        /// <summary>
        /// 功能件-单边延米
        /// </summary>
        public const string Proc_Report_FunctionUnitPrice = "Proc_Report_FunctionUnitPrice";

        /// <summary>
        /// 功能件-套装延米
        /// </summary>
        public const string Proc_Report_ReligioniousFusionPrice = "Proc_Report_ReligioniousFusionPrice";

        /// <summary>
        /// 功能件-套装
        /// </summary>
        public const string Proc_Report_FinishFurniturePrice = "Proc_Report_FinishFurniturePrice";

        /// <summary>
        /// 五金件
        /// </summary>
        public const string Proc_Report_WJUnitPrice = "Proc_Report_WJUnitPrice";

        /// <summary>
        /// 玻璃-平方延米
        /// </summary>
        public const string Proc_Report_GlassPrice = "Proc_Report_GlassPrice";

        /// <summary>
        /// 格栅-平方
        /// </summary>
        public const string Proc_Report_GrillePrice = "Proc_Report_GrillePrice";

        /// <summary>
        /// 百叶-平方
        /// </summary>
        public const string Proc_Report_BlindUnitPrice = "Proc_Report_BlindUnitPrice";
    }
}
