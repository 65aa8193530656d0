/*
 * Sets up a failures preprocessor on a transaction. When the transaction hits an error, a warning
 * or document corruption, the preprocessor rolls the transaction back and records that this
 * happened.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.Shared.Handlers 
{
    internal class PurgeFailureHandler : IFailuresPreprocessor
    {
        internal bool HasFailureCommitting { get; set; }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            // Warnings trigger the rollback as well as errors, so a commit that would otherwise
            // only warn is undone.
            if (failuresAccessor.GetFailureMessages(FailureSeverity.Error).Count > 0
                || failuresAccessor.GetFailureMessages(FailureSeverity.Warning).Count > 0
                || failuresAccessor.GetFailureMessages(FailureSeverity.DocumentCorruption).Count > 0)
            {
                // The flag stays set on this instance, so the caller reads it after the
                // transaction finishes.
                HasFailureCommitting = true;
                return FailureProcessingResult.ProceedWithRollBack;
            }
            else
            {
                return FailureProcessingResult.Continue;
            }
        }

        internal static PurgeFailureHandler SetFailureOptions(Transaction transaction)
        {
            // The options object is read, changed and written back, because changes take effect
            // only once SetFailureHandlingOptions applies them.
            FailureHandlingOptions failOpt = transaction.GetFailureHandlingOptions();
            PurgeFailureHandler failureHandler = new PurgeFailureHandler();

            failOpt.SetFailuresPreprocessor(failureHandler);
            failOpt.SetClearAfterRollback(true);
            transaction.SetFailureHandlingOptions(failOpt);

            // The new handler is returned so the caller can check HasFailureCommitting after
            // committing.
            return failureHandler;
        }
    }
}
