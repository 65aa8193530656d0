// Stand-in for Revit's Autodesk.Revit.UI.Result: the result of a command or application start.
using System;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }
}
