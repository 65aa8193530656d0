// Stand-in for Revit's Autodesk.Revit.DB.Units: the unit settings of a document (those called).
namespace Autodesk.Revit.DB
{
    public partial class Units
    {
        public Units(UnitSystem unitSystem) { UnitSystem = unitSystem; }

        public UnitSystem UnitSystem { get; }
    }

    public enum UnitSystem
    {
        Imperial = 0,
        Metric = 1
    }
}
