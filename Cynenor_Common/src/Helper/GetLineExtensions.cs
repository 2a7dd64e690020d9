/*
 * Lets a query-style string look up its own variable through GetLineHelper.GetLineVar.
 */
namespace Cynenor_Common.Helper
{
    /// <summary>
    /// GetLineHelper 的取值写成字符串的扩展方法："a=1&amp;b=2".GetLineVar("b") 为 "2"
    /// </summary>
    public static class GetLineExtensions
    {
        public static string GetLineVar(this string str, string varname)
        {
            return GetLineHelper.GetLineVar(str, varname);
        }
    }
}
