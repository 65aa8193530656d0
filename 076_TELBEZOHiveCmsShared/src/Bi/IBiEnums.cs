/*
 * Holds fixed names and numbers for the BI report export: container and file names, a 500 ms retry
 * interval, a negative day offset, and the codes for report access results and admin roles. The
 * role codes are equal to CmsRole's values.
 */
namespace TELBEZO.Hive.Cms.Shared.Bi
{
    public static class ApiConstants
    {
        public const string BI_EXPORT_REPORT_CONTAINER = "bi-reports";
        public const string BI_EXPORT_FILENAME_CMS = "HiveCmsBi";
        public const string BI_EXPORT_SAMPLE_REPORT_CMS = "HiveCmsBi-v1.0.pbix";
        public const string BI_EXPORT_SAMPLE_REPORT = "HIVE BI v1.0.pbix";
        public const int RetrySleepIntervalInMs = 500;
        public const int DAYS_TO_FETCH = -90;
        public const string APP_TITLE_CMS = "HIVE CMS";
        public const string TABLE_PREFIX_CMS = "cms";
        public const string BI_EXPORT_FILENAME_PAL = "HivePalBi";
    }

    public enum ReportAccessStatus
    {
        Granted = 1,
        Forbidden = 100,
        Unauthorized = 200,
    }

    public enum RolesEnum
    {
        TagsAdmin = 100,
        LibrariesAdmin = 200,
        CmsAdmin = 500,
    }
}
