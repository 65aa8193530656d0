using System;
using TELBEZO.Revit.FamilyPreviewGeneratorData;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    /// <summary>
    /// Data context of the appearance settings window (no file in the tree holds it; written from the window's calls):
    /// the appearance settings edited, accepted by OK.
    /// </summary>
    internal class FamilyPreviewGeneratorAppearanceTemplateViewModel : ViewModelBase
    {
        private FamilyPreviewGeneratorAppearanceSettings settings;

        public FamilyPreviewGeneratorAppearanceSettings Settings
        {
            get { return settings; }
            set { settings = value; OnPropertyChanged(nameof(Settings)); }
        }

        /// <summary>True once the user accepted the settings.</summary>
        public bool AddSuccess { get; private set; }

        public void OK()
        {
            if (settings == null) throw new InvalidOperationException("There are no appearance settings to accept.");
            AddSuccess = true;
        }
    }
}
