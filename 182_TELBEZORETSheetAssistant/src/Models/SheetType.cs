/*
 * Describes one sheet by element id, sheet id text and name, with duplicate and selection flags
 * and a WPF background brush.
 */
using Autodesk.Revit.DB;
using System.Windows.Media;

namespace TELBEZO.RET.SheetAssistant.Models
{
    public class SheetType
    {
        public ElementId eID { get; set; }
        public string SheetID { get; set; }
        public string SheetName { get; set; }
        public bool IsDuplicate { get; set; }
        public bool IsSelected { get; set; }
        public Brush BgColor { get; set; }
    }
}
