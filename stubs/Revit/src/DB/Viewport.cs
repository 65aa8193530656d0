// Stand-in for Revit's Autodesk.Revit.DB.Viewport: a view placed on a sheet; its detail number is the VIEWPORT_DETAIL_NUMBER parameter.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Viewport : Element
    {
        public ElementId SheetId { get; set; } = ElementId.InvalidElementId;

        public ElementId ViewId { get; set; } = ElementId.InvalidElementId;
    }
}
