// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection (SheetGenerator): Add gives the
// index the id was put at, as AutoCAD's does.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class ObjectIdCollection
    {
        public new int Add(ObjectId id)
        {
            base.Add(id);
            return Count - 1;
        }
    }
}
