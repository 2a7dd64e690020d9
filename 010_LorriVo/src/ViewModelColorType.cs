/*
 * Turns a flat DZ_ColorType list into a display tree: nodes with ParentId "0" become roots,
 * getChildNodes fills each ChildList recursively, and TreeNodes keeps only the roots.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LorriVo
{
    /// <summary>
    /// TREEVIEW展示用
    /// </summary>
    public class ViewModelColorType : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private List<DZ_ColorType> treenodes = new List<DZ_ColorType>();

        public List<DZ_ColorType> TreeNodes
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

        public ViewModelColorType(List<DZ_ColorType> treeNodes)
        {
            this.TreeNodes = treeNodes;
            // This reads the flat list just stored and replaces it with the roots, so nodes whose
            // parent chain never reaches "0" are left out.
            this.TreeNodes = this.getChildNodes("0", treenodes);
        }

        private List<DZ_ColorType> getChildNodes(string parentID, List<DZ_ColorType> nodes)
        {
            var childList = nodes.Where(x => x.ParentId == parentID).ToList();
            // Nodes matched at this level are left out of deeper searches; e.g. with A(Id "1",
            // parent "0") and B(parent "1"), A's children are sought in [B] only.
            List<DZ_ColorType> otherNodes = nodes.Where(x => x.ParentId != parentID).ToList();
            foreach (var cl in childList)
            {
                cl.ChildList = this.getChildNodes(cl.Id, otherNodes);
            }

            return childList;
        }

    }
}
