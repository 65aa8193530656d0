// Stand-in for Revit's Autodesk.Revit.DB.ViewSchedule: a schedule view.
using System;

namespace Autodesk.Revit.DB
{
    public partial class ViewSchedule : View
    {
        public ViewSchedule() { ViewType = ViewType.Schedule; }

        public bool IsTitleblockRevisionSchedule { get; set; }
    }
}
