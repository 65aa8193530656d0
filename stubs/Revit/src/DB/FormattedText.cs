// Stand-in for Revit's Autodesk.Revit.DB.FormattedText: a text note's text with per-character formatting (superscript
// and subscript characters here).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class FormattedText
    {
        public FormattedText(string text) { PlainText = text ?? string.Empty; }

        public string PlainText { get; }
        internal List<int> Superscripts { get; set; } = new List<int>();
        internal List<int> Subscripts { get; set; } = new List<int>();

        public void SetSuperscriptStatus(TextRange range, bool status) => Mark(Superscripts, range, status);
        public void SetSubscriptStatus(TextRange range, bool status) => Mark(Subscripts, range, status);

        private void Mark(List<int> list, TextRange range, bool status)
        {
            if (range.Start < 0 || range.Start + range.Length > PlainText.Length) throw new Exceptions.ArgumentException("range");
            for (int i = range.Start; i < range.Start + range.Length; i++)
            {
                list.Remove(i);
                if (status) list.Add(i);
            }
        }
    }
}
