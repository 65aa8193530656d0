/*
 * Holds one template: general settings, a list of appearance settings and a default appearance
 * setting.
 */
using TELBEZO.Util;
using TELBEZO.Wpf.Shared.Collections;
namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class FamilyPreviewGeneratorTemplateSettings
    {
        public FamilyPreviewGeneratorGeneralSettings GeneralSettings { get; set; }
        public ObservableRangeCollection<FamilyPreviewGeneratorAppearanceSettings> AppearanceSettings { get; set; }
        public FamilyPreviewGeneratorAppearanceSettings DefaultAppearanceSettings { get; set; }
        /// <summary>
        /// Each property starts with a new instance, so a fresh template has no null members and
        /// its appearance list starts empty.
        /// </summary>
        public FamilyPreviewGeneratorTemplateSettings()
        {
            GeneralSettings = new FamilyPreviewGeneratorGeneralSettings();
            AppearanceSettings = new ObservableRangeCollection<FamilyPreviewGeneratorAppearanceSettings>();
            DefaultAppearanceSettings = new FamilyPreviewGeneratorAppearanceSettings();
        }
    }
}
