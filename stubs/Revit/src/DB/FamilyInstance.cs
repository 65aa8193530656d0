// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance: an instance of a family such as a door; from-room and to-room are kept by phase.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance : Element
    {
        [JsonIgnore]
        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;

        public ElementId HostId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public Element Host => Document?.GetElement(HostId);

        /// <summary>From-room id per phase id, as written in the document file.</summary>
        public Dictionary<long, ElementId> FromRoomIds { get; set; } = new Dictionary<long, ElementId>();

        /// <summary>To-room id per phase id, as written in the document file.</summary>
        public Dictionary<long, ElementId> ToRoomIds { get; set; } = new Dictionary<long, ElementId>();

        [JsonIgnore]
        public Architecture.Room FromRoom => RoomIn(FromRoomIds, LastPhaseId());

        [JsonIgnore]
        public Architecture.Room ToRoom => RoomIn(ToRoomIds, LastPhaseId());

        [JsonIgnore]
        public Architecture.Room Room => ToRoom ?? FromRoom;

        public Architecture.Room get_FromRoom(Phase phase) => RoomIn(FromRoomIds, phase?.Id);

        public Architecture.Room get_ToRoom(Phase phase) => RoomIn(ToRoomIds, phase?.Id);

        public Architecture.Room get_Room(Phase phase) => get_ToRoom(phase) ?? get_FromRoom(phase);

        private ElementId LastPhaseId() => Document?.Phases.LastOrDefault()?.Id;

        private Architecture.Room RoomIn(Dictionary<long, ElementId> rooms, ElementId phaseId)
        {
            if (phaseId == null || !rooms.TryGetValue(phaseId.Value, out ElementId roomId)) return null;
            return Document?.GetElement(roomId) as Architecture.Room;
        }
    }
}
