/*
 * Copies room numbers onto areas the user picks one after another. For each picked area, the rooms
 * in the document are compared with it by bounding box in the active view and by size. The first
 * room that passes both tests gives its number to the area's number parameter, inside its own
 * transaction. Picking repeats until Revit's selection raises InvalidOperationException, and
 * AreaSelectionFilter limits picks to areas.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.Renumbering
{
    class AreaFunctions
    {
        internal static void CopyRoomNumbersToArea(Document doc)
        {
            if (doc == null)
            {
                throw new ArgumentNullException("Parameter must not be null");
            }

            bool foundArea = true;

            while (foundArea)
            {
                try
                {

                    Reference pickedRef = Common.CommandData.Application.ActiveUIDocument.Selection.PickObject(ObjectType.Element, new AreaSelectionFilter(), "Select an Area");
                    Element pickedElement = doc.GetElement(pickedRef);

                    if (pickedElement == null) {
                        TaskDialog.Show("Error", "Unable To Select An Area.");
                        continue;
                    }

                    //Search for Rooms fitting in Area Element Region
                    FilteredElementCollector roomCollector = new FilteredElementCollector(doc);
                    roomCollector.WherePasses(new RoomFilter());
                    IList<Element> rooms = roomCollector.ToElements();

                    Transaction trans = null;
                    foreach (Element room in rooms)
                    {
                        Area area = pickedElement as Area;
                        Room rm = room as Room;
                        // Rooms without a bounding box in the active view cannot be compared, so
                        // they are skipped.
                        BoundingBoxXYZ bb = rm.get_BoundingBox(doc.ActiveView);
                        if (bb == null)
                        {
                            continue;
                        }
                        XYZ max = bb.Max;
                        XYZ min = bb.Min;

                        double roomArea = rm.Area;
                        // The size window is plus or minus 2.5 percent of the room area, with both
                        // bounds exclusive: a room of 100 gives bounds 97.5 and 102.5, so an area
                        // of 101 matches and one of 103 does not.
                        double upperBoundAreaToFind = rm.Area * 1.025;
                        double lowerBoundAreaToFind = rm.Area * 0.975;

                        // Both bounding box corners must lie within 0.15 internal units of the
                        // area's corners, so the room and the area must cover nearly the same
                        // region and not merely share a size.
                        if (max.IsAlmostEqualTo(pickedElement.get_BoundingBox(doc.ActiveView).Max, 0.15)
                            &&
                            min.IsAlmostEqualTo(pickedElement.get_BoundingBox(doc.ActiveView).Min, 0.15)
                            &&
                            (lowerBoundAreaToFind < area.Area) && (area.Area < upperBoundAreaToFind)
                            )
                        {
                            using (trans = new Transaction(doc))
                            {
                                if (trans.Start("Set Area Value From Room") == TransactionStatus.Started)
                                {
                                    try
                                    {
                                        string newAreaNumber = rm.Number;
                                        area.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ROOM_NUMBER).Set(newAreaNumber);
                                        trans.Commit();
                                        // Stops at the first matching room, so later rooms never
                                        // overwrite the number just set.
                                        break;
                                    }
                                    catch (Exception e)
                                    {
                                        // A failed set is rolled back and reported, and the search
                                        // goes on with the next room.
                                        trans.RollBack();
                                        Common.ManageGeneralException(e, "CopyRoomNumbersToArea", null);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Autodesk.Revit.Exceptions.InvalidOperationException)
                {
                    // This is the only way out of the picking loop; exceptions of other types
                    // leave the method uncaught.
                    foundArea = false;
                }
            }

        }

    }

    /// <summary>
    /// Lets the picker accept only Area elements, while any reference on an accepted element is
    /// allowed.
    /// </summary>
    internal class AreaSelectionFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return (elem is Area);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return true;
        }
    }

}
