/*
 * Pairs one appearance-settings object with a changeable list of assigned categories and gives the
 * pair a display name, raising change notification when the name is set. If no name has been set,
 * the name is built from the appearance settings the first time it is read.
 */
using System.ComponentModel;
using System.Linq;
using TELBEZO.Util;
using TELBEZO.Wpf.Shared.Collections;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class FamilyPreviewGeneratorSettingsCategories: ViewModelBase
    {
        private string _displayName;
        public string DisplayName
        {
            get
            {
                // The built name is cached on first read, so later edits to AppearanceSettings do
                // not change it; AppearanceSettings must be non-null by then.
                if (string.IsNullOrEmpty(_displayName))
                {
                    _displayName = SetDisplayName(AppearanceSettings);

                }
                return _displayName;
            }
            set
            {
                // Null or empty values are ignored, so the stored name stays and no notification
                // is raised.
                if (!string.IsNullOrEmpty(value))
                {
                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public FamilyPreviewGeneratorAppearanceSettings AppearanceSettings { get; set; }

        public ObservableRangeCollection<FamilyPreviewGeneratorCategory> AssignedCategories { get; set; }

        public static string SetDisplayName(FamilyPreviewGeneratorAppearanceSettings settings)
        {
            string unit = string.Empty;
            string scale = string.Empty;
            if (settings.IsImperialDisplayUnit)
            {
                unit = "ft-inch/1/16\"";
                // First() throws if no scale in the chosen list matches DisplayScales.
                scale = (from x in ViewScales.GetScales()
                         where x.Scale == settings.DisplayScales
                         select x.Name).First();
            }
            else
            {
                unit = "mm";
                scale = (from x in ViewScales.GetMetricScales()
                         where x.Scale == settings.DisplayScales
                         select x.Name).First();
            }
            // Parts are joined with underscores and a trailing underscore; ViewAngle is cast to
            // the ViewAngle enum, so its member name appears.
            string name = settings.Name + "_" + ((ViewAngle)settings.ViewAngle).ToString() +
                "_" + settings.DisplayStyleName + "_" + settings.ViewDetailLevelName + "_"
                + unit + "_" + scale + "_";
            return name;
        }
    }
}
