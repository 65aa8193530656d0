using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// Watches the failures of one transaction's commit: warnings are dismissed, errors are kept so the
    /// caller can tell the change did not go through cleanly.
    /// </summary>
    internal class FailureHandler : IFailuresPreprocessor
    {
        private readonly List<string> _errors = new List<string>();

        internal static FailureHandler StartsForTransaction(Transaction transaction)
        {
            var handler = new FailureHandler();
            var options = transaction.GetFailureHandlingOptions();
            options.SetFailuresPreprocessor(handler);
            transaction.SetFailureHandlingOptions(options);
            return handler;
        }

        public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
        {
            failuresAccessor.DeleteAllWarnings();
            foreach (var message in failuresAccessor.GetFailureMessages(FailureSeverity.Error))
            {
                _errors.Add(message.GetDescriptionText());
            }
            return FailureProcessingResult.Continue;
        }

        internal bool HasErrors() => _errors.Count > 0;
    }
}
