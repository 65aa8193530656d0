// The message texts and keys the function classes log and throw with; their resource classes are not in the tree.
// Each text is the one the code next to it writes for the same case.
using System.Collections.Generic;

namespace TELBEZO.Revit.FamilyUtils
{
    internal static class AppLoggingResourceStrings
    {
        internal const string ElfNullEX = "elf";
        internal const string ELC_MethodNameDeleteParameters = "DeleteParameters";
        internal const string ELC_MethodNameAddSharedParams = "AddSharedParameters";
        internal const string ELC_SevereErrorMsgParamsToDeleteNull = "The parameters to delete cannot be null.";
        internal const string NullParametersToDeleteDataTableEx = "parametersToDelete";
        internal const string ELC_SevereErrorParametersNotDeletedNull = "The parametersNotDeleted list cannot be null.";
        internal const string NullValueForInitParametersNotDeletedEx = "parametersNotDeleted";
        internal const string VerboseParameterDeleted = "Parameter {0} deleted.";
        internal const string NotDeletedBecauseNotFound = " - not deleted, because it was not found.";
        internal const string InfoParameterNotDeleted = "Parameter {0} not deleted, because it was not found.";
        internal const string NotDeletedBecauseOfException = " - not deleted.  ";
        internal const string NullValueSpecifiedForFamilyDocEx = "The family document cannot be null.";
        internal const string NonFamilyDocUseEx = "The document is not a family document.";
        internal const string NullValueSpecifiedForSpfEx = "The shared parameters file name cannot be null.";
        internal const string SpfEx = "The shared parameters file name cannot be empty.";
        internal const string NullValueSpecifiedforSharedParamNameEx = "The shared parameter names cannot be null.";
        internal const string SpfCouldNotOpenMessage = "The shared parameters file could not be opened: ";
        internal const string ParameterAlreadyExistsEx = " already exists in the family.";
        internal const string ParamAdded = "Parameter {0} added.";
        internal const string ParamAdded_GeneralGroup = "Parameter {0} added to the General group.";
        internal const string ParamAdd_AddedWithExceptionMessage = "Parameter {0} added after an exception: {1}";
        internal const string ParamUpdateExceptionPt3FormatMessageBoxMessage = " could not be added.  ";
        internal const string ParamFamNotContainedInSpf = "Parameter {0} is not contained in the shared parameters file {1}.";
    }

    internal static class AddSharedParamsResourceStrings
    {
        internal const string Unknown = "Unknown";
        internal const string ParamAlreadyExists = "Parameter {0} already exists in the family.";
    }

    internal static class AddSharedParamsResourceStringsEx
    {
        internal const string NullFamilyDocEx = "openedFamilyDocument";
        internal const string SpfNotFoundEx = "The shared parameters file {0} was not found.";
    }

    /// <summary>Keys of CommonOperationLoggingConstants.TemplatesByMessageKey.</summary>
    internal static class ParameterMessageTemplateKey
    {
        internal const string ParameterNotFound = "ParameterNotFound";
        internal const string ErrorGettingParameter = "ErrorGettingParameter";
        internal const string ParameterSuccess = "ParameterSuccess";
        internal const string MakeInstanceOpFailWithMessage = "MakeInstanceOpFailWithMessage";
        internal const string MakeTypeOpFailWithMessage = "MakeTypeOpFailWithMessage";
        internal const string ParameterGroupSuccess = "ParameterGroupSuccess";
        internal const string ParameterGroupNotChanged = "ParameterGroupNotChanged";
        internal const string ParameterGroupFailWithMessage = "ParameterGroupFailWithMessage";
        internal const string ParameterRenameFailSharedParameter = "ParameterRenameFailSharedParameter";
        internal const string ParameterRenameSuccess = "ParameterRenameSuccess";
        internal const string ParameterRenameFail = "ParameterRenameFail";
    }

    internal static class OperationLoggingMessageTemplates
    {
        internal const string OpSortFailure = "OpSortFailure";
    }

    internal static class CommonOperationLoggingConstants
    {
        internal const string ArgumentNullException = "A required argument was null.";
        internal const string OutputSortWasSorted = "The parameters were sorted.";
        internal const string OutputSortWasAlreadySorted = "The parameters were already sorted.";

        internal static readonly Dictionary<string, string> TemplatesByMessageKey = new Dictionary<string, string>
        {
            { ParameterMessageTemplateKey.ParameterNotFound, "{0} - parameter not found." },
            { ParameterMessageTemplateKey.ErrorGettingParameter, "{0} - error getting the parameter: {1}" },
            { ParameterMessageTemplateKey.ParameterSuccess, "{0} - changed." },
            { ParameterMessageTemplateKey.MakeInstanceOpFailWithMessage, "{0} - failed because MakeInstance operation failed.  {1}" },
            { ParameterMessageTemplateKey.MakeTypeOpFailWithMessage, "{0} - failed because MakeType operation failed.  {1}" },
            { ParameterMessageTemplateKey.ParameterGroupSuccess, "{0} - group name changed to {1}." },
            { ParameterMessageTemplateKey.ParameterGroupNotChanged, "{0} - group name not changed, because it was already set to {1}." },
            { ParameterMessageTemplateKey.ParameterGroupFailWithMessage, "{0} - group name to {1} failed.  {2}" },
            { ParameterMessageTemplateKey.ParameterRenameFailSharedParameter, "{0} - parameter name to {1} failed - the parameter is a shared parameter." },
            { ParameterMessageTemplateKey.ParameterRenameSuccess, "{0} - parameter name changed to {1}." },
            { ParameterMessageTemplateKey.ParameterRenameFail, "{0} - parameter name to {1} failed.  {2}" },
            { OperationLoggingMessageTemplates.OpSortFailure, "The parameters could not be sorted: {0}" },
        };
    }

    internal static class FamilyUtilitiesLoggingConstants
    {
        internal const string TabTab = "\t\t";
    }

    internal static class PublicConstants
    {
        internal const string STRING_DataHintBracketOpenParen = "({";
        internal const string STRING_DataHintBracketCloseParen = "})";
        internal const string STRING_AtSign = "~#~";
        internal const string STRING_AtSignForExport = "@~@";
    }

    internal static class Constants
    {
        // The prefix, then the name, of the group row, and the prefix of the parameter row (SharedParametersFunctions
        // passes them in the tables' column order).
        internal const string TELBEZO_SHARED_PARAMETERS_FILE_GROUP_NAME = "GROUP";
        internal const string TELBEZO_SHARED_PARAMETERS_FILE_GROUP_DESCRIPTION = "TELBEZO";
        internal const string TELBEZO_SHARED_PARAMETERS_FILE_DEFAULT_VALUE = "PARAM";

        internal static class StandardParameterNames
        {
            internal const string ApplicationParameter = "revitApplication";
        }

        internal static class Errors
        {
            internal const string BadFamilyShortName = "shortFamilyFileName";
            internal const string BadFamilyFileNameRootOnly = "The family file name {0} must be a file name only, ending in .rfa.";
        }

        internal static class General
        {
            internal const string RFAExtension = ".RFA";
        }
    }
}
