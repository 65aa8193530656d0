// The constants SpreadsheetLink reads (184 names them on this class and no folder holds them): the name of its
// settings kept in the project (schema, field, default setting), its transaction names, the product's short name and
// the markers of a parameter's kind in a status text.
namespace TELBEZO.Revit.DashboardData
{
    public static partial class Constants
    {
        public static readonly string SpreadsheetAddInSingle = "Spreadsheet Link";
        public static readonly string SchemaGUIDString = "5b0a3c2e-7f41-4d6a-9e18-2c7d9f4b6a13";
        public static readonly string SettingsSchemaName = "SpreadsheetLinkSettings";
        public static readonly string PmsParameterName = "Settings";
        public static readonly string DefaultSettingName = "Default";
        public static readonly string SettingTransactionSchemaTransactionName = "Store Spreadsheet Link settings";
        public static readonly string SettingTransactionSchemaUpdateTransactionName = "Update Spreadsheet Link settings";
        public static readonly string TemporaryColumnTransactionName = "Add temporary schedule column";
        public static readonly string TemporaryColumnRemovalTransactionName = "Remove temporary schedule column";
        public static readonly string StandardParameterIndicator = "(standard)";
        public static readonly string ProjectParameterIndicator = "(project)";
        public static readonly string FamilyParameterIndicator = "(family)";
    }
}
