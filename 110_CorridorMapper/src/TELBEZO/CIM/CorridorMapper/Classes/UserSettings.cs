using TELBEZO.CIM.CorridorMapper.Properties;

namespace TELBEZO.CIM.CorridorMapper.Classes
{
    /// <summary>
    /// The user's defaults as the options window edits them. They are the add-in's settings: the
    /// window placement and same-side options are the ones the forms and the mapping read.
    /// </summary>
    internal class UserSettings
    {
        private static readonly UserSettings settings = new UserSettings();

        internal static UserSettings GetSettings() => settings;

        public bool RememberLastWindowSizeAndPosition { get => Settings.Default.RememberLastWindowSizeAndPosition; set => Settings.Default.RememberLastWindowSizeAndPosition = value; }
        public bool DefaultSameSideAsSubassembly { get => Settings.Default.AssignSameSideTargets; set => Settings.Default.AssignSameSideTargets = value; }
        public bool DefaultConfirmTargetsBeforeAssigning { get => Settings.Default.DefaultConfirmTargetsBeforeAssigning; set => Settings.Default.DefaultConfirmTargetsBeforeAssigning = value; }
        public bool DefaultXrefLayersIncluded { get => Settings.Default.DefaultXrefLayersIncluded; set => Settings.Default.DefaultXrefLayersIncluded = value; }
        public string DefaultAssignmentMethod { get => Settings.Default.DefaultAssignmentMethod; set => Settings.Default.DefaultAssignmentMethod = value; }
        public string DefaultTargetToOptionWidthOffset { get => Settings.Default.DefaultTargetToOptionWidthOffset; set => Settings.Default.DefaultTargetToOptionWidthOffset = value; }
        public string DefaultTargetToOptionSlopeElevation { get => Settings.Default.DefaultTargetToOptionSlopeElevation; set => Settings.Default.DefaultTargetToOptionSlopeElevation = value; }
        public bool DefaultPolylinesIncluded { get => Settings.Default.DefaultPolylinesIncluded; set => Settings.Default.DefaultPolylinesIncluded = value; }
        public bool DefaultAlignmentsIncluded { get => Settings.Default.DefaultAlignmentsIncluded; set => Settings.Default.DefaultAlignmentsIncluded = value; }
        public bool DefaultFeatureLinesIncluded { get => Settings.Default.DefaultFeatureLinesIncluded; set => Settings.Default.DefaultFeatureLinesIncluded = value; }
        public bool DefaultProfilesIncluded { get => Settings.Default.DefaultProfilesIncluded; set => Settings.Default.DefaultProfilesIncluded = value; }
        public bool DefaultSurveyFiguresIncluded { get => Settings.Default.DefaultSurveyFiguresIncluded; set => Settings.Default.DefaultSurveyFiguresIncluded = value; }
        public bool Default3DPolylinesIncluded { get => Settings.Default.Default3DPolylinesIncluded; set => Settings.Default.Default3DPolylinesIncluded = value; }

        /// <summary>Keeps the values the options window set.</summary>
        internal void HandleChanges() => Settings.Default.Save();
    }
}
