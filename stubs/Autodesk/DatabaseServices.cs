// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.DatabaseServices), not the host's code:
// a drawing database kept in memory, with only the members the add-in calls.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject
    {
    }

    public class Entity : DBObject
    {
    }
}
