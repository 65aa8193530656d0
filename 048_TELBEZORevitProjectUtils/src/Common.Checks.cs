using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Diagnostics;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// The checks the constructors call under the names they use, handed on to the checks of Common.
    /// </summary>
    internal partial class Common
    {
        internal static void CheckProjectUtilsAuthorization(string authorizationKey) => Validate1(authorizationKey);

        internal static void CheckAuthorizationKey(string authorizationKey) => Validate2(authorizationKey);

        internal static void CheckRevitDocumentArgument(Document document) => ValidateDocumentIsReleaseSupported(document);

        internal static void CheckApplication(Application application) => ValidateDocumentIsReleaseSupported(application);

        /// <summary>"Class.Method" of the caller, used as the name of its event log.</summary>
        internal static string ConsolidatedCurrentMethodName()
        {
            var method = new StackFrame(1).GetMethod();
            return method.DeclaringType.Name + "." + method.Name;
        }
    }

    internal static class Constants
    {
        internal const string argumentOutOfRangeFamilyDocument = "The document is a family document; a project document is required.";
        internal const string invalidOperationInvalidCurrentDocument = "The current document is not valid.";
        internal const string nullCurrentDocument = "The document is null.";
        internal const string LogProcessingError = "The event log is null.";
        internal const string emptyOpenedProjectDocument = "The opened project document is null.";
        internal const string NewFileNameErrorEmpty = "The new file name is null, empty or white space.";
        internal const string projectDocumentFunctionsFolder = "TELBEZO.Revit.ProjectUtils";
        internal const string projectDocumentFunctions = "ProjectDocumentFunctions";
        internal const string classSeparator = ".";
        internal const string ValidateProjectDocument = "ValidateProjectDocument";
        internal const string Save = "Save";
        internal const string SaveAs = "SaveAs";
        internal const string RegeneratePreviewImage = "RegeneratePreviewImage";
        internal const string populateEventLogSuccess = "Saved '{0}'.";
        internal const string processingErrorSaving = "Saving '{0}' failed: {1}";
        internal const string processingErrorSavingAs = "Saving as '{0}' failed: {1}";
        internal const string emptyListViewsByPreviewReplacementName = "No view is named '{0}'.";
        internal const string uniqueViewSelectedByName = "The view named '{0}' is used for the preview image.";
        internal const string foundMultipleViewsByPreviewName = "More than one view is named '{0}'; the first is used for the preview image.";
        internal const string foundViewSettingsViewName = "The preview view of the document settings, '{0}', is used for the preview image.";
        internal const string foundMatchingView = "The view '{0}' is used for the preview image.";
        internal const string viewNameApproach = "Approach";
        internal const string viewNameImage = "Image";
        internal const string regeneratePreviewFileImageTransaction = "Regenerate Preview Image";
        internal const string successfullyRegeneratedPreviewFileImage = "The preview image was made again.";
        internal const string prefixedErrorFromTransaction = "The transaction failed: {0}";
        internal const string startedTransactionNotStarted_RegeneratePreviewImage = "The transaction passed in has not been started.";
        internal const string externalErrorRegeneratingPreviewFileImage = "Making the preview image failed: {0}";
    }
}
