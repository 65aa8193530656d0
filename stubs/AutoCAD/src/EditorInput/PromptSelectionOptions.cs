// Stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionOptions.
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptSelectionOptions
    {
        public string MessageForAdding { get; set; }
        public string MessageForRemoval { get; set; }
        public bool SingleOnly { get; set; }
        public bool AllowDuplicates { get; set; }
        public bool RejectObjectsOnLockedLayers { get; set; }
    }
}
