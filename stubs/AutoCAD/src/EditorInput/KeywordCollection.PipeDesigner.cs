// Stand-in for Autodesk.AutoCAD.EditorInput.KeywordCollection (members PipeDesigner calls): clearing, and whether an
// answer is one of the keywords (case aside).
namespace Autodesk.AutoCAD.EditorInput
{
    public partial class KeywordCollection
    {
        public void Clear() => _keywords.Clear();

        internal bool Contains(string answer) => _keywords.Exists(k => string.Equals(k, answer, System.StringComparison.OrdinalIgnoreCase));
    }
}
