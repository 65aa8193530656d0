/*
 * Declares three public compile-time integer constants in one static class.
 */
namespace TELBEZO.Revit.DashboardReportingData
{
	public static class Constants
	{
		/// <summary>
		/// Const values are copied into callers at compile time, so changing one requires
		/// rebuilding them.
		/// </summary>
		public const int CURRENT_SCHEMA_VERSION = 5;

		public const int UNASSIGNED_COMPANY_ID = 1;

		public const int UNASSIGNED_USER_ID = 1;
	}
}
