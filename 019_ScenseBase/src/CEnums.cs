/*
 * Declares two enumerations that both number their members from 1, so a default zero value matches
 * no named member.
 */
using CXMTWall;
using CXMTGround;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using CXML_XMLHelper;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.ComponentModel;

namespace ScenseBase
{
    /// <summary>
    /// 立点样式
    /// </summary>
    public enum PointHType
    {

        /// <summary>
        /// Only this member has a Description attribute; the other two carry XML summaries instead.
        /// </summary>
        [Description("直线")]
        Line = 1,
        /// <summary>
        /// 外圆
        /// </summary>
        OutCricle = 2,
        /// <summary>
        /// 内圆
        /// </summary>
        InCricle = 3

    }
    public enum Up_State : byte
    {
        UP_ADD = 1,
        UP_MODIFY = 2

    }
}
