// Stands in for SpreadsheetGear.BorderWeight: the thickness of a border line.
namespace SpreadsheetGear
{
    public enum BorderWeight { Hairline, Medium, Thick, Thin, ExtraThin }
}
