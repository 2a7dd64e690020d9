/*
 * A category tree node whose id and pid link rows of the flat table and whose ChildList holds the
 * built children. IsExpanded and IsSelected report changes through BaseModel's OnPropertyChanged,
 * so a bound tree follows changes made in code.
 */
using System.Collections.Generic;

namespace LorriVo.MotorFurnitureModel
{
    /// <summary>
    /// 配件/材质分类树的一个节点（TablePartsType 表的一行）：pid 为 "0" 的是一级分类
    /// </summary>
    public class TablePartsType : BaseModel
    {
        public string id { get; set; }

        public string pid { get; set; }

        /// <summary>分类名</summary>
        public string tname { get; set; }

        /// <summary>同级排序号</summary>
        public int seq { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, so leaves can be enumerated without a null
        /// check.
        /// </summary>
        public List<TablePartsType> ChildList { get; set; } = new List<TablePartsType>();

        private bool isExpanded;
        /// <summary>树中是否展开（与 TreeViewItem.IsExpanded 双向绑定）</summary>
        public bool IsExpanded
        {
            get { return isExpanded; }
            // Raises the change notice on every set, even when the value is unchanged.
            set { isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        private bool isSelected;
        /// <summary>树中是否选中（与 TreeViewItem.IsSelected 双向绑定）</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        /// <summary>树中显示分类名</summary>
        public override string ToString()
        {
            return tname;
        }
    }
}
