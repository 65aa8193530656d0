// ParameterJammer's members the form calls that ParameterJammer.cs does not hold: the names the form gives the core's
// own methods (one thing, two names), the add-as-new choices of a mapping, and the wizard's dialog texts.
using System.Collections.Generic;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.LoggingTools;
using DB = Autodesk.Revit.DB;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class ParameterJammer
    {
        internal static DB.ParameterType GetParameterType(string sharedParameterFileType) => GetRevitTypeFromSharedParametersFileType(sharedParameterFileType);

        internal static SharedParametersFileDS LoadRevitSharedParameterFile(string sharedParametersFilePath) => ReadSharedParametersFileDataStructure(sharedParametersFilePath);

        internal static List<ScheduleFieldParameter> RetrieveSharedParameterCombinations(DB.Document doc, List<string> scheduleNames, List<string> familyNames)
            => GetEligibleScheduleFieldList(doc, scheduleNames, familyNames);

        internal static List<SharedParameter> GetListOfSharedParametersFromSharedParameterFile(DB.Document doc, SharedParametersFileDS sharedParamsFile,
            List<ScheduleFieldParameter> scheduleFieldParameters, bool check4Conflicts)
            => BuildListOfEligibleSharedParameters(doc, sharedParamsFile, scheduleFieldParameters, check4Conflicts);

        internal RevitFamily CreateFamilyMapping(DB.Document doc, List<SharedParameter> sharedParameters, string familyName)
            => GetReadRevitFamily(doc, sharedParameters, familyName);

        internal bool ProcessGridMappingsAndApplySharedParameters(DB.Document doc, string sharedParametersFilePath, RevitFamily dataMapping,
            ref EventLoggingDSFunctions result, ref List<string> logMessages)
            => DoModifications(doc, sharedParametersFilePath, dataMapping, ref result, ref logMessages);

        internal static void GetMappingTypeOfFamilyParametersFromGrid(RevitFamily family, out List<FamilyParameter> familyParametersRename,
            out List<FamilyParameter> familyParametersReload, out List<SharedParameterMapping> paramsConsidered, out List<SharedParameterMapping> paramsProcessed)
            => SortFamilyParametersIntoProcessingLists(family, out familyParametersRename, out familyParametersReload, out paramsConsidered, out paramsProcessed);

        internal static EventLoggingDSFunctions GetEventLoggingDS() => GetNewEventLoggingDSFunctions();

        /// <summary>
        /// The choices that add the shared parameter as a new family parameter (offered beside the family's own
        /// parameters): as an instance parameter or as a type parameter (the two sentinels DoModifications adds by).
        /// The third, fitting it to a type parameter of the family, is what a mapping to one of the family's parameters does.
        /// </summary>
        internal static string LABEL_FLOAT_TO_INSTANCE => _supplementaryFamilyParameterNameClean;
        internal static string LABEL_FLOAT_TO_TYPE => _supplementaryFamilyParameterNameConflictCheck;
        internal const string LABEL_FIT_TO_TYPE = "Fit to a type parameter";

        internal const string DIALOG_JAM_ERROR = "Parameter Jammer";
        internal const string DIALOG_NO_TARGET_FAMILIES_ERROR = "No schedules";
        internal const string DIALOG_NO_SOURCE_FAMILIES_ERROR = "No families";
        internal const string DIALOG_MISSING_REQUIRED_FIELDS_ERROR = "Missing replacements";
        internal const string DIALOG_ELEMENT_SELECTION_ERROR = "Element selection";
        internal const string LABEL_INVALID_FILE_PATH = "Choose a shared parameter file that exists.";
        internal const string LABEL_NO_CATEGORIES_ENABLED = "Check at least one schedule.";
        internal const string LABEL_NO_PARAMETER_FAMILIES_CHECKED = "Check at least one family.";
        internal const string LABEL_REQUIRED_FIELDS_EMPTY = "Every shared parameter needs a replacement.";
        internal const string LABEL_DUPLICATE_PROJECT_PARAMETERS_ISSUE = "A family parameter is chosen for more than one shared parameter.";
        internal const string LABEL_SELECT_EXAMPLE_ELEMENTS = "Select elements of the families to map.";
        internal const string LABEL_SELECT_ELEMENTS_OF_TYPES = "Select elements of the checked schedules' categories";
    }
}
