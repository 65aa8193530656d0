// The wizard's and the core's texts (Strings.resx), read by name; Strings is in no folder, so it is written here.
using System.Resources;

namespace TELBEZO.RET.ParameterJammer
{
    internal static class Strings
    {
        internal static readonly ResourceManager ResourceManager = new ResourceManager("TELBEZO.RET.ParameterJammer.Strings", typeof(Strings).Assembly);

        internal static string AddSharedParametersToFamily_AliasExpansion_Caption => ResourceManager.GetString(nameof(AddSharedParametersToFamily_AliasExpansion_Caption));
        internal static string AddSharedParametersToFamily_MainInstruction => ResourceManager.GetString(nameof(AddSharedParametersToFamily_MainInstruction));
        internal static string AddSharedParametersToFamily_MainContent => ResourceManager.GetString(nameof(AddSharedParametersToFamily_MainContent));
        internal static string AddSharedParametersToFamily_ExpandedContentHeader => ResourceManager.GetString(nameof(AddSharedParametersToFamily_ExpandedContentHeader));
        internal static string CalculatingParameterCombinations => ResourceManager.GetString(nameof(CalculatingParameterCombinations));
        internal static string ClickContinueToProceedWithOverwritingParameters => ResourceManager.GetString(nameof(ClickContinueToProceedWithOverwritingParameters));
        internal static string DoModifications_AddingSharedParameters => ResourceManager.GetString(nameof(DoModifications_AddingSharedParameters));
        internal static string DoModifications_ProcessingSharedParametersForFamilyName => ResourceManager.GetString(nameof(DoModifications_ProcessingSharedParametersForFamilyName));
        internal static string DoModifications_RenamingParameter => ResourceManager.GetString(nameof(DoModifications_RenamingParameter));
        internal static string DoModifications_TargetHasReadOnlyFormatRename => ResourceManager.GetString(nameof(DoModifications_TargetHasReadOnlyFormatRename));
        internal static string DoModifications_ChangeParamsDSAssignParametersFailed => ResourceManager.GetString(nameof(DoModifications_ChangeParamsDSAssignParametersFailed));
        internal static string DoModifications_ReplaceSharedParametersFailed => ResourceManager.GetString(nameof(DoModifications_ReplaceSharedParametersFailed));
        internal static string DoModifications_AddSharedParametersFailed => ResourceManager.GetString(nameof(DoModifications_AddSharedParametersFailed));
        internal static string DoModifications_TransactionGroup_AssingParameters => ResourceManager.GetString(nameof(DoModifications_TransactionGroup_AssingParameters));
        internal static string DoModifications_TransactionRenameParamsConsidered => ResourceManager.GetString(nameof(DoModifications_TransactionRenameParamsConsidered));
        internal static string DoModifications_TransactionReplaceParametersWithSharedParameters => ResourceManager.GetString(nameof(DoModifications_TransactionReplaceParametersWithSharedParameters));
        internal static string DoModifications_TransactionAddParameters => ResourceManager.GetString(nameof(DoModifications_TransactionAddParameters));
        internal static string DoModifications_Error => ResourceManager.GetString(nameof(DoModifications_Error));
        internal static string ExistingParameters => ResourceManager.GetString(nameof(ExistingParameters));
        internal static string GridColumnMatchedUsingComparison => ResourceManager.GetString(nameof(GridColumnMatchedUsingComparison));
        internal static string GridColumnFamilyParameter => ResourceManager.GetString(nameof(GridColumnFamilyParameter));
        internal static string LoadingSharedParameterFile => ResourceManager.GetString(nameof(LoadingSharedParameterFile));
        internal static string MakeReRenameUnique_NameNumberFormat => ResourceManager.GetString(nameof(MakeReRenameUnique_NameNumberFormat));
        internal static string MapPotentialSharedParameters => ResourceManager.GetString(nameof(MapPotentialSharedParameters));
        internal static string PARAM_AND_GROUP => ResourceManager.GetString(nameof(PARAM_AND_GROUP));
        internal static string ParametersWillBeReset => ResourceManager.GetString(nameof(ParametersWillBeReset));
        internal static string ParametersToBeOverwritten => ResourceManager.GetString(nameof(ParametersToBeOverwritten));
        internal static string PopulatingGrid => ResourceManager.GetString(nameof(PopulatingGrid));
        internal static string ProcessingScheduleXofY => ResourceManager.GetString(nameof(ProcessingScheduleXofY));
        internal static string ReadRevitFamily_ErrorReadingSourceFamily => ResourceManager.GetString(nameof(ReadRevitFamily_ErrorReadingSourceFamily));
        internal static string ReadRevitFamily_SharedParameterNameInConflict => ResourceManager.GetString(nameof(ReadRevitFamily_SharedParameterNameInConflict));
        internal static string ReadSharedParametersFileDataStructure_NoParametersFileSelected => ResourceManager.GetString(nameof(ReadSharedParametersFileDataStructure_NoParametersFileSelected));
        internal static string ReloadErrors_Caption => ResourceManager.GetString(nameof(ReloadErrors_Caption));
        internal static string ReloadErrors_ErrorScanningReloadWithFileName => ResourceManager.GetString(nameof(ReloadErrors_ErrorScanningReloadWithFileName));
        internal static string ReloadErrors_SourceFamilyIsNotEditable => ResourceManager.GetString(nameof(ReloadErrors_SourceFamilyIsNotEditable));
        internal static string ReportNameSuccessfullyAp => ResourceManager.GetString(nameof(ReportNameSuccessfullyAp));
        internal static string RetrieveScheduleFieldParameters => ResourceManager.GetString(nameof(RetrieveScheduleFieldParameters));
        internal static string RetrievedScheduleFieldParameters => ResourceManager.GetString(nameof(RetrievedScheduleFieldParameters));
        internal static string ToolName => ResourceManager.GetString(nameof(ToolName));
        internal static string TryingToMapParametersForAgainstSchedule => ResourceManager.GetString(nameof(TryingToMapParametersForAgainstSchedule));
        internal static string UnexpectedError => ResourceManager.GetString(nameof(UnexpectedError));
        internal static string WrappingUp => ResourceManager.GetString(nameof(WrappingUp));
    }
}
