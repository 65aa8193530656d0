// Stand-in for Revit's Autodesk.Revit.DB.LocationCurve: the curve an element runs along.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class LocationCurve : Location
    {
        [JsonConverter(typeof(CurveJsonConverter))]
        public Curve Curve { get; set; }
    }
}
