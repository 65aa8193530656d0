// Stand-in for Revit's Autodesk.Revit.DB.SpecTypeId.Reference (the reference data types the family utilities name).
namespace Autodesk.Revit.DB
{
    public static partial class SpecTypeId
    {
        public static class Reference
        {
            public static ForgeTypeId Material => new ForgeTypeId("autodesk.spec.reference:material-1.0.0");
        }
    }
}
