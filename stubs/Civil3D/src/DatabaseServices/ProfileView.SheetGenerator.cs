// Part of the stand-in for Autodesk.Civil.DatabaseServices.ProfileView (members SheetGenerator calls): the station
// range it shows (its alignment's whole length until set), its highest elevation, how its elevation range is set,
// and whether it is split.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public enum ElevationRangeType { Automatic = 0, UserSpecified = 1 }

    public partial class ProfileView
    {
        [JsonProperty] internal double? StationStartSet;
        [JsonProperty] internal double? StationEndSet;

        private Alignment ViewAlignment => AlignmentId.IsValid ? (Alignment)AlignmentId.GetObject(OpenMode.ForRead) : null;

        [JsonIgnore]
        public double StationStart { get => StationStartSet ?? ViewAlignment?.StartingStation ?? 0; set { Database?.Touch(this); StationStartSet = value; } }

        [JsonIgnore]
        public double StationEnd { get => StationEndSet ?? ViewAlignment?.EndingStation ?? 0; set { Database?.Touch(this); StationEndSet = value; } }

        public double ElevationMax { get; set; } = 100;

        public ElevationRangeType ElevationRangeMode { get; set; } = ElevationRangeType.UserSpecified;

        public bool SplitProfileView { get; set; }
    }
}
