using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// The names ScheduleXL's other pieces give TableCell's members (joined here), and the cell's text type, auto-fit
    /// and hidden flags, which no piece holds.
    /// </summary>
    internal partial class TableCell
    {
        /// <summary>The text note type the options give the cell's text; empty for the cell's own format.</summary>
        internal string TextTypeName { get; set; } = string.Empty;
        internal string TextNoteTypeName => TextTypeName;
        internal bool AutoFit { get; private set; } = true;
        internal bool Hidden { get; private set; }

        internal void SetAutoFit(bool autoFit) => AutoFit = autoFit;

        internal void Hide() => Hidden = true;

        internal TextAlignFlags CellAlignment => LayoutType;
        internal CellInteriorStyle TextFormat => Interior;
        internal CellInteriorStyle GetInteriorStyle() => Interior;
        internal double TextOrientationRadians => FontAngleRadians;
        internal double TextWidth() => GetTextWidth();
        internal string _10_009_CellContents() => Text;
        internal string GetText() => Text;
        internal List<int> _06_012_Superscripts => SuperscriptIndexes;
        internal List<int> _07_013_Subscripts => SubscriptIndexes;
        internal bool _21_011_WordWrap => Wrap;
        internal bool IsMergedWith(TableCell other) => PairWithOtherCell(other);
        internal bool IsTextCreated() => Processed;
        internal void SetTextCreated(bool created) => Processed = created;
        internal List<SheetImage> SheetImages => Images;
        internal double GetWidth() => Width;
    }
}
