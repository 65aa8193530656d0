// Stand-in for Revit's Autodesk.Revit.DB.FamilySymbol (members FireRating calls): whether the type is active, as written
// in the document file, and activating it.
namespace Autodesk.Revit.DB
{
    public partial class FamilySymbol
    {
        public bool IsActive { get; set; }

        public bool ShouldSerializeIsActive() => IsActive;

        public void Activate()
        {
            Document?.CheckModifiable();
            IsActive = true;
            Document?.MarkModified(Id);
        }
    }
}
