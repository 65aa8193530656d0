// Stand-in for Revit's Autodesk.Revit.DB.Family (members FireRating calls): how its instances are placed, as written in
// the document file.
namespace Autodesk.Revit.DB
{
    public partial class Family
    {
        public FamilyPlacementType FamilyPlacementType { get; set; }

        public bool ShouldSerializeFamilyPlacementType() => FamilyPlacementType != FamilyPlacementType.Invalid;
    }
}
