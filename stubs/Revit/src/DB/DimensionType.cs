// Stand-in for Revit's Autodesk.Revit.DB.DimensionType: a type of dimension: what it measures and its own unit (if any),
// as written in the document file.
namespace Autodesk.Revit.DB
{
    public class DimensionType : ElementType
    {
        /// <summary>The spec measured (length by default).</summary>
        public string SpecTypeId { get; set; } = DB.SpecTypeId.Length.TypeId;

        /// <summary>The unit the type shows values in; none follows the document's units.</summary>
        public string UnitTypeId { get; set; }

        public ForgeTypeId GetSpecTypeId() => new ForgeTypeId(SpecTypeId);

        public FormatOptions GetUnitsFormatOptions()
        {
            FormatOptions options = new FormatOptions { UseDefault = string.IsNullOrEmpty(UnitTypeId) };
            if (!options.UseDefault) options.SetUnitTypeId(new ForgeTypeId(UnitTypeId));
            return options;
        }
    }
}
