/*
 * Plain data holder for one Revit sheet entry: its element id, ID and name strings, duplicate and
 * selection flags, and a WPF background brush.
 */
using System.Windows.Media;
using Autodesk.Revit.DB;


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
