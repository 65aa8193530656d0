// Stand-in for Revit's Autodesk.Revit.Exceptions.OperationCanceledException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException() { }

        public OperationCanceledException(string message) : base(message) { }
    }
}
