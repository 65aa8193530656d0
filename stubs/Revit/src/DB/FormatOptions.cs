// Stand-in for Revit's Autodesk.Revit.DB.FormatOptions: the format options of a unit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FormatOptions
    {
        public static IList<ForgeTypeId> GetValidSymbols(ForgeTypeId unitTypeId)
        {
            string[] unit = UnitUtils.Units.FirstOrDefault(u => u[0] == unitTypeId.TypeId);
            List<ForgeTypeId> symbols = new List<ForgeTypeId> { new ForgeTypeId() };
            if (unit != null) symbols.AddRange(unit.Skip(2).Select(s => new ForgeTypeId(s)));
            return symbols;
        }
    }
}
