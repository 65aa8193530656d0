// Stand-in for Autodesk.Aec.DatabaseServices.Entity: the name the object shows in reports (its type's name).
namespace Autodesk.Aec.DatabaseServices
{
    public abstract partial class Entity
    {
        public virtual string DisplayName => GetType().Name;
    }
}
