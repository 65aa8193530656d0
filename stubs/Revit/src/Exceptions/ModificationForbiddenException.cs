// Stand-in for Revit's Autodesk.Revit.Exceptions.ModificationForbiddenException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ModificationForbiddenException : InvalidOperationException
    {
        public ModificationForbiddenException() { }

        public ModificationForbiddenException(string message) : base(message) { }
    }
}
