// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.EditorInput), not the host's code.
namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The command line and picks of a document.
    /// </summary>
    public class Editor
    {
    }
}
