// Stand-in for Revit's Autodesk.Revit.DB.ReferenceWithContext: a reference found by a reference intersector and how far along the ray.
namespace Autodesk.Revit.DB
{
    public class ReferenceWithContext
    {
        private readonly Reference reference;

        internal ReferenceWithContext(Reference reference, double proximity) { this.reference = reference; Proximity = proximity; }

        public double Proximity { get; }

        public Reference GetReference() => reference;
    }
}
