// SettingsFunctions' and SettingsInfoTableFunctions' members the command and the save dialog call: the settings' info
// row made on the command's start (GetSettingsInfoRow), the user's options loaded (UserSettings.Default reads them on
// first use), and a settings file read into a settings set.
using System.Diagnostics.CodeAnalysis;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SettingsFunctions
    {
        [SuppressMessage("ReSharper", "UnusedParameter.Global")]
        internal static void LoadUserSettings(string productName) { _ = UserSettings.Default; }

        internal static void ReadSettingsFile(string path, UserSettings2DS settings)
        {
            settings.ReadXml(path);
            settings.AcceptChanges();
        }
    }

    internal partial class SettingsInfoTableFunctions
    {
        internal static void LoadSettingsInfoTable(string productName, UserSettings2DS settings) => GetSettingsInfoRow(Common.Document, settings);
    }

    partial class FilterTableFunctions
    {
        internal static UserSettings2DS.FilterRow GetFilterForCategoryRow(UserSettings2DS.CategoryRow categoryRow) => GetFilterRowForCategoryRow(categoryRow);
    }

    partial class CategoryTableFuntions
    {
        internal static UserSettings2DS.CategoryRow FindCategoryRow(ParameterItem item, UserSettings2DS settings) => getCategoryRow(item.ParentCategoryItem, settings);
    }

    partial class CategoryItem
    {
        // The key the category's data is cached under (Common.DoesCachedDashboardDSObjectExist): its id and types flag.
        internal int GetProjectFileSnapshotID() => Id;
        internal bool IsVirtual() => IsTypes;
        internal Autodesk.Revit.DB.Category GetCategory() => Category;
        // The session's licence, which Common.SpreadsheetLinkLicense checks.
        internal TELBEZO.Licensing.Client.LicenseManager CurrentAuthResult => Common.LicenseManager;
    }
}
