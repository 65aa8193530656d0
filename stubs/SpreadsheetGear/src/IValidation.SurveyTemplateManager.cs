// Stands in for SpreadsheetGear.IValidation: the data validation of a range's cells.
namespace SpreadsheetGear
{
    public partial interface IValidation
    {
        void Add(ValidationType type, ValidationAlertStyle alertStyle, ValidationOperator type2, string formula1, string formula2);
        void Delete();
        bool ShowError { get; set; }
    }
}
