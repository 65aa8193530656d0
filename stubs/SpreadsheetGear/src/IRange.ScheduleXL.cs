// Stands in for SpreadsheetGear.IRange (members ScheduleXL calls): conditional formats, characters, the merged area,
// the number format's kind, the text orientation and whether the range is whole rows or columns.
namespace SpreadsheetGear
{
    public partial interface IRange
    {
        IFormatConditions FormatConditions { get; }
        ICharacters GetCharacters(int start, int length);
        IRange MergeArea { get; }
        NumberFormatType NumberFormatType { get; }
        int Orientation { get; }
        bool IsEntireRows { get; }
        bool IsEntireColumns { get; }
    }

    public enum NumberFormatType { None, General, Number, Currency, Date, DateTime, Time, Percent, Fraction, Scientific, Text }
}
