// Stand-in for Autodesk.AutoCAD.DatabaseServices.AnnotationScale: paper units to drawing units (1:50 is 1 to 50).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class AnnotationScale : ObjectContext
    {
        public const string Collection = "ACDB_ANNOTATIONSCALES";

        public double PaperUnits { get; set; } = 1;
        public double DrawingUnits { get; set; } = 1;

        /// <summary>Paper units per drawing unit (1:50 gives 0.02).</summary>
        public double Scale => PaperUnits / DrawingUnits;
        public double ScaleFactor => Scale;
        public override string CollectionName => Collection;

        /// <summary>Scales of one collection can stand in for one another.</summary>
        public bool IsCompatible(ObjectContext other) => other != null && other.CollectionName == CollectionName;
    }
}
