// Stand-in for Revit's Autodesk.Revit.Exceptions.InvalidOperationException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class InvalidOperationException : ApplicationException
    {
        public InvalidOperationException() { }

        public InvalidOperationException(string message) : base(message) { }
    }
}
