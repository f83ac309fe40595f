using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace FenreLor.Core.CivilWrappers.CivilDBAccessUI
{
    /// <summary>
    /// Picks through the active document's editor.
    /// </summary>
    public static class DocumentService
    {
        /// <summary>
        /// The ids the user picks; empty when the pick is cancelled or empty.
        /// </summary>
        public static ObjectId[] SelectObjects()
        {
            PromptSelectionResult result = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.GetSelection();
            return result.Status == PromptStatus.OK ? result.Value.GetObjectIds() : new ObjectId[0];
        }
    }
}
