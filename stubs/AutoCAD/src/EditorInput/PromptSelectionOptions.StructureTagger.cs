// Stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionOptions: single pick and keywords.
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptSelectionOptions
    {
        public bool SinglePickInSpace { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();

#pragma warning disable CS0067 // the stand-in's scripted selection answers with handles, never with a keyword
        public event SelectionTextInputEventHandler KeywordInput;
    }
}
