// Stand-in for Autodesk.AutoCAD.EditorInput.PromptOptions: a prompt's message.
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }

        public string Message { get; set; }
        public bool AppendKeywordsToMessage { get; set; }
    }
}
