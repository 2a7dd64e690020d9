/*
 * A colour category tree node in which ParentId refers to another node's Id, and ChildList stays
 * null until it is assigned.
 */
using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 颜色分类树节点（ViewModelColorType 使用）
    /// </summary>
    public class DZ_ColorType
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public List<DZ_ColorType> ChildList { get; set; }
    }
}
