using System;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 订单导出时由 BOM 生成 CNC 加工文件（CNCFileTranslate）。
    /// </summary>
    public class CNCDllHelper
    {
        /// <summary>
        /// BOM 生成 CNC 文件到 outDir。CNCFileTranslate 中由 BOM 出加工文件的一步（CNCTranslate 所交给的机器格式）不在本构建中，
        /// 所以这里报错，由调用者显示该信息。
        /// </summary>
        public static void OutPutCncToken(string xmlPath, string token, string outDir)
        {
            throw new NotSupportedException("CNC 文件生成不可用：CNCFileTranslate 的机器格式（CNCTranslate）不在本构建中");
        }
    }
}
