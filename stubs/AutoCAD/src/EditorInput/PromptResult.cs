// Stand-in for Autodesk.AutoCAD.EditorInput.PromptResult: a prompt's status and the text typed.
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string text) { Status = status; StringResult = text; }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }
}
