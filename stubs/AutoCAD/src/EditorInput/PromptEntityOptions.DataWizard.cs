// Stand-in for Autodesk.AutoCAD.EditorInput.PromptEntityOptions: whether a pick may take an object on a locked layer
// (the stand-in's layers are never locked against picks).
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptEntityOptions
    {
        public bool AllowObjectOnLockedLayer { get; set; }
    }
}
