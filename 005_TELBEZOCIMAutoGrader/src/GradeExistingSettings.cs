/*
 * Holds the grade-existing options for a grading family: how a measurement is chosen, where child
 * lines start their elevation, the intersection fuzz factor and whether PI points are edited.
 */
using TELBEZO.CIM.AutoGrader.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Reflection;

namespace TELBEZO.CIM.AutoGrader
{
    [JsonObject, Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class GradeExistingSettings
    {
        /// <summary>
        /// Both enums are written to JSON as their names rather than numbers.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public MeasureSelectionEnum SelectedMeasureOption { get; set; }
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ChildStartElevationEnum SelectedChildStartElevation { get; set; }
        [JsonProperty]
        public double IntersectionFuzzFactor { get; set; } = 0.02;
        [JsonProperty]
        public bool EditPIPoints { get; set; }

        /// <summary>
        /// Builds a new object from model's four values and ignores the instance it is called on.
        /// </summary>
        public GradeExistingSettings DeepClone(GradeExistingSettings model)
        {
            GradeExistingSettings newModel = new GradeExistingSettings
            {
                SelectedMeasureOption = model.SelectedMeasureOption,
                SelectedChildStartElevation = model.SelectedChildStartElevation,
                IntersectionFuzzFactor = model.IntersectionFuzzFactor,
                EditPIPoints = model.EditPIPoints
            };

            return newModel;

        }
    }
}
