/*
 * Extends the surface summary with grade or slope and with 2D and 3D areas. Equals needs a
 * TINSurfaceProperties argument, so a plain SurfacePropertiesBase whose shared fields match is
 * still unequal. All eight properties must match, with no tolerance on the doubles.
 */
using Newtonsoft.Json;

namespace TELBEZO.CIM.EarthworkProcessor.Classes.XData
{
    [JsonObject]
    class TINSurfaceProperties : SurfacePropertiesBase
    {
        public double MeanGradeOrSlope { get; set; }
        public double SurfaceArea2D { get; set; }
        public double SurfaceArea3D { get; set; }

        public override bool Equals(object obj)
        {
            return obj is TINSurfaceProperties tin &&
                   tin.Id == Id &&
                   tin.Handle == Handle &&
                   tin.SurfaceType == SurfaceType &&
                   tin.NumberOfPoints == NumberOfPoints &&
                   tin.MeanElevation == MeanElevation &&
                   tin.MeanGradeOrSlope == MeanGradeOrSlope &&
                   tin.SurfaceArea2D == SurfaceArea2D &&
                   tin.SurfaceArea3D == SurfaceArea3D;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
