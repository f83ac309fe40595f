// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.EditorInput), not the host's code.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { Cancel = -5002, None = 5000, OK = 5100, Error = -5001 }

    /// <summary>
    /// The command line and picks of a document; the user's next pick is kept in Picks.
    /// </summary>
    public class Editor
    {
        public List<ObjectId> Picks { get; } = new List<ObjectId>();

        /// <summary>
        /// Answers the picked objects, or Cancel when nothing is picked.
        /// </summary>
        public PromptSelectionResult GetSelection()
        {
            if (Picks.Count == 0)
                return new PromptSelectionResult(PromptStatus.Cancel, null);
            var set = new SelectionSet(Picks.ToArray());
            Picks.Clear();
            return new PromptSelectionResult(PromptStatus.OK, set);
        }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }
        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class SelectionSet
    {
        readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public ObjectId[] GetObjectIds() { return ids; }
    }
}
