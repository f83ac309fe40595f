// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.ApplicationServices), not the host's code:
// only the members the add-in calls, kept in memory.
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

        /// <summary>
        /// The host's main window; here there is none, so its handle is zero.
        /// </summary>
        public static Autodesk.AutoCAD.Windows.Window MainWindow { get; } = new Autodesk.AutoCAD.Windows.Window();

        /// <summary>
        /// Shows a Windows Forms dialog modally, as the host does over its main window.
        /// </summary>
        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return formToShow.ShowDialog();
        }
    }

    /// <summary>
    /// The open drawings; the active one is set by whoever opens a drawing here.
    /// </summary>
    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }

    /// <summary>
    /// One open drawing: its editor.
    /// </summary>
    public class Document
    {
        public Editor Editor { get; } = new Editor();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
