using Autodesk.Revit.DB;

namespace TELBEZO.RET.BimAutomation.Extensions
{
    /// <summary>
    /// Element ids as the API sends them (written from its callers, the services and copiers): plain numbers.
    /// </summary>
    internal static class ElementIdExtensions
    {
        internal static ElementId ToElementId(this long id)
        {
            return new ElementId(id);
        }

        internal static long ToLong(this ElementId id)
        {
            return id.Value;
        }
    }
}
