// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.ApplicationServices), not the host's code:
// only the members the add-in calls, kept in memory.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        /// <summary>
        /// Shows a Windows Forms dialog modally, as the host does over its main window.
        /// </summary>
        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return formToShow.ShowDialog();
        }
    }
}
