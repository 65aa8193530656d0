// Stand-in for Revit's Autodesk.Revit.Exceptions.ArgumentNullException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentNullException : ArgumentException
    {
        public ArgumentNullException() { }

        public ArgumentNullException(string message) : base(message) { }
    }
}
