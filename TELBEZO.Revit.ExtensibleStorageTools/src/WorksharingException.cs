using System;

namespace TELBEZO.Revit.ExtensibleStorageTools
{
    /// <summary>Thrown when the element holding the stored data is owned by another user of a workshared model.</summary>
    public class WorksharingException : Exception
    {
        public WorksharingException(string message) : base(message)
        {
        }
    }
}
