using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectProcessor
{
    /// <summary>
    /// The counts and flags the failure handlers keep under names FailureHandlerBase.cs doesn't hold: most are its
    /// own counts under another name. Written from the handlers.
    /// </summary>
    internal abstract partial class FailureHandlerBase
    {
        protected internal int LoggedCriticalErrors { get => ErrorCount; protected set => ErrorCount = value; }

        protected internal int LoggedWarnings { get => WarningCount; protected set => WarningCount = value; }

        /// <summary>Failures that report a damaged document.</summary>
        protected internal int LoggedExceptions { get; protected set; }

        /// <summary>Failures resolved on the way (the handlers resolve none: they delete warnings and roll back).</summary>
        protected internal int AdditionalMessages { get => ResolvedFailureCount; protected set => ResolvedFailureCount = value; }

        /// <summary>The failures that roll the transaction back: errors and document corruption, not warnings.</summary>
        protected internal int EncounteredFailures => LoggedCriticalErrors + LoggedExceptions;

        protected internal bool HasFailures { get => FailureOccurred; protected set => FailureOccurred = value; }

        /// <summary>Sets the handler as the transaction's failures preprocessor.</summary>
        protected static void ForTransaction(Transaction transaction, IFailuresPreprocessor preprocessor) => AttachFailuresPreprocessor(transaction, preprocessor);
    }
}
