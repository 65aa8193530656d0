// Stand-in for Revit's Autodesk.Revit.Exceptions.ArgumentException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentException : ApplicationException
    {
        public ArgumentException() { }

        public ArgumentException(string message) : base(message) { }
    }
}
