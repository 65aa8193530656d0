/*
 * Holds one sheet to duplicate with its views, a duplicate setting as text, a new sheet name and a
 * view-placement flag; it has no logic.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TELBEZO.RET.SheetAssistant.Models
{
    internal class DuplicateSheetType
    {
        public SheetType Sheet { get; set; }
        public List<SheetViewType> Views { get; set; }
        public string Duplicate { get; set; }
        public string SheetName { get; set; }
        public bool PlaceViewsAdioning { get; set; }
    }
}
