/*
 * Holds the options for creating regions: an offset distance, an offset direction stored as the
 * enum name text, a delete-existing flag and filter settings. Json.NET serializes every public
 * member in opt-out mode. Setting Offset reruns DataAnnotations validation and republishes
 * per-property errors through the inherited error store, so a bound view sees a rejected offset at
 * once.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    
        [JsonObjectAttribute(MemberSerialization.OptOut)]
        public class RegionCreationSettings : Wrappers.NotifyDataErrorInfoBase, System.ComponentModel.DataAnnotations.IValidatableObject
        {
            /// <summary>
            /// The fields are set directly, so no validation runs here; 0.1 lies inside the Offset
            /// range, so a fresh instance starts without errors, and DeleteExisting stays false.
            /// </summary>
            public RegionCreationSettings()
            {

                _Offset = 0.1;
                _Direction = TELBEZO.CIM.EarthworkProcessor.Enums.OffsetDirection.Inward.ToString();
                _FilterSettings = new FilterSettings();
            }

            double _Offset;

            /// <summary>
            /// The lower bound is double.Epsilon rather than zero, so 0 and any negative value fail
            /// while the smallest positive double passes; 999.0 itself is accepted.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Range(double.Epsilon, 999.0, ErrorMessage = "Please enter valid number!")]
            [System.ComponentModel.DataAnnotations.Required]
            public double Offset
            {
                get { return _Offset; }
                set
                {
                    SetProperty(ref _Offset, value);
                    // Validation runs after the value is stored, so an out-of-range offset is kept
                    // and only reported as an error, not refused.
                    this.Validate();
                }
            }

            private string _Direction;
            public string Direction
            {
                get { return _Direction; }
                set { SetProperty(ref _Direction, value); }
            }

            private bool _DeleteExisting;
            public bool DeleteExisting
            {
                get { return _DeleteExisting; }
                set { SetProperty(ref _DeleteExisting, value); }
            }

            FilterSettings _FilterSettings;
            public FilterSettings FilterSettings
            {
                get { return _FilterSettings; }
                set
                {
                    SetProperty(ref _FilterSettings, value);
                }
            }

            /// <summary>
            /// clone
            /// </summary>
            /// <returns></returns>
            internal TELBEZO.CIM.EarthworkProcessor.Models.RegionCreationSettings Clone()
            {
                // Each value goes through its setter, so the clone's Offset setter validates the
                // copied value; FilterSettings is assigned as-is rather than cloned.
                return new TELBEZO.CIM.EarthworkProcessor.Models.RegionCreationSettings()
                {
                    Offset = this.Offset,
                    Direction = this.Direction,
                    DeleteExisting = DeleteExisting,
                    FilterSettings = this.FilterSettings
                };
            }
            private void Validate()
            {
                // Clearing first means a value that now passes leaves no stale errors from an
                // earlier failure.
                this.ClearErrors();

                System.Collections.Generic.List<System.ComponentModel.DataAnnotations.ValidationResult> results = new System.Collections.Generic.List<System.ComponentModel.DataAnnotations.ValidationResult>();
                System.ComponentModel.DataAnnotations.ValidationContext context = new System.ComponentModel.DataAnnotations.ValidationContext(this);

                // The final true checks every validation attribute, not only Required; a result
                // that carries no member name adds no entry below.
                System.ComponentModel.DataAnnotations.Validator.TryValidateObject(this, context, results, true);
                if (results.Any())
                {
                    List<string> propertyNames = results.SelectMany(r => r.MemberNames).Distinct().ToList();

                    foreach (var propertyName in propertyNames)
                    {

                        // Messages are grouped per property and deduplicated; for example Offset =
                        // 0 yields one entry under "Offset" holding "Please enter valid number!".
                        Errors[propertyName] = results.Where(r => r.MemberNames.Contains(propertyName)).Select(r => r.ErrorMessage).Distinct().ToList();
                        this.OnErrorsChanged(propertyName);

                    }
                }

            }

            /// <summary>
            /// Yields no results, so validation rests entirely on the property attributes.
            /// </summary>
            public System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext)
            {
                yield break;
            }
        }

    }
