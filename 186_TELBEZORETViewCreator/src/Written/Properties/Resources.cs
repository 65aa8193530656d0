// Accessor of the texts in Resources.resx (written: the tree holds no .resx): each text is read by its name.
using System.Globalization;
using System.Resources;

namespace TELBEZO.RET.ViewCreator.Properties
{
    internal class Resources
    {
        private static ResourceManager resourceManager;

        internal Resources()
        {
        }

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("TELBEZO.RET.ViewCreator.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string BC_VIEW => ResourceManager.GetString("BC_VIEW", Culture);

        internal static string BadViewTypeNoConversionExists => ResourceManager.GetString("BadViewTypeNoConversionExists", Culture);

        internal static string CEILING_PLAN_VIEW_TEMPLATES => ResourceManager.GetString("CEILING_PLAN_VIEW_TEMPLATES", Culture);

        internal static string CM_VIEW_FP => ResourceManager.GetString("CM_VIEW_FP", Culture);

        internal static string CM_VIEW_RCP => ResourceManager.GetString("CM_VIEW_RCP", Culture);

        internal static string CM_VIEW_STRUCT => ResourceManager.GetString("CM_VIEW_STRUCT", Culture);

        internal static string CannotSetWorksetVisibilityWithNullView => ResourceManager.GetString("CannotSetWorksetVisibilityWithNullView", Culture);

        internal static string CreateDependentViewTransaction => ResourceManager.GetString("CreateDependentViewTransaction", Culture);

        internal static string CreateNew3DViewTransaction => ResourceManager.GetString("CreateNew3DViewTransaction", Culture);

        internal static string CreateNewPlanViewTransaction => ResourceManager.GetString("CreateNewPlanViewTransaction", Culture);

        internal static string CreateNewViewSheetTransaction => ResourceManager.GetString("CreateNewViewSheetTransaction", Culture);

        internal static string DocCannotBeNull => ResourceManager.GetString("DocCannotBeNull", Culture);

        internal static string ELEVATION_SECTION_DETAIL_VIEW_TEMPLATES => ResourceManager.GetString("ELEVATION_SECTION_DETAIL_VIEW_TEMPLATES", Culture);

        internal static string Error => ResourceManager.GetString("Error", Culture);

        internal static string ErrorGenericBadViewTemplatesContinuePrompt => ResourceManager.GetString("ErrorGenericBadViewTemplatesContinuePrompt", Culture);

        internal static string FLOOR_PLAN_VIEW_TEMPLATES => ResourceManager.GetString("FLOOR_PLAN_VIEW_TEMPLATES", Culture);

        internal static string GenerateNuwViewFromExistingViewName => ResourceManager.GetString("GenerateNuwViewFromExistingViewName", Culture);

        internal static string ISOMETRIC_VIEW_TEMPLATES => ResourceManager.GetString("ISOMETRIC_VIEW_TEMPLATES", Culture);

        internal static string LevelCannotBeNull => ResourceManager.GetString("LevelCannotBeNull", Culture);

        internal static string NameCannotBeNull => ResourceManager.GetString("NameCannotBeNull", Culture);

        internal static string NullPhaseCannotBeUsed => ResourceManager.GetString("NullPhaseCannotBeUsed", Culture);

        internal static string Product_CannotLicenseProduct => ResourceManager.GetString("Product_CannotLicenseProduct", Culture);

        internal static string Product_ContactSupport => ResourceManager.GetString("Product_ContactSupport", Culture);

        internal static string Product_DocumentEnvironmentApplicationInvalid => ResourceManager.GetString("Product_DocumentEnvironmentApplicationInvalid", Culture);

        internal static string Product_DocumentEnvironmentCommandDataRevitNotPresent => ResourceManager.GetString("Product_DocumentEnvironmentCommandDataRevitNotPresent", Culture);

        internal static string Product_DocumentEnvironmentUIActiveDocumentInvalid => ResourceManager.GetString("Product_DocumentEnvironmentUIActiveDocumentInvalid", Culture);

        internal static string Product_FamilyDocumentOpened => ResourceManager.GetString("Product_FamilyDocumentOpened", Culture);

        internal static string Product_LicenseError => ResourceManager.GetString("Product_LicenseError", Culture);

        internal static string Product_LicenseErrorMessageWithAdditionalPrependText => ResourceManager.GetString("Product_LicenseErrorMessageWithAdditionalPrependText", Culture);

        internal static string Product_MethodFailedWithExceptionMessage => ResourceManager.GetString("Product_MethodFailedWithExceptionMessage", Culture);

        internal static string Product_NotInitialized => ResourceManager.GetString("Product_NotInitialized", Culture);

        internal static string Product_ProjectDocumentIsRequired => ResourceManager.GetString("Product_ProjectDocumentIsRequired", Culture);

        internal static string Product_ProjectDocumentOpened => ResourceManager.GetString("Product_ProjectDocumentOpened", Culture);

        internal static string Product_ResultsCountWindowTitleTaskDialog => ResourceManager.GetString("Product_ResultsCountWindowTitleTaskDialog", Culture);

        internal static string Product_ResultsCountWithRowCountTaskDialog => ResourceManager.GetString("Product_ResultsCountWithRowCountTaskDialog", Culture);

        internal static string Product_ResultsDataGridTitleTaskDialog => ResourceManager.GetString("Product_ResultsDataGridTitleTaskDialog", Culture);

        internal static string Product_ResultsMessageWithRowCountTaskDialog => ResourceManager.GetString("Product_ResultsMessageWithRowCountTaskDialog", Culture);

        internal static string Product_ResultsWindowTitleTaskDialog => ResourceManager.GetString("Product_ResultsWindowTitleTaskDialog", Culture);

        internal static string Product_ShowDataGridButtonTaskDialog => ResourceManager.GetString("Product_ShowDataGridButtonTaskDialog", Culture);

        internal static string Product_SubjectSupportResponseComment => ResourceManager.GetString("Product_SubjectSupportResponseComment", Culture);

        internal static string Product_ToolNameDisplayName => ResourceManager.GetString("Product_ToolNameDisplayName", Culture);

        internal static string RenameViewSheetName => ResourceManager.GetString("RenameViewSheetName", Culture);

        internal static string RenameViewSheetNumber => ResourceManager.GetString("RenameViewSheetNumber", Culture);

        internal static string SCHEDULE_VIEW_TEMPLATES => ResourceManager.GetString("SCHEDULE_VIEW_TEMPLATES", Culture);

        internal static string ScopeBoxCannotBeNull => ResourceManager.GetString("ScopeBoxCannotBeNull", Culture);

        internal static string SelectedRowsInputCannotBeNull => ResourceManager.GetString("SelectedRowsInputCannotBeNull", Culture);

        internal static string TitleblockTypeCannotBeNull => ResourceManager.GetString("TitleblockTypeCannotBeNull", Culture);

        internal static string UnassignWorksetVisibility => ResourceManager.GetString("UnassignWorksetVisibility", Culture);

        internal static string ViewCannotBeNull => ResourceManager.GetString("ViewCannotBeNull", Culture);

        internal static string ViewNameParameterCouldNotBeFound => ResourceManager.GetString("ViewNameParameterCouldNotBeFound", Culture);

        internal static string ViewNameParameterIsReadOnly => ResourceManager.GetString("ViewNameParameterIsReadOnly", Culture);

        internal static string ViewSheetCannotBeNull => ResourceManager.GetString("ViewSheetCannotBeNull", Culture);

        internal static string WorksetCannotBeNull => ResourceManager.GetString("WorksetCannotBeNull", Culture);

        internal static string strExceptionClearingScheduleViewSelection => ResourceManager.GetString("strExceptionClearingScheduleViewSelection", Culture);

        internal static string strExceptionClearingScheduleViewSelectionInLayout => ResourceManager.GetString("strExceptionClearingScheduleViewSelectionInLayout", Culture);

        internal static string strExceptionCreatingScheduleViews => ResourceManager.GetString("strExceptionCreatingScheduleViews", Culture);

        internal static string strExceptionSelectingAllScheduleViews => ResourceManager.GetString("strExceptionSelectingAllScheduleViews", Culture);

        internal static string strExceptionSelectingAllScheduleViewsInLayout => ResourceManager.GetString("strExceptionSelectingAllScheduleViewsInLayout", Culture);

        internal static string strExceptionTextChanged => ResourceManager.GetString("strExceptionTextChanged", Culture);

        internal static string strPhaseNotDeterminedForView => ResourceManager.GetString("strPhaseNotDeterminedForView", Culture);

        internal static string strProjectDocument => ResourceManager.GetString("strProjectDocument", Culture);

        internal static string strScheduleViewsCreated => ResourceManager.GetString("strScheduleViewsCreated", Culture);

        internal static string strToolStripProgressBar => ResourceManager.GetString("strToolStripProgressBar", Culture);

        internal static string strUltraGridRow => ResourceManager.GetString("strUltraGridRow", Culture);

        internal static string strUnableToCreateDuplicateScheduleView => ResourceManager.GetString("strUnableToCreateDuplicateScheduleView", Culture);

        internal static string strUnableToCreateDuplicateView => ResourceManager.GetString("strUnableToCreateDuplicateView", Culture);

        internal static string strUnableToLoadViewSchedule => ResourceManager.GetString("strUnableToLoadViewSchedule", Culture);

        internal static string strUnexpectedColumn => ResourceManager.GetString("strUnexpectedColumn", Culture);

        internal static string strViewCreatorDS => ResourceManager.GetString("strViewCreatorDS", Culture);

        internal static string strViewSchedule => ResourceManager.GetString("strViewSchedule", Culture);
    }
}
