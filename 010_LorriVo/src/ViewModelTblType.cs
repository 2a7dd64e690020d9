/*
 * Turns a flat tbl_producttype list into a display tree keyed by integer ids: nodes with ParentId
 * -1 become roots, getChildNodes fills ChildList recursively, and TreeNodes ends up holding the
 * roots.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LorriVo
{
    /// <summary>
    /// TREEVIEW展示用
    /// </summary>
    public class ViewModelTblType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private List<tbl_producttype> treenodes = new List<tbl_producttype>();

        public List<tbl_producttype> TreeNodes
        {
            get
            {
                return treenodes;
            }
            set
            {
                treenodes = value;
                // While the constructor runs no handler can be attached yet, so only later
                // assignments notify listeners.
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TreeNodes"));
                }
            }
        }

        public ViewModelTblType(List<tbl_producttype> treeNodes)
        {
            this.TreeNodes = treeNodes;
            // Uses -1 rather than "0" as the root marker because ids here are ints.
            this.TreeNodes = this.getChildNodes(-1, treenodes);
        }

        private List<tbl_producttype> getChildNodes(int parentID, List<tbl_producttype> nodes)
        {
            var childList = nodes.Where(x => x.ParentId == parentID).ToList();
            // Searches below this level see only nodes not matched here; e.g. A(Id 5, parent -1),
            // B(parent 5): A's children come from [B].
            List<tbl_producttype> otherNodes = nodes.Where(x => x.ParentId != parentID).ToList();
            foreach (var cl in childList)
            {
                cl.ChildList = this.getChildNodes(cl.Id, otherNodes);
            }

            return childList;
        }

    }
}
