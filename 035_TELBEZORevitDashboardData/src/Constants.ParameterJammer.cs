// The constants ParameterJammer's Common reads (166 names them on this class and no folder holds them): its product
// id, the keys it hands the product data, licence and family libraries, its folders, file names and messages.
namespace TELBEZO.Revit.DashboardData
{
    public static partial class Constants
    {
        public static readonly string k_PRODUCT_GUID = "3f6c1a52-9d0e-4b7a-8c21-5e4d7b9a2c61";
        public static readonly string k_PRODUCT_NAME = "ParameterJammer";
        public static readonly string k_PRODUCT_DATA_ID = "AUTHORIZATION-KEY-PLACEHOLDER";
        public static readonly string k_LICENSE_MANAGER_PRODUCT_KEY = "<LICENSE_MANAGER_KEY>";
        public static readonly string k_PARAMETER_FUNCTIONS_ID = "AUTHORIZATION-KEY-PLACEHOLDER";
        public static readonly string k_SUITE_SETTING_FILE_BASE_NAME = "TELBEZO.RET.ParameterJammer";
        public static readonly string k_DASHBOARD_VERSION_TO_USE = "2019";
        public static readonly string k_PRODUCT_SETTINGS_VERSION = "1";
        public static readonly string k_PRODUCT_CATEGORY_ID = "Revit";
        public static readonly string k_PRODUCT_SUBCATEGORY_ID = "Parameters";
        public static readonly string k_PRODUCT_NAME_SPECIAL_CHARACTER = "\u2122";
        public static readonly string k_PRODUCT_NAME_SPECIAL_CHARACTER_REPLACEMENT = string.Empty;
        public static readonly string k_COMPANY_FOLDER_NAME = "TELBEZO Software";
        public static readonly string k_PRODUCT_FOLDER_NAME = "Parameter Jammer";
        public static readonly string k_EDITABLE_SETTINGS_FOLDER_PREFIX = "TELBEZO ";
        public static readonly string k_EDIT_COMMON_SETTINGS_FOLDER_NAME = "Common Settings";
        public static readonly string k_EDIT_COMMON_VSTO_SUITE_REGISTRY_KEY_NAME = @"Software\TELBEZO\Suite";
        public static readonly string k_SETTINGS_FILE_NAME_FORMAT = "{0}Settings.xml";
        public static readonly string k_DEFAULT_PARAMETERS_FILE_NAME = "SharedParameters.txt";
        public static readonly string k_LICENSING_EDIT_CONFLICT_RESOLUTION_URL = "https://www.vendor.example/licensing/conflicts/";
        public static readonly string k_SUPPORT_DESCRIPTION_SEPARATOR = " - ";
        public static readonly string k_CONTACT_SUPPORT_EXCEPTION_SENDER = "Contact Support";
        public static readonly string k_EDIT_EXCEPTION_PRODUCT_NAME = "Parameter Jammer";
        public static readonly string k_EDIT_EXCEPTION_LICENSE_CONFLICT = "The license of Parameter Jammer is in use by another session.";
        public static readonly string k_EDIT_EXCEPTION_NO_PASSED_IN_REVIT_COMMAND_DATA = "No Revit command data was passed in.";
        public static readonly string k_EDIT_EXCEPTION_NO_REVIT_APPLICATION_DETECTED = "No Revit application was detected.";
        public static readonly string k_EDIT_EXCEPTION_NO_ACTIVE_UI_DOCUMENT_DETECTED = "No active document was detected.";
        public static readonly string k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_MODEL = "This tool works in a project, not in a family document.";
        public static readonly string k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_FAMILY_DOCUMENT = "This tool works in a family document.";
        public static readonly string k_EDIT_EXCEPTION_FAILED_ARGUMENT_VERIFICATION_PRODUCT_NAME = "The tool was started for another product.";
        public static readonly string k_GENERAL_EXCEPTION_NULL_DOCUMENT_TITLE = "Parameter Jammer";
        public static readonly string k_GENERAL_EXCEPTION_NULL_DOCUMENT = "There is no active document.";
        public static readonly string k_GENERAL_EXCEPTION_FORMAT_CALLING_METHOD = "{0}: {1}";
    }
}
