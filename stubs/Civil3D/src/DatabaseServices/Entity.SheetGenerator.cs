// Part of the stand-in for Autodesk.Civil.DatabaseServices.Entity (members SheetGenerator calls): whether the object
// is a data reference to another drawing's.
namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Entity
    {
        public bool IsReferenceObject { get; set; }
    }
}
