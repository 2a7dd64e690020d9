/*
 * A standard-module type node; ViewModelTableType replaces its ChildList with the nodes whose
 * ParentID equals this ID, and ChildList starts empty rather than null.
 */
using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 标准模块的类型树节点：ParentID 为 "0" 的是一级类型；softtype 说明模块来自哪套标准库
    /// </summary>
    public class TableType : BaseModel
    {
        public string ID { get; set; }
        public string ParentID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Defaults to Standard, the first enum member, when it is never set.
        /// </summary>
        public Enums.E_SoftWareType softtype { get; set; }
        public List<TableType> ChildList { get; set; } = new List<TableType>();

        private bool isExpanded;
        public bool IsExpanded
        {
            get { return isExpanded; }
            // Raises the notice on every assignment, including an assignment of the same value.
            set { isExpanded = value; OnPropertyChanged("IsExpanded"); }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
