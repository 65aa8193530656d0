/*
 * Pairs a title block's Revit Element with a separately stored name string.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models
{
    internal class TitleBlockType
    {
        public string Name { get; set; }
        public Element TitleBlock { get; set; }
    }
}
