using Autodesk.Revit.DB;

namespace TELBEZO.RET.BimAutomation.Services
{
    /// <summary>
    /// Answers Revit when elements copied into another document bring types whose names the document already holds
    /// (written from its caller, SheetCopier): the destination's types are used, so a copy never duplicates a type.
    /// </summary>
    internal class DuplicateTypeNamesHandler : IDuplicateTypeNamesHandler
    {
        public DuplicateTypeAction OnDuplicateTypeNamesFound(DuplicateTypeNamesHandlerArgs args)
        {
            return DuplicateTypeAction.UseDestinationTypes;
        }
    }
}
