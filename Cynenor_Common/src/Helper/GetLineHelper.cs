namespace Cynenor_Common.Helper
{
    /// <summary>
    /// "a=1&amp;b=2" 形式的命令行取值：方法见 BrateLin.Helper.GetLineHelper（015 的一份，链接到本项目编译）
    /// </summary>
    public class GetLineHelper : BrateLin.Helper.GetLineHelper
    {
        /// <summary>
        /// 取整数值：有这个变量且是整数时为 true（value 为它的值），否则为 false（value 为 0）
        /// </summary>
        public static bool GetLineVar(string str, string varname, out int value)
        {
            return int.TryParse(GetLineVar(str, varname), out value);
        }
    }
}
