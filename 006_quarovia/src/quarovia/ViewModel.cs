using System.Collections.Generic;
using System.Linq;
using LorriVo.MotorFurnitureModel;

namespace quarovia
{
    /// <summary>
    /// The product-library type tree (TREEVIEW展示用): the flat type list of the parts base built into a tree by pid; the
    /// roots are the types whose pid is "0".
    /// </summary>
    public class ViewModel
    {
        public List<TablePartsType> TreeNodes { get; set; }

        public ViewModel(List<TablePartsType> treeNodes)
        {
            this.TreeNodes = getChildNodes("0", treeNodes ?? new List<TablePartsType>());
        }

        private List<TablePartsType> getChildNodes(string parentID, List<TablePartsType> nodes)
        {
            var childList = nodes.Where(x => x.pid == parentID).ToList();
            List<TablePartsType> otherNodes = nodes.Where(x => x.pid != parentID).ToList();
            foreach (var cl in childList)
            {
                cl.ChildList = this.getChildNodes(cl.id, otherNodes);
            }
            return childList;
        }
    }
}
