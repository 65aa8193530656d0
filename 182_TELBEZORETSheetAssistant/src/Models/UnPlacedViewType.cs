/*
 * Describes one view by type, name, display name and element id, with a flag for whether it is
 * already assigned.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    public class UnPlacedViewType
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public ElementId ViewElementID { get; set; }
        public bool AlreadyAssigned { get; set; }

        /// <summary>
        /// Joins Type and Name with " - ", so "Plan" and "Level 1" give "Plan - Level 1";
        /// DisplayName is not used.
        /// </summary>
        public override string ToString()
        {
            return Type + " - " + Name;
        }
    }
}
