// Stand-in for Autodesk.AutoCAD.EditorInput.KeywordCollection: a prompt's keywords.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class KeywordCollection
    {
        private readonly List<string> _keywords = new List<string>();

        public void Add(string globalAndLocalName) => _keywords.Add(globalAndLocalName);

        public string GetDisplayString(bool showNoDefault) => _keywords.Count == 0 ? string.Empty : "[" + string.Join("/", _keywords) + "]";
    }
}
