namespace TELBEZO.RET.ProjectProcessor
{
    using Autodesk.Revit.DB;

    /// <summary>
    /// Handles errors occurred during a purge of project.
    /// </summary>
    internal class PurgeFailureHandler : FailureHandlerBase, IFailuresPreprocessor
    {
        /// <summary>
        /// Links a transaction with a new instance of the PurgeFailureHandler.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <returns>An instance of the failure handler.</returns>
        internal static PurgeFailureHandler ForTransaction(Transaction transaction)
        {
            PurgeFailureHandler failureHandler = new PurgeFailureHandler();
            FailureHandlerBase.ForTransaction(transaction, failureHandler);

            return failureHandler;
        }

        /// <summary>
        /// Handles the errors.
        /// </summary>
        /// <param name="failuresAccessor">The failure accessor.</param>
        /// <returns>The decision what to do with doc after the failures are handled.</returns>
        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            var errors = failuresAccessor.GetFailureMessages(FailureSeverity.Error);
            // Failures are only counted here; no message text is kept for a purge.
            this.LoggedCriticalErrors = errors.Count;

            errors = failuresAccessor.GetFailureMessages(FailureSeverity.Warning);
            this.LoggedWarnings = errors.Count;

            errors = failuresAccessor.GetFailureMessages(FailureSeverity.DocumentCorruption);
            this.LoggedExceptions = errors.Count;

            // Warnings are removed before the rollback decision, so any warning left in the
            // accessor cannot stop the commit.
            failuresAccessor.DeleteAllWarnings();

            // AdditionalMessages also counts towards rollback here, unlike in FailureHandler.
            if (this.EncounteredFailures + this.AdditionalMessages > 0)
            {
                this.HasFailures = true;
                return FailureProcessingResult.ProceedWithRollBack;
            }
            else
            {
                return FailureProcessingResult.Continue;
            }
        }
    }
}
