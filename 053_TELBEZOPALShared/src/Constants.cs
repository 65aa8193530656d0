namespace TELBEZO.PAL.Shared
{
    // Defines the constant variables used by the products.
    // DO NOT CHANGE. All products (HBIM, HOC, BUS) use this.
    // Values that are product specific should be kept in a constants file in the web role.
    public static class Constants
    {
        // General constants
        //
        public const string APP_TITLE_PAL = "HIVE PAL";

        // Storage account constants.
        //
        public const string TABLE_PREFIX_PAL = "pal";

        // BUS - BI Export
        public const string BI_EXPORT_REQUEST_CONTAINER = "bi-export-request";
        /// <summary>
        /// Blob container names must be 3 to 63 lowercase letters, digits and hyphens, so keep
        /// these three in that form.
        /// </summary>
        public const string BI_EXPORT_RESPONSE_CONTAINER = "bi-export";
        public const string BI_EXPORT_REPORT_CONTAINER = "bi-reports";
        public const string BI_EXPORT_FILENAME_PAL = "HivePalBi";
        public const string BI_EXPORT_SAMPLE_REPORT_PAL = "HivePalBi-v1.0.pbix";
        public const string BI_EXPORT_SAMPLE_REPORT = "HIVE BI v1.0.pbix";

        // Azure function useful defaults
        //
        public const int RetrySleepIntervalInMs = 500;                  // default 500 millisecond sleep interval between each API request retry.
        /// <summary>
        /// Negative so that adding it to a date steps backwards: today plus -90 days gives the
        /// start of the 90-day analytics window.
        /// </summary>
        public const int DAYS_TO_FETCH = -90;                           // 90 day window to retrieve analytics

        // Http status message constants
        //
        public const string TIMEOUT_ERROR = "Timeout error";
        public const string FORBIDDEN = "Forbidden";
        public const string UNAUTHORIZED = "Unauthorized";
        public const string SUCCESS = "Success";

        // Azure Function Auth constant
        //
        public const string AZFUNC_KEY_NAME = "Ocp-Apim-Subscription-Key";   // Azure Funcs key

        // Application name and revision information
        //
        public const string AppName = "HIVE PAL";


        // API Response messages
        //
        public const string REQUEST_TIME_OUT = "The request timed out.";
        /// <summary>
        /// Has no trailing space or colon, so any text appended to it needs its own separator.
        /// </summary>
        public const string REQUEST_GET_ERROR = "The request failed to retrieve";

        // Database delete row constants
        //
        public const int MAX_DELETE_BATCHSIZE = 500;                    // set to max allowable limit for record batch update

        // Messages dealing with invalid parameters
        //
        public const string NULL_OR_EMPTY_ORGID = "Invalid Parameter - Organization Id (null or empty)";
        public const string NULL_OR_EMPTY_ID = "Invalid Parameter - Id (null or empty)";
        public const string NULL_OR_EMPTY_DOCID = "Invalid Parameter - DocSessionId (null or empty)";
        public const string NULL_OR_EMPTY_USERID = "Invalid Parameter - UserId (null or empty)";
        public const string NULL_OR_EMPTY_PROJID = "Invalid Parameter - ProjectId (null or empty)";
        public const string NULL_ITEM = "Item not found";
        public const string NULL_ITEMS = "Items not found";
        /// <summary>
        /// Ends in "- " so a parameter name can be appended directly, giving "Missing or invalid
        /// Parameter - orgId".
        /// </summary>
        public const string NULL_OR_EMPTY_PARAM = "Missing or invalid Parameter - ";
        public const string NO_PROJECT_ACCESS = "You have not been granted access to this project.";
        /// <summary>
        /// Ends in ": " so the record type name can follow it directly.
        /// </summary>
        public const string GET_ERROR = "Error retrieving records of type: ";
        public const string INVALID_JSON = "Invalid json object.";
        public const string INVALID_DTO = "Invalid data object.";
        public const string UNSPECIFIED_ERROR = "Unspecified error.";
        public const string CREATE_UNSUCCESSFUL = "Subscription creation was unsuccessful.  Try again later.";
        /// <summary>
        /// The leading space lets this be appended to another message without adding a separator.
        /// </summary>
        public const string INVALID_REQD_PARAM_ORGID = " The OrganizationId(orgId) must be a valid guid.";
        /// <summary>
        /// The 'active' and 'suspended' values named here and below match the StateEnum members, so
        /// keep them in step.
        /// </summary>
        public const string MISSING_REQD_PARAM_STATE = "You must pass the desired subscription state (state). A valid state is 'active' or 'suspended'";
        public const string INVALID_REQD_PARAM_STATE = "The state parameter value is invalid. A valid state is 'active' or 'suspended'";
        public const string INVALID_API_TOKEN = "Management API token error.";

        // REST GET request return messages ... BUS - Insights messages
        //
        public const string EMPTY_CHART_RESULT = "Empty result set.";


		// PAL BI chart constants
		//
		public const int BI_DAYS_TO_FETCH = -90;										// 90 day date retrieval window

		// Application name and revision information
		//
		public const string BI_APP_TITLE_PAL = "HIVE PAL";

	}
}
