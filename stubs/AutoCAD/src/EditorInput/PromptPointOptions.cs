// Stand-in for Autodesk.AutoCAD.EditorInput.PromptPointOptions: a point prompt; AllowNone lets an empty answer end it.
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }

        public bool AllowNone { get; set; }
    }
}
