using Autodesk.Revit.DB;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit
{
    /// <summary>
    /// A Revit failure preprocessor that will cause any transaction affected by any of the connected failures to rollback
    /// </summary>
    internal class PurgeFailureHandler : IFailuresPreprocessor
    {
        /// <summary>
        /// Set during preprocessing; read by the caller only after Commit has returned.
        /// </summary>
        internal bool HasFailures = false;
        
        /// <summary>
        /// Pulls failure handling options from the indicated transaction and adds this 
        /// instance as the failure preprocessor for the transaction
        /// </summary>
        /// <param name="transaction">The transaction to add the failure preprocessor to</param>
        /// <returns>Returns an instance of this class</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PurgeFailureHandler Attach(Transaction transaction)
        {
            FailureHandlingOptions options = transaction.GetFailureHandlingOptions();
            PurgeFailureHandler failhandler = new PurgeFailureHandler();
            options.SetFailuresPreprocessor(failhandler);
            // Clears the failure messages after rollback so they are not shown to the user.
            options.SetClearAfterRollback(true);
            transaction.SetFailureHandlingOptions(options);
            return failhandler;
        }

        /// <summary>
        /// Perform custom failure handling
        /// </summary>
        /// <param name="fa"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FailureProcessingResult PreprocessFailures(FailuresAccessor fa)
        {
            // Warnings count as well as errors, so even a warning-only deletion is rolled back.
            if (fa.GetFailureMessages(FailureSeverity.Error).Count > 0 || fa.GetFailureMessages(FailureSeverity.Warning).Count > 0 || fa.GetFailureMessages(FailureSeverity.DocumentCorruption).Count > 0)
            {
                HasFailures = true;
                // Rollback is requested here, so Commit will not keep the changes when this flag
                // is true.
                return FailureProcessingResult.ProceedWithRollBack;
            }

            return FailureProcessingResult.Continue;
        }
    }
}
