// Part of the stand-in for Autodesk.AutoCAD.EditorInput.Editor: whether no command is running.
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class Editor
    {
        public bool IsQuiescent => string.IsNullOrEmpty(Document.CommandInProgress);
    }
}
