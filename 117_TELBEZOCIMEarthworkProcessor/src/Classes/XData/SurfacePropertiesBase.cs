/*
 * Adds surface type, point count and mean elevation to the base record. Equals repeats the Id and
 * Handle checks instead of calling the base. It requires a SurfacePropertiesBase with all five
 * values identical, and the doubles are compared exactly.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Classes.XData
{
    [JsonObject]
    class SurfacePropertiesBase : XDataBase
    {
        public string SurfaceType { get; set; }
        public int NumberOfPoints { get; set; }
        public double MeanElevation { get; set; }

        public override bool Equals(object obj)
        {
            return obj is SurfacePropertiesBase tin &&
                   tin.Id == Id &&
                   tin.Handle == Handle &&
                   tin.SurfaceType == SurfaceType &&
                   tin.NumberOfPoints == NumberOfPoints &&
                   tin.MeanElevation == MeanElevation;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
