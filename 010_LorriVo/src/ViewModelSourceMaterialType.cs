/*
 * Builds a display tree from a flat SourceMaterialType list: roots are the nodes whose ParentId is
 * "0", and getChildNodes recursively assigns each node's Children before TreeNodes is replaced by
 * the roots.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LorriVo
{
    /// <summary>
    /// TREEVIEW展示用
    /// </summary>
    public class ViewModelSourceMaterialType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private List<SourceMaterialType> treenodes = new List<SourceMaterialType>();

        public List<SourceMaterialType> TreeNodes
        {
            get
            {
                return treenodes;
            }
            set
            {
                treenodes = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("TreeNodes"));
                }
            }
        }

        public ViewModelSourceMaterialType(List<SourceMaterialType> treeNodes)
        {
            this.TreeNodes = treeNodes;
            // The flat list stored on the line above is the search pool, and only the roots remain
            // in TreeNodes afterwards.
            this.TreeNodes = this.getChildNodes("0", treenodes);
        }

        private List<SourceMaterialType> getChildNodes(string parentID, List<SourceMaterialType> nodes)
        {
            var childList = nodes.Where(x => x.ParentId == parentID).ToList();
            // This pool shrinks at each level, so every recursive call searches fewer nodes.
            List<SourceMaterialType> otherNodes = nodes.Where(x => x.ParentId != parentID).ToList();
            foreach (var cl in childList)
            {
                // Children is set on the caller's own objects, which are changed in place.
                cl.Children = this.getChildNodes(cl.Id, otherNodes);
            }

            return childList;
        }

    }
}
