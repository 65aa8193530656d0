namespace TELBEZO.RET.ViewCreator
{
    /// <summary>The product's constants, written from Common, its caller.</summary>
    internal static class Constants
    {
        /// <summary>ViewCreator's tool id in the product data.</summary>
        internal const string PRODUCT_GUID = "7a4c2e91-5b3d-4f86-a0c1-9e2d6b8f4a37";

        /// <summary>The key the product data is loaded with.</summary>
        internal const string PRODUCT_DEPLOYMENT_FILE_NAME = "AUTHORIZATION-KEY-PLACEHOLDER";

        internal const string PRODUCT_NAME_REPLACE_FROM = "TELBEZO RET ";

        internal const string PRODUCT_NAME_REPLACE_TO = "TELBEZO ";

        internal const string USER_DATA_FOLDER_PREFIX = "TELBEZO\\";

        internal const string LICENSING_PRODUCT_CODE = "VIEWCREATOR";

        /// <summary>The licensing server: this machine.</summary>
        internal const string LICENSING_SERVER_URL = "http://localhost:5053/";

        internal const string SUITE_SETTINGS_NAME = "TELBEZO.RET.ViewCreator";

        internal const string NOT_INITIALIZED = "NOT_INITIALIZED";

        internal const string FORMAT_VIEW_NAME_AND_SCOPE_BOX_NAME = "{0} {1} {2}";
    }
}
