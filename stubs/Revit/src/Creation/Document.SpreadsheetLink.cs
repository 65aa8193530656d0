// Stand-in for Revit's Autodesk.Revit.DB.Creation.Document (members SpreadsheetLink calls): an unplaced room or space
// in a phase, and an HVAC zone on a level in a phase.
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        public Room NewRoom(Phase phase)
            => document.Add(new Room { Name = "Room", BuiltInCategory = BuiltInCategory.OST_Rooms, CreatedPhaseId = phase?.Id ?? ElementId.InvalidElementId });

        public Space NewSpace(Phase phase)
            => document.Add(new Space { Name = "Space", BuiltInCategory = BuiltInCategory.OST_MEPSpaces, CreatedPhaseId = phase?.Id ?? ElementId.InvalidElementId });

        public Zone NewZone(Level level, Phase phase)
            => document.Add(new Zone { Name = "Zone", BuiltInCategory = BuiltInCategory.OST_HVAC_Zones, LevelId = level?.Id ?? ElementId.InvalidElementId, CreatedPhaseId = phase?.Id ?? ElementId.InvalidElementId });
    }
}
