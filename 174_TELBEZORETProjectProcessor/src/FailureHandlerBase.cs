/*
 * Base for failure handlers that attach a failures preprocessor to a Revit transaction and keep
 * counters of warnings, errors and resolved failures for derived classes to update through the
 * protected setters. The constructor zeroes those counters and replaces the static list of
 * modified element ids, so creating any handler discards ids recorded earlier. OnDocumentChanged,
 * when subscribed to the document-changed event, overwrites that shared list with the ids from the
 * latest change.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System;
using System.Collections.Generic;
namespace TELBEZO.RET.ProjectProcessor
{
  internal abstract partial class FailureHandlerBase
  {
    #region Fields

    private bool _failureOccurred;

    private int _resolvedFailureCount;

    private int _warningCount;

    private int _errorCount;

    internal static ICollection<ElementId> ModifiedElementIds;

    #endregion Fields

    #region Constructors

    internal FailureHandlerBase()
    {
      FailureOccurred = false;

      ModifiedElementIds = new List<ElementId>();
      ResolvedFailureCount = 0;
      WarningCount = 0;
      ErrorCount = 0;
    }

    #endregion Constructors

    #region Properties

    protected internal bool FailureOccurred { get => _failureOccurred; protected set => _failureOccurred = value; }

    protected internal int ResolvedFailureCount { get => _resolvedFailureCount; protected set => _resolvedFailureCount = value; }

    protected internal int WarningCount { get => _warningCount; protected set => _warningCount = value; }

    protected internal int ErrorCount { get => _errorCount; protected set => _errorCount = value; }

    protected internal int FailureCount
    {
      get
      {
        // Counts only warnings and errors; resolved failures are tracked separately and are not
        // added here.
        return WarningCount + ErrorCount;
      }
    }

    #endregion Properties

    #region Methods

    internal static void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
    {
      // Assigns rather than appends, so after several changes only the ids from the most recent
      // one remain.
      ModifiedElementIds = e.GetModifiedElementIds();
    }

    protected static void AttachFailuresPreprocessor(Transaction transaction, IFailuresPreprocessor preprocessor)
    {
      // Both arguments are checked before the options are touched, so a null argument leaves the
      // transaction unchanged.
      if (transaction == null)
      {
        throw new ArgumentNullException("Transaction");
      }
      if (preprocessor == null)
      {
        throw new ArgumentNullException("FailurePreprocessor");
      }
      FailureHandlingOptions failureHandlingOptions = transaction.GetFailureHandlingOptions();
      failureHandlingOptions.SetFailuresPreprocessor(preprocessor);
      // Clears posted failures when the transaction is rolled back instead of keeping them.
      failureHandlingOptions.SetClearAfterRollback(true);
      transaction.SetFailureHandlingOptions(failureHandlingOptions);
    }

    #endregion Methods
  }
}
