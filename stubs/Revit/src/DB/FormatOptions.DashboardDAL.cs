// Stand-in for Revit's Autodesk.Revit.DB.FormatOptions (members the dashboard DAL calls): the unit a spec is shown in
// (a document's: millimetres, square and cubic metres, or feet, for its unit system; degrees for angles) and whether
// a type's options follow the document's.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class FormatOptions
    {
        private static readonly Dictionary<string, string[]> UnitBySpec = new Dictionary<string, string[]>
        {
            { "autodesk.spec.aec:length-2.0.0", new[] { "autodesk.unit.unit:feet-1.0.1", "autodesk.unit.unit:millimeters-1.0.1" } },
            { "autodesk.spec.aec:area-2.0.0", new[] { "autodesk.unit.unit:squareFeet-1.0.1", "autodesk.unit.unit:squareMeters-1.0.1" } },
            { "autodesk.spec.aec:volume-2.0.0", new[] { "autodesk.unit.unit:cubicFeet-1.0.1", "autodesk.unit.unit:cubicMeters-1.0.1" } },
            { "autodesk.spec.aec:angle-2.0.0", new[] { "autodesk.unit.unit:degrees-1.0.1", "autodesk.unit.unit:degrees-1.0.1" } }
        };

        private ForgeTypeId unitTypeId;

        public FormatOptions() { }

        internal FormatOptions(ForgeTypeId specTypeId, UnitSystem unitSystem)
        {
            if (UnitBySpec.TryGetValue(specTypeId.TypeId, out string[] units))
                unitTypeId = new ForgeTypeId(units[unitSystem == UnitSystem.Imperial ? 0 : 1]);
        }

        /// <summary>Whether these options (a type's) follow the document's.</summary>
        public bool UseDefault { get; set; } = true;

        public ForgeTypeId GetUnitTypeId()
        {
            if (unitTypeId == null) throw new Exceptions.InvalidOperationException("The format options have no unit.");
            return unitTypeId;
        }

        public void SetUnitTypeId(ForgeTypeId newUnitTypeId) => unitTypeId = newUnitTypeId;
    }
}
