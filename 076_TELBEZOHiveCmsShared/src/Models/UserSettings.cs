/*
 * Holds per-user preferences: pane visibility, expansion and width, preview image sizes, view
 * layouts, filter-section expansion and dialog toggles. Only three members get values in the
 * constructor. All others keep the C# defaults of false, zero, null or the enum's zero value.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class UserSettings
    {
        public LogFrequency LogFrequency { get; set; }
        public string LastSelectedFolderPath { get; set; }
        public int PreviewImageSizeInPixels { get; set; }
        public bool EnlargePreviewOnMouseHover { get; set; }
        public int PreviewImageSizeInPixelsOnMouseHover { get; set; }
        public int ItemsToDisplayPerPage { get; set; }
        public bool NotifyUpdateAvailableOnLogin { get; set; }
        public bool DisplayRevitFamilyTypeSelectorDialog { get; set; }
        public bool IsContentDetailsPaneVisible { get; set; }
        public double ContentDetailsPaneWidth { get; set; }
        public bool IsContentFiltersPaneVisible { get; set; }
        public bool IsContentFiltersPanePinned { get; set; }
        public bool IsContentPropertiesPaneExpanded { get; set; }
        public bool IsRevitPropertiesPaneExpanded { get; set; }
        public bool IsReviewsPaneExpanded { get; set; }
        public bool IsAttachmentsPaneExpanded { get; set; }
        public ViewLayout SearchContentViewLayout { get; set; }
        public ViewLayout SavedSearchesViewLayout { get; set; }
        public bool TrackDesignApplicationInFocus { get; set; }
        public bool IsRevitFiltersExpanded { get; set; }
        public bool IsAdvancedFiltersExpanded { get; set; }
        public bool IsAcadFiltersExpanded { get; set; }
        public int PreviewImageSizeInPercentageOnMouseHover { get; set; }
        public bool DisplayViewSelectorWhenLoadingSheets { get; set; }

        /// <summary>
        /// Assignments in an object initializer run after this constructor and override these
        /// defaults.
        /// </summary>
        public UserSettings()
        {
            // Expand the revit filters by default
            IsRevitFiltersExpanded = true;
            // Set to 150 here, whereas the pixel-based PreviewImageSizeInPixels and
            // PreviewImageSizeInPixelsOnMouseHover stay at zero unless assigned.
            PreviewImageSizeInPercentageOnMouseHover = 150;
            DisplayViewSelectorWhenLoadingSheets = true;
        }
    }
}
