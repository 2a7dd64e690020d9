/*
 * The constructor does all the work once: it overwrites the ChildList of every placed TableType
 * object and keeps only the root list.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorriVo
{
    /// <summary>
    /// 标准模块类型树（TREEVIEW展示用）：平表按 ParentID 建树，根为 "0"
    /// </summary>
    public class ViewModelTableType
    {
        public List<TableType> TreeNodes { get; set; }

        public ViewModelTableType(List<TableType> treeNodes)
        {
            this.TreeNodes = getChildNodes("0", treeNodes);
        }

        private List<TableType> getChildNodes(string parentID, List<TableType> nodes)
        {
            var childList = nodes.Where(x => x.ParentID == parentID).ToList();
            // Each recursive call gets the list minus the rows just matched, so the recursion
            // ends; rows whose chain never reaches "0" are dropped, so A("0"), B(A), C("Q") gives
            // [A], A.ChildList [B], and C is dropped.
            List<TableType> otherNodes = nodes.Where(x => x.ParentID != parentID).ToList();
            foreach (var cl in childList)
            {
                cl.ChildList = this.getChildNodes(cl.ID, otherNodes);
            }
            return childList;
        }
    }
}
