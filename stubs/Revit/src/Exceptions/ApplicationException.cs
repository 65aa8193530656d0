// Stand-in for Revit's Autodesk.Revit.Exceptions.ApplicationException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ApplicationException : System.ApplicationException
    {
        public ApplicationException() { }

        public ApplicationException(string message) : base(message) { }
    }
}
