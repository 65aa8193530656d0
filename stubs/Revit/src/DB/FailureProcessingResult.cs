// Stand-in for Revit's Autodesk.Revit.DB.FailureProcessingResult: what failure processing asks the transaction to do.
using System;

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult
    {
        Continue = 0,
        ProceedWithCommit = 1,
        WaitForUserInput = 2,
        ProceedWithRollBack = 3
    }
}
