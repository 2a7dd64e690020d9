/*
 * Checks that ViewModelColorType turns a flat list of DZ_ColorType into a tree. Roots are the
 * items with ParentId "0", kept in list order, and each child is nested in its parent's ChildList.
 * Item 5 names a parent "9" that is not in the list and must not appear among the roots.
 */
using System.Collections.Generic;
using LorriVo;
using Xunit;

namespace Tests.LorriVoTests
{
    public class TreeTests
    {
        [Fact]
        public void ColorTreeIsBuiltFromFlatList()
        {
            var flat = new List<DZ_ColorType>
            {
                new DZ_ColorType { Id = "1", ParentId = "0", Name = "wood" },
                new DZ_ColorType { Id = "2", ParentId = "1", Name = "oak" },
                new DZ_ColorType { Id = "3", ParentId = "2", Name = "white oak" },
                new DZ_ColorType { Id = "4", ParentId = "0", Name = "stone" },
                new DZ_ColorType { Id = "5", ParentId = "9", Name = "orphan" },
            };
            // Item 3 ends up two levels down, under 1 through 2. A root without children, like 4,
            // gets an empty ChildList rather than null.
            var vm = new ViewModelColorType(flat);
            Assert.Equal(new[] { "1", "4" }, vm.TreeNodes.ConvertAll(n => n.Id));
            Assert.Equal("2", vm.TreeNodes[0].ChildList[0].Id);
            Assert.Equal("3", vm.TreeNodes[0].ChildList[0].ChildList[0].Id);
            Assert.Empty(vm.TreeNodes[1].ChildList);
        }
    }
}
