// Stands in for SpreadsheetGear.IValidation (members StyleManager calls): the kind of the validation.
namespace SpreadsheetGear
{
    public partial interface IValidation
    {
        ValidationType Type { get; }
    }
}
