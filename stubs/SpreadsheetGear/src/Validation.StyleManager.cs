// Stands in for SpreadsheetGear's validation (members StyleManager calls) over ClosedXML's data validations.
using System.Linq;
using ClosedXML.Excel;

namespace SpreadsheetGear
{
    internal partial class Validation
    {
        /// <summary>The kind of the first validation over the range; AnyValue where there is none.</summary>
        public ValidationType Type
        {
            get
            {
                var v = sheet.DataValidations.GetAllInRange(range.RangeAddress).FirstOrDefault();
                if (v == null) return ValidationType.AnyValue;
                switch (v.AllowedValues)
                {
                    case XLAllowedValues.List: return ValidationType.List;
                    case XLAllowedValues.Decimal: return ValidationType.Decimal;
                    case XLAllowedValues.WholeNumber: return ValidationType.WholeNumber;
                    case XLAllowedValues.Date: return ValidationType.Date;
                    case XLAllowedValues.Time: return ValidationType.Time;
                    case XLAllowedValues.TextLength: return ValidationType.TextLength;
                    case XLAllowedValues.Custom: return ValidationType.Custom;
                    default: return ValidationType.AnyValue;
                }
            }
        }
    }
}
