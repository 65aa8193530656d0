// Stand-in for Autodesk.Civil.DatabaseServices.PartDataField: one field of a part's data.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataField
    {
        public PartContextType Context { get; set; }
        public bool IsReadOnly { get; set; }
        public object Value { get; set; }
        public PartDataList ValueList { get; set; } = new PartDataList();
    }
}
