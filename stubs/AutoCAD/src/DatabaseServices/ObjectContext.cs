// Stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectContext: a context an annotative object can be shown in
// (an annotation scale), named within its collection.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectContext
    {
        public string Name { get; set; } = string.Empty;
        public virtual string CollectionName => string.Empty;
    }
}
