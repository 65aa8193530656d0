// Stand-in for Revit's Autodesk.Revit.DB.Level (members FireRating calls): its elevation from the project base point
// (the stand-in's base point is at zero).
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Level
    {
        [JsonIgnore]
        public double ProjectElevation => Elevation;
    }
}
