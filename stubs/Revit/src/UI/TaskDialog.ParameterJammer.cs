// Stand-in for Revit's Autodesk.Revit.UI.TaskDialog (members ParameterJammer calls): a task dialog is disposable, so
// callers can hold it in a using block; the stand-in holds nothing to free.
using System;

namespace Autodesk.Revit.UI
{
    public partial class TaskDialog : IDisposable
    {
        public void Dispose() { }
    }
}
