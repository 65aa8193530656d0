// Stand-in for Revit's Autodesk.Revit.DB.FailureSeverity: the severity of a failure.
using System;

namespace Autodesk.Revit.DB
{
    public enum FailureSeverity
    {
        None = 0,
        Warning = 1,
        Error = 2,
        DocumentCorruption = 3
    }
}
