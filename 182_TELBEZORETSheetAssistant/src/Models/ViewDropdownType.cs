/*
 * Pairs a view's name with its element id, and ToString returns Name unchanged, so a null Name
 * yields null.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    public class ViewDropdownType
    {
        public string Name { get; set; }
        public ElementId ViewElementID { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
