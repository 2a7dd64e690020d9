/*
 * A material category tree node whose Children stays null until assigned, so a leaf may hold null
 * rather than an empty list.
 */
using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 素材分类树节点（ViewModelSourceMaterialType 使用）
    /// </summary>
    public class SourceMaterialType
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Name { get; set; }
        public List<SourceMaterialType> Children { get; set; }
    }
}
