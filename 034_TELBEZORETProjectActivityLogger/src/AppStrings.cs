/*
 * Holds the fixed user-facing texts of the logger: error messages for each kind of log record that
 * fails to be added, a connection error, an "unknown" placeholder and two section labels.
 */
namespace TELBEZO.RET.ProjectActivityLogger {
    static class AppStrings {
        /// <summary>
        /// The fields are public static but not readonly, so any code in the add-in can reassign
        /// them at runtime.
        /// </summary>
        public static string Error_Add_DocumentLog = "Error adding Document Log record.";
        public static string Error_Add_LinkLog = "Error adding Links Log records.";
        public static string Error_Add_EventLog = "Error adding Event Log record.";
        public static string Error_Add_ChangeLog = "Error adding Change Log records.";
        public static string Error_Add_MachineLog = "Error adding Machine Log records.";

        public static string Error_Add_WarningLog = "Error adding Warning Log records.";
        public static string Record_Not_Added = "Record not added to table.";
        public static string Error_Add_SummaryLog = "Error adding Summary Log records.";



        public static string Error_Add_ViewLog = "Error adding View Log records.";

        public static string Error_DBConnect = "Database connection error.";
        public static string UNKNOWN = "unknown";
        public static string LABEL_SCHEDULES = "Schedules";
        public static string LABEL_SHEETS = "Sheets";
    }
}
