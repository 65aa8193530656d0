// Stand-in for Revit's Autodesk.Revit.Exceptions.ModificationOutsideTransactionException: an exception the API throws.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class ModificationOutsideTransactionException : InvalidOperationException
    {
        public ModificationOutsideTransactionException() { }

        public ModificationOutsideTransactionException(string message) : base(message) { }
    }
}
