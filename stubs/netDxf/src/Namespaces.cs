// Stand-in for netDxf: 014_GenerateDXF imports netDxf.Blocks and netDxf.Objects but uses nothing from them;
// a namespace only exists in an assembly through a type, so each holds one empty internal type.
namespace netDxf.Blocks
{
    internal static class NamespaceHolder { }
}

namespace netDxf.Objects
{
    internal static class NamespaceHolder { }
}
