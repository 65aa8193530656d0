/*
 * Holds the editable default settings for earthwork processing, seeded from the shared
 * user-settings instance when constructed. The amount and shrink factors and the stripping depth
 * re-run data-annotation validation on each assignment. Failures go into the inherited Errors
 * dictionary, with one error notification per failing property. Clone builds a new instance, which
 * reads user settings again, and then overwrites each property with this instance's values.
 */
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    /// <summary>
    /// OptOut serializes every public member unless it is marked to be ignored, so both the option
    /// list and the selected option are written out.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    internal class DefaultSettings: NotifyDataErrorInfoBase, IValidatableObject
    {
        private string _DefaultPath;
        private double _CutFactor;
        private double _FillFactor;
        private double _StrippingDepth;
        private PrecisionSettings _SelectedPrecisionSettings;
        /// <summary>
        /// This culture is used only to build the display names of the precision options, so the
        /// decimal separator matches the user's locale.
        /// </summary>
        private static readonly CultureInfo currentCulture = CultureInfo.GetCultureInfo(CultureInfo.CurrentCulture.Name);
        private List<PrecisionSettings> _PrecisionSettings;
        private RegionNaming _RegionNaming;
        private bool _DisplayTotalRow;

        public DefaultSettings()
        {
            _DefaultPath = UserSettings.SharedInstance().EarthworkProcessorSettings.EarthworkSetsDefaultPath;
            _CutFactor = UserSettings.SharedInstance().EarthworkProcessorSettings.CutFactor;
            _FillFactor = UserSettings.SharedInstance().EarthworkProcessorSettings.FillFactor;
            _StrippingDepth = UserSettings.SharedInstance().EarthworkProcessorSettings.StrippingDepth;
            // Each Value is a numeric format string and each Name is its display label. The first
            // option shows as "0" but formats with "0.##", so up to two decimals appear.
            _PrecisionSettings = new List<PrecisionSettings>
                {
                    new PrecisionSettings { Name = "0", Value = "0.##" },
                    new PrecisionSettings { Name = "0.#", Value = "0.#" },
                    new PrecisionSettings { Name = 0.0.ToString("F1", currentCulture), Value = "0.0" },
                    new PrecisionSettings { Name = 0.0.ToString("F2", currentCulture), Value = "0.00" },
                    new PrecisionSettings { Name = 0.0.ToString("F3", currentCulture), Value = "0.000" },
                    new PrecisionSettings { Name = 0.0.ToString("F4", currentCulture), Value = "0.0000" },
                    new PrecisionSettings { Name = 0.0.ToString("F5", currentCulture), Value = "0.00000" },
                    new PrecisionSettings { Name = 0.0.ToString("F6", currentCulture), Value = "0.000000" },
                };
            _DisplayTotalRow = UserSettings.SharedInstance().EarthworkProcessorSettings.DisplayTotalRow;
            // A stored "0" is matched by Name, because no option has Value "0". Any other stored
            // value is matched by Value: "0.00" selects the option whose label is 0.00 in the
            // current culture. If nothing matches, FirstOrDefault leaves the selection null.
            SelectedPrecisionSettings = UserSettings.SharedInstance().EarthworkProcessorSettings.Precision.Equals("0") ?
                PrecisionSettings.Where(i => i.Name.Equals("0")).FirstOrDefault() :
                PrecisionSettings.Where(i => i.Value.Equals(UserSettings.SharedInstance().EarthworkProcessorSettings.Precision)).FirstOrDefault();
            // The parse ignores case, but it throws if the stored text names no RegionNaming
            // member.
            RegionNaming = (RegionNaming)System.Enum.Parse(typeof(RegionNaming), UserSettings.SharedInstance().EarthworkProcessorSettings.RegionNaming, true);
        }

        public string DefaultPath
        {
            get
            {
                return _DefaultPath;
            }

            set
            {
                SetProperty(ref _DefaultPath, value);
            }
        }

        /// <summary>
        /// The range is inclusive, so 999 passes and 1000 fails validation.
        /// </summary>
        [Required]
        [Range(0, 999, ErrorMessage = "Please enter valid number!")]
        public double CutFactor
        {
            get
            {
                return _CutFactor;
            }

            set
            {
                SetProperty(ref _CutFactor, value);
                // Validation runs after the value is stored, so an out-of-range value is kept and
                // only reported through Errors.
                Validate();
            }
        }

        [Required]
        [Range(0, 999, ErrorMessage = "Please enter valid double number!")]
        public double FillFactor
        {
            get
            {
                return _FillFactor;
            }

            set
            {
                SetProperty(ref _FillFactor, value);
                Validate();
            }
        }

        /// <summary>
        /// Any non-negative depth passes, and a negative depth fails.
        /// </summary>
        [Required]
        [Range(0, double.MaxValue, ErrorMessage = "Please enter valid number!")]
        public double StrippingDepth
        {
            get
            {
                return _StrippingDepth;
            }

            set
            {
                SetProperty(ref _StrippingDepth, value);
                Validate();
            }
        }

        public PrecisionSettings SelectedPrecisionSettings
        {
            get
            {
                return _SelectedPrecisionSettings;
            }
            set
            {
                SetProperty(ref _SelectedPrecisionSettings, value);
            }
        }

        public List<PrecisionSettings> PrecisionSettings
        {
            get
            {
                return _PrecisionSettings;
            }

            set
            {
                SetProperty(ref _PrecisionSettings, value);
            }
        }

        public RegionNaming RegionNaming
        {
            get
            {
                return _RegionNaming;
            }

            set
            {
                SetProperty(ref _RegionNaming, value);
            }
        }

        public bool DisplayTotalRow
        {
            get
            {
                return _DisplayTotalRow;
            }

            set
            {
                // Unlike the other setters, this one assigns the field directly, so no SetProperty
                // call runs for this property.
                _DisplayTotalRow = value;
            }
        }

        internal DefaultSettings Clone()
        {
            // Each assignment goes through its setter, so the three numeric properties are
            // validated during cloning. The clone uses the same list and the same selected option
            // objects as this instance.
            return new DefaultSettings()
            {
                DefaultPath = DefaultPath,
                CutFactor = CutFactor,
                FillFactor = FillFactor,
                StrippingDepth = StrippingDepth,
                SelectedPrecisionSettings = SelectedPrecisionSettings,
                PrecisionSettings = PrecisionSettings,
                RegionNaming = RegionNaming,
                DisplayTotalRow = DisplayTotalRow
            };
        }

        private void Validate()
        {
            // Errors are cleared first, so a property that has become valid no longer reports its
            // old message.
            ClearErrors();
            List<ValidationResult> results = new List<ValidationResult>();
            ValidationContext validationContext = new ValidationContext(this);
            // If the object validates successfully, the method returns with Errors left empty.
            if (Validator.TryValidateObject(this, validationContext, results, validateAllProperties: true))
                return;
            if (results.Any())
            {
                // A failing result can name several members. Each distinct member gets its own
                // list of distinct messages and its own ErrorsChanged notification.
                var propertyNamesHasError = results.SelectMany(r => r.MemberNames).Distinct().ToList();
                foreach (var propertyName in propertyNamesHasError)
                {
                    Errors[propertyName] = results.Where(r => r.MemberNames.Contains(propertyName)).Select(r => r.ErrorMessage).Distinct().ToList();
                    OnErrorsChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// This adds no cross-property rules. The validator calls it only after all attribute
        /// checks pass, and it yields no results.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
