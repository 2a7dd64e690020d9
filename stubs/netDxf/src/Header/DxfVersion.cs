// Stand-in for netDxf.Header: the $ACADVER code the saved file declares (LWPOLYLINE needs AutoCAD 2000 or later).
namespace netDxf.Header
{
    internal static class DxfVersion
    {
        public const string AutoCad2000 = "AC1015";
    }
}
