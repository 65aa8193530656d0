// Stand-in for Revit's Autodesk.Revit.DB.SpecTypeId (ids the dashboard DAL reads): the number of poles of an electrical circuit.
namespace Autodesk.Revit.DB
{
    public static partial class SpecTypeId
    {
        public static partial class Int
        {
            public static ForgeTypeId NumberOfPoles => new ForgeTypeId("autodesk.spec.aec.electrical:numberOfPoles-2.0.0");
        }
    }
}
