/*
 * Doubles every single quote so text can sit inside a SQL string literal, and turns null into
 * empty: it's becomes it''s.
 */
using System;

namespace EasyCreateOrder.DAL
{
    internal static class SqlText
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns>可放入单引号内的文本</returns>
        public static string Escape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
