// Stand-in for Revit's Autodesk.Revit.DB.FormatOptions (members the family utilities call): the unit symbol.
namespace Autodesk.Revit.DB
{
    public partial class FormatOptions
    {
        private ForgeTypeId symbolTypeId = new ForgeTypeId();

        public ForgeTypeId GetSymbolTypeId() => symbolTypeId;

        public void SetSymbolTypeId(ForgeTypeId newSymbolTypeId) => symbolTypeId = newSymbolTypeId ?? new ForgeTypeId();
    }
}
