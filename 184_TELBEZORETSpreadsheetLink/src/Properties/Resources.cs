// The product's resources (Properties/Resources.resx); no folder holds them, so they are written here: texts named after their names, the about page's address pointed at this machine, and blank art.
using System.Resources;

namespace TELBEZO.RET.SpreadsheetLink.Properties
{
    internal class Resources
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.SpreadsheetLink.Properties.Resources", typeof(Resources).Assembly);

        internal static string AlphabetArray => ResourceManager.GetString(nameof(AlphabetArray));
        internal static string ErrorCancelingCreatingNewParameter => ResourceManager.GetString(nameof(ErrorCancelingCreatingNewParameter));
        internal static string ErrorMessageCantUseKeySchedulesWithFamilyDefinitionTableProperties => ResourceManager.GetString(nameof(ErrorMessageCantUseKeySchedulesWithFamilyDefinitionTableProperties));
        internal static string ErrorMessageCategoryItemNull => ResourceManager.GetString(nameof(ErrorMessageCategoryItemNull));
        internal static string ErrorMessageCategoryRowNull => ResourceManager.GetString(nameof(ErrorMessageCategoryRowNull));
        internal static string ErrorMessageCouldNotFindProjectScheduleForCategory => ResourceManager.GetString(nameof(ErrorMessageCouldNotFindProjectScheduleForCategory));
        internal static string ErrorMessageLedFamilyInstancesListNull => ResourceManager.GetString(nameof(ErrorMessageLedFamilyInstancesListNull));
        internal static string ErrorMessageProjectScheduleDefinitionRowNull => ResourceManager.GetString(nameof(ErrorMessageProjectScheduleDefinitionRowNull));
        internal static string ErrorMessageScheduleFieldElementIDNull => ResourceManager.GetString(nameof(ErrorMessageScheduleFieldElementIDNull));
        internal static string IsMarginReducedToTwinchDimsOn => ResourceManager.GetString(nameof(IsMarginReducedToTwinchDimsOn));
        internal static string NewParameterFromSpreadSheetWarningTitle => ResourceManager.GetString(nameof(NewParameterFromSpreadSheetWarningTitle));
        internal static string ProjectParameterMissingInformationMessage => ResourceManager.GetString(nameof(ProjectParameterMissingInformationMessage));
        internal static string ProjectParameterMissingInformationMessageTitle => ResourceManager.GetString(nameof(ProjectParameterMissingInformationMessageTitle));
        internal static string Revit2020UniqueInstanceMessage => ResourceManager.GetString(nameof(Revit2020UniqueInstanceMessage));
        internal static string TXT_E_AddOrderParameterRow_0_Is_NULL => ResourceManager.GetString(nameof(TXT_E_AddOrderParameterRow_0_Is_NULL));
        internal static string TXT_E_ComparisonOperator_Invalid => ResourceManager.GetString(nameof(TXT_E_ComparisonOperator_Invalid));
        internal static string TXT_E_Document_Is_NULL => ResourceManager.GetString(nameof(TXT_E_Document_Is_NULL));
        internal static string TXT_E_Filter_Order_Is_Out_Of_Range => ResourceManager.GetString(nameof(TXT_E_Filter_Order_Is_Out_Of_Range));
        internal static string TXT_E_Invalid_FilterRow_Count_From_CategoryRow => ResourceManager.GetString(nameof(TXT_E_Invalid_FilterRow_Count_From_CategoryRow));
        internal static string TXT_E_ListViewItem_0_Is_NULL => ResourceManager.GetString(nameof(TXT_E_ListViewItem_0_Is_NULL));
        internal static string TXT_E_OrderCell_Is_NULL => ResourceManager.GetString(nameof(TXT_E_OrderCell_Is_NULL));
        internal static string TXT_E_ParameterItem_0_Is_NULL => ResourceManager.GetString(nameof(TXT_E_ParameterItem_0_Is_NULL));
        internal static string TXT_E_UserSettingsDS_Null => ResourceManager.GetString(nameof(TXT_E_UserSettingsDS_Null));
        internal static string TXT_E__ProjectFamilyRow_Is_NULL => ResourceManager.GetString(nameof(TXT_E__ProjectFamilyRow_Is_NULL));
        internal static string WorksheetNameNotFound => ResourceManager.GetString(nameof(WorksheetNameNotFound));
        internal static string d0cd6d60673b4229b0c9cdebb1c8886d => ResourceManager.GetString(nameof(d0cd6d60673b4229b0c9cdebb1c8886d));
        internal static string d71923b1d481492986fb8814017b76c0 => ResourceManager.GetString(nameof(d71923b1d481492986fb8814017b76c0));
        internal static string dccad5ef5e0944f99c35742690106ef7 => ResourceManager.GetString(nameof(dccad5ef5e0944f99c35742690106ef7));
        internal static string dsb0a399ed4382497fa35ae214698cd39 => ResourceManager.GetString(nameof(dsb0a399ed4382497fa35ae214698cd39));
        internal static string i1223372036854775807 => ResourceManager.GetString(nameof(i1223372036854775807));
        internal static string i930c3f1f16d0433cb4bb7d806efcd335 => ResourceManager.GetString(nameof(i930c3f1f16d0433cb4bb7d806efcd335));
        internal static string j3c6187b202c46789d6cfa14e946a847 => ResourceManager.GetString(nameof(j3c6187b202c46789d6cfa14e946a847));
        internal static string s3afaa964129d42bab5240afb6dda365d => ResourceManager.GetString(nameof(s3afaa964129d42bab5240afb6dda365d));

        // The product's art is not in the tree: blank placeholders.
        internal static System.Drawing.Bitmap epm_lock_open_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap epm_lock_closed_32 => new System.Drawing.Bitmap(32, 32);
        internal static System.Drawing.Bitmap novalue => new System.Drawing.Bitmap(16, 16);
    }
}
