using System.ComponentModel.DataAnnotations;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor.CustomValidation
{
    /// <summary>
    /// An earthwork set's name must be unused by the other sets of the window (written from its caller).
    /// </summary>
    internal class UniqueESNameOnlyAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (validationContext.ObjectInstance is EarthworkSetWrapper earthworkSet && earthworkSet.CheckDuplicatedESNameOnly())
            {
                return new ValidationResult(ModelPropertyNames.ValidationAlreadyExistDataStatus, new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }
    }
}
