using System.Globalization;
using System.Resources;

namespace TELBEZO.RET.LengthCalculator.Properties
{
    /// <summary>
    /// The strings of Resources.resx that Common reads.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager => resourceManager ?? (resourceManager = new ResourceManager("TELBEZO.RET.LengthCalculator.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string ProductFolderName => ResourceManager.GetString(nameof(ProductFolderName), Culture);

        internal static string Msg_ErrorLoadingAPluginCommand => ResourceManager.GetString(nameof(Msg_ErrorLoadingAPluginCommand), Culture);

        internal static string Msg_ErrorApplicationStp => ResourceManager.GetString(nameof(Msg_ErrorApplicationStp), Culture);

        internal static string Msg_ErrorActiveUIDocumentNotFound => ResourceManager.GetString(nameof(Msg_ErrorActiveUIDocumentNotFound), Culture);

        internal static string ExceptionMsg_ApplicationDocNotFoundMustBeFamilyDoc => ResourceManager.GetString(nameof(ExceptionMsg_ApplicationDocNotFoundMustBeFamilyDoc), Culture);

        internal static string ErrorMsg_NoActiveFamilyDocument => ResourceManager.GetString(nameof(ErrorMsg_NoActiveFamilyDocument), Culture);

        internal static string Msg_ErrorCommDataNull => ResourceManager.GetString(nameof(Msg_ErrorCommDataNull), Culture);

        internal static string Msg_ErrorApplicationPropNullOrEmpty => ResourceManager.GetString(nameof(Msg_ErrorApplicationPropNullOrEmpty), Culture);

        internal static string ErrorFormatMessage => ResourceManager.GetString(nameof(ErrorFormatMessage), Culture);

        internal static string DetailsMsg_SupportProblem => ResourceManager.GetString(nameof(DetailsMsg_SupportProblem), Culture);
    }
}
