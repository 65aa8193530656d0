/*
 * Holds four grading settings serialized with Newtonsoft.Json, and StringEnumConverter writes the
 * two enum choices as their names rather than their numbers. DeepClone copies each value from its
 * argument into a new instance.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;
using TELBEZO.CIM.SharedLibrary.Validation;
using TELBEZO.CIM.AutoGrader.Enums;

namespace TELBEZO.CIM.AutoGrader
{

    [JsonObject]
    public class GradeExistingSettings {

        [JsonProperty]
        [JsonConverter(converterType: typeof(StringEnumConverter))]
        public MeasureSelectionEnum SelectedMeasureOption { get; set; }

        [JsonProperty]
        [JsonConverter(converterType: typeof(StringEnumConverter))]
        public ChildStartElevationEnum SelectedChildStartElevation { get; set; }

        /// <summary>
        /// Defaults to 0.02 when the object is constructed or the JSON omits the value; the enum
        /// and bool properties instead start at their types' zero values.
        /// </summary>
        [JsonProperty]
        public double IntersectionFuzzFactor { get; set; } = 0.02;

        [JsonProperty]
        public bool EditPIPoints { get; set; }

        public GradeExistingSettings DeepClone(GradeExistingSettings model) {
            return new GradeExistingSettings {
                SelectedMeasureOption = model.SelectedMeasureOption,
                SelectedChildStartElevation = model.SelectedChildStartElevation,
                IntersectionFuzzFactor = model.IntersectionFuzzFactor,
                EditPIPoints = model.EditPIPoints
            };
        }
    }
}
