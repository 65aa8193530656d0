/*
 * Handles Revit transaction failures by recording every error and warning with its failing element
 * ids, then deciding whether the transaction rolls back. The caller reads the public fields after
 * the commit to learn the outcome. Any error, or a forced rollback, makes the handler return
 * ProceedWithRollBack; otherwise warnings can be deleted so the commit goes ahead silently.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    public class FailureHandler : IFailuresPreprocessor
    {
        /// <summary>
        /// Set only by this handler when it asks for a rollback.
        /// </summary>
        public bool TransactionWasRolledBack;
        public bool EnforceTransactionRollBack;
        public bool SilenceWarnings;
        /// <summary>
        /// Appended to on every PreprocessFailures call and never cleared, while the two counts are
        /// overwritten on each call.
        /// </summary>
        public List<string> FailureMessages;
        public int WarningsCount;
        public int ErrorsCount;


        public FailureHandler(bool silenceWarnings = true, bool enforceRollBack = false)
        {
            this.SilenceWarnings = true;
            this.TransactionWasRolledBack = false;
            this.EnforceTransactionRollBack = enforceRollBack;
            this.SilenceWarnings = silenceWarnings;
            this.FailureMessages = new List<string>();
            this.WarningsCount = 0;
            this.ErrorsCount = 0;
        }


        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            var failureMessages = failuresAccessor.GetFailureMessages(FailureSeverity.Error);

            this.ErrorsCount = failureMessages.Count;
            foreach (var failureMessage in failureMessages)
            {
                var ids = "";
                foreach (var id in failureMessage.GetFailingElementIds())
                {
                    // For failing ids 5 and 7 this builds " ELMID = 5; ELMID = 7;".
                    ids += " ELMID = " + id.ToString() + ";";
                }
                this.FailureMessages.Add(string.Format("ERROR: {0} ::: ELM IDS: {1}", failureMessage.GetDescriptionText(), ids));
            }


            failureMessages = failuresAccessor.GetFailureMessages(FailureSeverity.Warning);
            this.WarningsCount = failureMessages.Count;


            foreach (var failureMessage in failureMessages)
            {
                var ids = "";
                foreach (var id in failureMessage.GetFailingElementIds())
                {
                    ids += " ELMID = " + id.ToString() + ";";
                }
                this.FailureMessages.Add(string.Format("WARNING: {0} ::: ELM IDS: {1}", failureMessage.GetDescriptionText(), ids));
            }

            // Rollback takes precedence, so warnings are left in place when the transaction is
            // rolled back.
            if (this.EnforceTransactionRollBack || this.ErrorsCount > 0)
            {
                this.TransactionWasRolledBack = true;
                return FailureProcessingResult.ProceedWithRollBack;
            }
            else if (this.SilenceWarnings)
            {
                // Deleted warnings stay in WarningsCount and FailureMessages.
                failuresAccessor.DeleteAllWarnings();
            }

            return FailureProcessingResult.Continue;
        }
    }
}
