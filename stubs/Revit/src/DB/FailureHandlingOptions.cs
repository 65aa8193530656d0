// Stand-in for Revit's Autodesk.Revit.DB.FailureHandlingOptions: the failure handling options of a transaction.
using System;

namespace Autodesk.Revit.DB
{
    public class FailureHandlingOptions
    {
        internal IFailuresPreprocessor Preprocessor { get; private set; }

        internal bool ClearAfterRollback { get; private set; }

        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor)
        {
            Preprocessor = preprocessor;
            return this;
        }

        public FailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback)
        {
            ClearAfterRollback = clearAfterRollback;
            return this;
        }
    }
}
