namespace TELBEZO.Revit.DashboardData {
    public static class Constants {
	public static readonly decimal CURRENT_SCHEMA_VERSION = 15.0m;
    }
}
