/*
 * Returns the value of a named pair from text shaped like "?a=1&b=2", or "" when absent.
 */
using System;

namespace BrateLin.Helper
{
    public class GetLineHelper
    {
        public static string GetLineVar(string str, string varname)
        {
            if (str == null) return "";
            int p = str.IndexOf(varname + "=");
            while (p > 0 && str[p - 1] != '&' && str[p - 1] != '?') p = str.IndexOf(varname + "=", p + 1);
            if (p < 0) return "";
            int p1 = str.IndexOf("&", p);
            // With no later '&' the value runs to the end: "a=1&b=2" with b gives "2".
            if (p1 < 0) return str.Substring(p + varname.Length + 1, str.Length - p - varname.Length - 1);
            else
            {
                string p2 = str.Substring(p + varname.Length + 1, p1 - (p + varname.Length + 1));
                return p2;
            }
        }//end fun 

    }
}
