// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxUV: a rectangle in two dimensions.
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public class BoundingBoxUV
    {
        [JsonConstructor]
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV) { Min = new UV(minU, minV); Max = new UV(maxU, maxV); }

        [JsonIgnore]
        public UV Min { get; }

        [JsonIgnore]
        public UV Max { get; }

        [JsonProperty] private double MinU => Min.U;
        [JsonProperty] private double MinV => Min.V;
        [JsonProperty] private double MaxU => Max.U;
        [JsonProperty] private double MaxV => Max.V;
    }
}
