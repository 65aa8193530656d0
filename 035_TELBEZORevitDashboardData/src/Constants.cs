/*
 * Holds the schema version that Common passes to DataRowFunctions.
 */
namespace TELBEZO.Revit.DashboardData {
    public static partial class Constants {
	public static readonly decimal CURRENT_SCHEMA_VERSION = 15.0m;
    }
}
