// Stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionResult.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }
}
