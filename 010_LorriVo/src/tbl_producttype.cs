/*
 * Holds one node of a product category tree: its id, its parent's id, a name and its child nodes.
 */
using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 产品分类树节点（ViewModelTblType 使用，根节点 ParentId 为 -1）
    /// </summary>
    public class tbl_producttype
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
        public List<tbl_producttype> ChildList { get; set; }
    }
}
