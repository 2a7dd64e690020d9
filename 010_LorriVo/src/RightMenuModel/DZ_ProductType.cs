/*
 * A node of the custom product type tree; Children has no initializer, so a leaf may hold null
 * instead of an empty list, and readers must check for that before recursing.
 */
using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 在线定制产品的类型树节点：大类、分组、路径（子类名）和子节点
    /// </summary>
    public class DZ_ProductType
    {
        public string Id { get; set; }
        /// <summary>大类（衣柜、橱柜、木门、窗帘……）</summary>
        public string BigClassText { get; set; }
        /// <summary>分组（同一大类下的按钮行）</summary>
        public string GroupTypeText { get; set; }
        /// <summary>类型名</summary>
        public string PathText { get; set; }
        /// <summary>按钮上显示的名称</summary>
        public string Title { get; set; }
        public List<DZ_ProductType> Children { get; set; }
    }
}
