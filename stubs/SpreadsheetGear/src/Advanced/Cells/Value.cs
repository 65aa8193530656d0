// Stands in for SpreadsheetGear's raw cell value: read from a ClosedXML cell.
using ClosedXML.Excel;

namespace SpreadsheetGear.Advanced.Cells
{
    internal class Value : IValue
    {
        private readonly XLCellValue value;

        internal Value(XLCellValue value) { this.value = value; }

        public ValueType Type =>
            value.IsNumber || value.IsDateTime || value.IsTimeSpan ? ValueType.Number
            : value.IsBoolean ? ValueType.Logical
            : value.IsError ? ValueType.Error
            : ValueType.Text;

        public double Number => value.IsDateTime ? value.GetDateTime().ToOADate() : value.IsTimeSpan ? value.GetTimeSpan().TotalDays : value.GetNumber();
        public string Text => value.ToString();
        public bool Logical => value.GetBoolean();

        public ValueError Error
        {
            get
            {
                switch (value.GetError())
                {
                    case XLError.NullValue: return ValueError.Null;
                    case XLError.DivisionByZero: return ValueError.Div0;
                    case XLError.CellReference: return ValueError.Ref;
                    case XLError.NameNotRecognized: return ValueError.Name;
                    case XLError.NumberInvalid: return ValueError.Num;
                    case XLError.NoValueAvailable: return ValueError.NA;
                    default: return ValueError.Value;
                }
            }
        }
    }
}
