using System;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// Marks a view model method whose calls belong in the add-in's log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class LogMethodAttribute : Attribute
    {
    }
}
