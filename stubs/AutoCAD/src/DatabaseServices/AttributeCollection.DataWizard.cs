// Stand-in for Autodesk.AutoCAD.DatabaseServices.AttributeCollection: adding a new attribute to the reference that
// owns the collection (in its drawing).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class AttributeCollection
    {
        internal BlockReference Owner;

        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            var id = Owner?.Database != null ? Owner.Database.AddObject(attribute, Owner.ObjectId) : attribute.ObjectId;
            Add(id);
            return id;
        }
    }
}
