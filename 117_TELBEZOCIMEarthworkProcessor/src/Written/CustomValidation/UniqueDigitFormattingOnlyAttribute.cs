using System.ComponentModel.DataAnnotations;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.CustomValidation
{
    /// <summary>
    /// The decimal character and the digit grouping symbol must differ (written from its callers): both properties
    /// carry the error while they are the same.
    /// </summary>
    internal class UniqueDigitFormattingOnlyAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (validationContext.ObjectInstance is DigitFormattings formattings &&
                formattings.DecimalCharacter != null &&
                formattings.DecimalCharacter.Equals(formattings.DigitGroupingSymbol))
            {
                return new ValidationResult("The decimal character and the digit grouping symbol must differ.",
                    new[] { nameof(DigitFormattings.DecimalCharacter), nameof(DigitFormattings.DigitGroupingSymbol) });
            }

            return ValidationResult.Success;
        }
    }
}
