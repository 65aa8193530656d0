namespace TELBEZO.RET.SuiteSettingsCommon
{
    /// <summary>
    /// Folder names of the product families' installation and common-files folders.
    /// </summary>
    internal partial class Common
    {
        /// <summary>Folder under the user's roaming application data that holds the installations.</summary>
        internal const string PRIMARY_INSTALLATION_FOLDER = "TELBEZOSoftware";

        internal const string strRevitRoomsCommonFileFolder = "RevitRooms";
        internal const string strExternalProductsCommonFileFolder = "ExternalProducts";
        internal const string strDuctEdgeCommonFileFolder = "DuctEdge";
        internal const string strTELBEZOProductSuiteSoftwareCommonCommonFileFolder = "TELBEZO Product Suite";

        /// <summary>
        /// Marks, in an executing folder such as "...\Revit 2021\", the version component the common
        /// files folder is named after ("2021 Common Files").
        /// </summary>
        internal const string sProductVersionPathComponentMarker = "\\Revit ";
        internal const string COMMON_FILES_FOLDER = " Common Files";

        /// <summary>The Ductulator version folder is installed without its space.</summary>
        internal const string DUCTULATOR_FOLDER_NAME = "Ductulator ";
        internal const string DUCTULATOR_FOLDER_NAME_THAT_MICROSOFT_FORGOT = "Ductulator";
    }
}
