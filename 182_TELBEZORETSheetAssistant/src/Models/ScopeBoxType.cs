/*
 * Pairs a name with a view's element id, and ToString returns Name unchanged, so a null Name
 * yields null.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    public class ScopeBoxType
    {
        public string Name { get; set; }
        public ElementId ViewElementID { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
