// Stand-in for Autodesk.Civil.DatabaseServices.PartCatalogDataType: the kind of a part data field's value.
namespace Autodesk.Civil.DatabaseServices
{
    public enum PartCatalogDataType
    {
        String,
        Double,
        Measurement,
        Integer
    }
}
