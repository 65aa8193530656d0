// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstance (members SheetAssistant calls): the instance's placement.
namespace Autodesk.Revit.DB
{
    public partial class FamilyInstance
    {
        /// <summary>Moves to the instance's location point, without rotation.</summary>
        public Transform GetTransform() => Transform.Create((Location as LocationPoint)?.Point ?? XYZ.Zero, XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ);
    }
}
