// Stands in for SpreadsheetGear.IRange (members RevisionManager calls): cells, shown text, font, entire column and autofit.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        /// <summary>The range's own cells, indexed from its top-left cell.</summary>
        IRange Cells { get; }

        /// <summary>The text the top-left cell shows.</summary>
        string Text { get; }

        IFont Font { get; }

        IRange EntireColumn { get; }

        /// <summary>Fits the width of the range's columns to their contents.</summary>
        void AutoFit();
    }
}
