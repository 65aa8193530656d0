namespace TELBEZO.RET.ProjectProcessor
{
    using System.Collections.Generic;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Handles the failures that occur during a transaction.
    /// </summary>
    internal class FailureHandler : FailureHandlerBase, IFailuresPreprocessor
    {
        /// <summary>
        /// Gets a list of messages extracted from failures.
        /// </summary>
        internal List<string> Messages { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailureHandler"/> class.
        /// </summary>
        internal FailureHandler()
        {
            this.Messages = new List<string>();
        }

        /// <summary>
        /// Link the transaction with a new instance of FailureHandler.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The instance of the FailureHandler.</returns>
        internal static FailureHandler ForTransaction(Transaction transaction)
        {
            FailureHandler failureHandler = new FailureHandler();
            // Registers the new handler with the transaction through the base class, so its
            // PreprocessFailures runs when that transaction commits.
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
            // Each count is overwritten rather than added to, so the counts describe only the
            // latest call, while Messages keeps growing across calls.
            this.LoggedCriticalErrors = errors.Count;
            foreach (var failure in errors)
            {
                string guids = GetFailingElementsGUIDs(failure);
                // Errors, warnings and corruption failures use different message formats; the
                // element ids are appended as text.
                this.Messages.Add(string.Format(Strings.Failure_BaseMessage_3, failure.GetDescriptionText(), guids));
            }

            errors = failuresAccessor.GetFailureMessages(FailureSeverity.Warning);
            this.LoggedWarnings = errors.Count;
            foreach (var failure in errors)
            {
                string guids = GetFailingElementsGUIDs(failure);
                this.Messages.Add(string.Format(Strings.Failure_BaseMessage_1, failure.GetDescriptionText(), guids));
            }

            errors = failuresAccessor.GetFailureMessages(FailureSeverity.DocumentCorruption);
            this.LoggedExceptions = errors.Count;
            foreach (var failure in errors)
            {
                string guids = GetFailingElementsGUIDs(failure);
                this.Messages.Add(string.Format(Strings.Failure_BaseMessage_2, failure.GetDescriptionText(), guids));
            }

            // Warnings are deleted after they are logged, so the standard warning handling never
            // sees them.
            failuresAccessor.DeleteAllWarnings();

            // EncounteredFailures is defined in the base class; any value above zero rolls the
            // whole transaction back.
            if (this.EncounteredFailures > 0)
            {
                this.HasFailures = true;
                return FailureProcessingResult.ProceedWithRollBack;
            }
            else
            {
                return FailureProcessingResult.Continue;
            }
        }

        /// <summary>
        /// Lists the ids of the elements that caused a failure.
        /// </summary>
        /// <param name="failure">The failure message.</param>
        /// <returns>The ids of the failing elements as text.</returns>
        private static string GetFailingElementsGUIDs(FailureMessageAccessor failure)
        {
            string text = string.Empty;
            foreach (ElementId id in failure.GetFailingElementIds())
            {
                // Builds text like " 123; 456;"; it is empty when no element is named.
                text = text + " " + id.ToString() + ";";
            }

            return text;
        }
    }
}
