// Stand-in for Revit's Autodesk.Revit.DB.Units (members the family utilities call): the format options of a spec.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Units
    {
        private readonly Dictionary<string, FormatOptions> formatOptions = new Dictionary<string, FormatOptions>();

        public FormatOptions GetFormatOptions(ForgeTypeId specTypeId)
        {
            if (specTypeId == null) throw new System.ArgumentNullException(nameof(specTypeId));
            if (!formatOptions.TryGetValue(specTypeId.TypeId, out FormatOptions options))
                formatOptions[specTypeId.TypeId] = options = new FormatOptions(specTypeId, UnitSystem);
            return options;
        }

        public void SetFormatOptions(ForgeTypeId specTypeId, FormatOptions options) => formatOptions[specTypeId.TypeId] = options;
    }
}
