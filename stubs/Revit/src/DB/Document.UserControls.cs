// Stand-in for Revit's Autodesk.Revit.DB.Document: its unit settings (the user controls' value checks call them).
namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private Units units;

        public Units GetUnits() { return units ?? (units = new Units(UnitSystem.Metric)); }
    }
}
