/*
 * Holds the number-format choices (decimal character, grouping symbol and grouping size) as
 * strings, and reports data-annotation errors through the inherited error store. Setting the
 * decimal character or the grouping symbol reruns validation of the whole object and raises an
 * errors-changed notice for each member that fails. Setting the grouping size does not revalidate.
 * The constructor writes the fields directly, so a new instance starts without a validation pass.
 */
using TELBEZO.CIM.EarthworkProcessor.CustomValidation;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.Products;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// OptOut serializes every public member unless it is excluded, so all three format strings go
    /// to JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class DigitFormattings : NotifyDataErrorInfoBase, IValidatableObject
    {
        private string _DecimalCharacter;
        [Required]
        [UniqueDigitFormattingOnly]
        public string DecimalCharacter
        {
            get
            {
                return _DecimalCharacter;
            }
            set
            {
                SetProperty(ref _DecimalCharacter, value);
                Validate();
            }
        }

        private string _DigitGroupingSymbol;
        [UniqueDigitFormattingOnly]
        [Required]
        public string DigitGroupingSymbol
        {
            get
            {
                return _DigitGroupingSymbol;
            }
            set
            {
                SetProperty(ref _DigitGroupingSymbol, value);
                Validate();
            }
        }

        private string _DigitGrouping;
        [Required]
        public string DigitGrouping
        {
            get
            {
                return _DigitGrouping;
            }
            set
            {
                SetProperty(ref _DigitGrouping, value);
            }
        }


        /// <summary>
        /// Copies through the property setters rather than the fields, so filling the copy runs
        /// validation on its decimal character and grouping symbol.
        /// </summary>
        internal DigitFormattings Clone()
        {
            return new DigitFormattings
            {
                DecimalCharacter = this.DecimalCharacter,
                DigitGroupingSymbol = this.DigitGroupingSymbol,
                DigitGrouping = this.DigitGrouping,
            };
        }

        /// <summary>
        /// Clears the inherited errors, then validates every annotation on every property, since
        /// the true argument covers more than Required. It stores each failing member's distinct
        /// messages under that member's name. Members that pass get no entry after the clear.
        /// </summary>
        private void Validate()
        {
            ClearErrors();
            var results = new List<System.ComponentModel.DataAnnotations.ValidationResult>();
            var context = new ValidationContext(this);

            Validator.TryValidateObject(this, context, results, true);
            if (results.Any())
            {
                foreach (string propertyName in results.SelectMany(r => r.MemberNames).Distinct().ToList())
                {
                    // Records errors with their members
                    Errors[propertyName] = results
                        .Where(r => r.MemberNames.Contains(propertyName))
                        .Select(r => r.ErrorMessage)
                        .Distinct()
                        .ToList();

                    // Notify all errors
                    OnErrorsChanged(propertyName);
                }
            }

        }

        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            yield break;
        }

        public DigitFormattings()
        {
            // The enum member names become the stored text, so the defaults are "Period", "Comma"
            // and "Three".
            _DecimalCharacter = Enums.DecimalCharacter.Period.ToString();
            _DigitGroupingSymbol = Enums.DigitGroupingSymbol.Comma.ToString();
            _DigitGrouping = Enums.DigitGrouping.Three.ToString();
        }
    }
}
