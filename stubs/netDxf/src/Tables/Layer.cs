// Stand-in for netDxf.Tables: the layer every saved entity is put on.
namespace netDxf.Tables
{
    internal static class Layer
    {
        public const string Default = "0";
    }
}
