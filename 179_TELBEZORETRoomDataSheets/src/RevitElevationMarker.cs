/*
 * Creates a Revit elevation marker at a point and keeps it with its view height, position and
 * sheet, so callers can check which view slots are still empty.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.RoomDataSheets
{
    /// <summary>
    /// Wrapper for the ElevationMarker object.
    /// </summary>
    internal class RevitElevationMarker
    {
        internal ElevationMarker Marker;

        internal double Height;

        internal SheetDesign Sheet;

        internal XYZ Position;

        internal RevitElevationMarker(Document doc, ElementId referenceLevelId, XYZ location, int viewDirection, double viewHeight, SheetDesign sheetView)
        {
            // The marker element is added to the document as soon as this wrapper is constructed.
            Marker = ElevationMarker.CreateElevationMarker(doc, referenceLevelId, location, viewDirection);
            Height = viewHeight;
            Position = location;
            Sheet = sheetView;
        }

        internal bool IsViewSlotFree(int index)
        {
            // The bound check runs first, so GetViewId is only reached for indexes below
            // MaximumViewCount; a slot counts as free when it holds no view.
            return index < Marker.MaximumViewCount && Marker.GetViewId(index) == ElementId.InvalidElementId;
        }
    }
}
