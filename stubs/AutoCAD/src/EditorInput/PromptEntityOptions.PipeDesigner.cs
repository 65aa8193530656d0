// Stand-in for Autodesk.AutoCAD.EditorInput.PromptEntityOptions (members PipeDesigner calls): keywords a pick may take
// instead of an object (the answer, typed as the keyword, makes the pick's status Keyword).
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class PromptEntityOptions
    {
        public KeywordCollection Keywords { get; } = new KeywordCollection();

        /// <summary>Sets the prompt and its keywords (globalKeywords separated by spaces).</summary>
        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
        {
            Message = messageAndKeywords;
            Keywords.Clear();
            foreach (string keyword in globalKeywords.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)) Keywords.Add(keyword);
        }
    }
}
