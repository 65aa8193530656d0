/*
 * Carries one sheet parameter's name, value text and Revit Definition, plus three separate flags
 * for in-use, enabled and selected state.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    public class SheetParameterType
    {
        public string Parameter { get; set; }
        public string ParameterValue { get; set; }
        public Definition Definition { get; set; }
        public bool InUse { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsSelected { get; set; }
    }
}
