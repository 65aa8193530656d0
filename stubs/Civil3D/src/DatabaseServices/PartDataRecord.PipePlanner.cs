// Stand-in for Autodesk.Civil.DatabaseServices.PartDataRecord: all its fields.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataRecord
    {
        public PartDataField[] GetAllDataFields() => Fields.ToArray();
    }
}
