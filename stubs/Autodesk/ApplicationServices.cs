// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.ApplicationServices), not the host's code:
// only the members the add-in calls, kept in memory.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
    }
}
