using System;
using System.Collections.Generic;
using System.Configuration;

namespace Cynenor_Common
{
    /// <summary>
    /// 当前用户/客户端的运行设置（启动时由主程序赋值）
    /// </summary>
    public static class AppSettingUser
    {
        /// <summary>客户（厂商）名，如 PELNERIX、ZENRORO</summary>
        public static string ClientName = ConfigurationManager.AppSettings["ClientName"] ?? "";

        /// <summary>软件序列号</summary>
        public static string SerialCode = "";

        /// <summary>云渲染服务器上的用户ID（GetCybeniaUsers 返回）</summary>
        public static string CloudServer_ClientId = "";

        /// <summary>产品库模式：1 在线，0 本地</summary>
        public static int ProductLibrary = 0;

        /// <summary>
        /// 产品共享（素材/风格库）使用的客户名
        /// </summary>
        public static string GetProductShar_ClientName()
        {
            return ClientName;
        }

        /// <summary>配置文件中的客户名（未经主程序改写）</summary>
        public static string ClientName_Original = ConfigurationManager.AppSettings["ClientName"] ?? "";

        /// <summary>
        /// 注册表中登记的客户名（Helper.RegistryHelper 的 ClientName 值），没有时返回 ""
        /// </summary>
        public static string GetRegistry_ClientName()
        {
            return Helper.RegistryHelper.RegistryGetByName("ClientName");
        }

        // 006 quarovia's main window: the licence answer, the user's rights, and settings downloaded at start-up.
        /// <summary>授权码（注册表 AuthorCode）</summary>
        public static string AuthorCode = "";
        /// <summary>软件验证结果："0" 通过，"-1" 验证失败但可继续，"1" 软件号或验证码错误，"2" 需要新的软件号，其它退出</summary>
        public static string RetCode = "";
        /// <summary>权限等级：0 无，1 基本，2 全部（导出、产品设置）</summary>
        public static int PowerType = 0;
        /// <summary>验证返回的最低版本号（注册表 UPDATE 小于它时提示更新）</summary>
        public static int MinVersion = 0;
        /// <summary>定制模块权限："1" 可用（橱柜、木门、卫浴、工程橱柜）；木门 "2" 时只显示木门</summary>
        public static string CupBoard = "0";
        public static string WdoorType = "0";
        public static string BathType = "0";
        public static string EnginType = "0";
        /// <summary>隐藏的定制产品类型（验证后读取）</summary>
        public static List<ProductFilter> filterList = new List<ProductFilter>();
        /// <summary>启动时下载的工艺文件内容：BOM 设置、AI 审单规则、在线配件、门型、兼容色</summary>
        public static string BomSetString = "";
        public static string AiCheckRule = "";
        public static string Online_PeiJian = "";
        public static string Online_DoorSet = "";
        public static string Online_ExcColorSet = "";
        /// <summary>程序运行位数：32 或 64</summary>
        public static int ComputerRunModel = Environment.Is64BitProcess ? 64 : 32;

        /// <summary>
        /// 软件标识（网络接口使用）：客户名的小写
        /// </summary>
        public static string GetSoftwareID(string clientName)
        {
            return (clientName ?? "").ToLower();
        }

        /// <summary>
        /// 软件在注册表中的路径（如 Software\Cynenor，最后一段为厂商名）
        /// </summary>
        public static string Get_RegistrySoftPath()
        {
            return Helper.RegistryHelper.RegistryKeyPath;
        }
    }
}
