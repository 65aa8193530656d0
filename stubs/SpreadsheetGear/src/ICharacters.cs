// Stands in for SpreadsheetGear.ICharacters: a run of characters of a cell's text and its font (whether the run is
// superscript or subscript, read from the cell's rich text).
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    public interface ICharacters
    {
        ICharactersFont Font { get; }
    }

    public interface ICharactersFont
    {
        bool Superscript { get; }
        bool Subscript { get; }
        bool SuperscriptDefined { get; }
        bool SubscriptDefined { get; }
    }

    internal class Characters : ICharacters, ICharactersFont
    {
        private readonly XLFontVerticalTextAlignmentValues alignment;

        /// <summary>The vertical alignment of the rich-text run holding the character at start, else of the cell's font.</summary>
        internal Characters(IXLCell cell, int start)
        {
            alignment = cell.Style.Font.VerticalAlignment;
            if (!cell.HasRichText) return;
            int at = 0;
            foreach (IXLRichString run in cell.GetRichText())
            {
                if (start < at + run.Text.Length) { alignment = run.VerticalAlignment; return; }
                at += run.Text.Length;
            }
        }

        public ICharactersFont Font => this;
        public bool Superscript => alignment == XLFontVerticalTextAlignmentValues.Superscript;
        public bool Subscript => alignment == XLFontVerticalTextAlignmentValues.Subscript;
        public bool SuperscriptDefined => true;
        public bool SubscriptDefined => true;
    }
}
