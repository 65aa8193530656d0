// Accessor of the texts in Common_Revit.resx (written: the tree holds no .resx): each text is read by its name.
using System.Globalization;
using System.Resources;

namespace TELBEZO.RET.ViewCreator
{
    internal class Common_Revit
    {
        private static ResourceManager resourceManager;

        internal Common_Revit()
        {
        }

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("TELBEZO.RET.ViewCreator.Common_Revit", typeof(Common_Revit).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string lnAbbreviationsSaveRevit_ExceptionMessage => ResourceManager.GetString("lnAbbreviationsSaveRevit_ExceptionMessage", Culture);

        internal static string lnLevelAlreadyContainsName => ResourceManager.GetString("lnLevelAlreadyContainsName", Culture);

        internal static string lnNoStorageAccess_ExceptionMessage_CreateDirectory => ResourceManager.GetString("lnNoStorageAccess_ExceptionMessage_CreateDirectory", Culture);

        internal static string lnNoStorageAccess_ExceptionMessage_ViewSetSettings => ResourceManager.GetString("lnNoStorageAccess_ExceptionMessage_ViewSetSettings", Culture);

        internal static string lnRevitNoTransactionCompleted => ResourceManager.GetString("lnRevitNoTransactionCompleted", Culture);

        internal static string lnSettingsReadMissingFile_Error => ResourceManager.GetString("lnSettingsReadMissingFile_Error", Culture);

        internal static string lnSettingsSave_MissingFileToCheckException => ResourceManager.GetString("lnSettingsSave_MissingFileToCheckException", Culture);
    }
}
