// Stand-in for the 3D view program's kinds of 2D plan objects (the names of the main window's show/hide check boxes).
namespace CYNENOR_BaseService
{
    public enum Class_Map_2D
    {
        wall,
        door,
        window,
        balcony,
        floor,
        platform,
        suspendedceiling,
        ceilinghole,
        decorativerib,
        composegroup,
        model
    }
}
