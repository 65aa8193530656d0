// Part of the stand-in for Autodesk.AutoCAD.EditorInput.PromptSelectionOptions (members SheetGenerator calls): text
// typed at a selection prompt that is no keyword.
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptSelectionOptions
    {
#pragma warning disable CS0067 // the stand-in's scripted selection answers with handles, never with other text
        public event SelectionTextInputEventHandler UnknownInput;
    }
}
