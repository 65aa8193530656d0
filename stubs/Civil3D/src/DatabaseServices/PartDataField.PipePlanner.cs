// Stand-in for Autodesk.Civil.DatabaseServices.PartDataField: the kind of its value and the unit a number is in.
namespace Autodesk.Civil.DatabaseServices
{
    public partial class PartDataField
    {
        public PartCatalogDataType DataType { get; set; }

        /// <summary>The unit of a measurement ("mm", "in", ...); empty when it has none.</summary>
        public string Units { get; set; } = string.Empty;
    }
}
