// Stand-in for AutoCAD's UnitsConverter: the factor that turns a length in one unit into another.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class UnitsConverter
    {
        private static readonly Dictionary<UnitsValue, double> Meters = new Dictionary<UnitsValue, double>
        {
            { UnitsValue.Inches, 0.0254 }, { UnitsValue.Feet, 0.3048 }, { UnitsValue.Miles, 1609.344 },
            { UnitsValue.Millimeters, 0.001 }, { UnitsValue.Centimeters, 0.01 }, { UnitsValue.Meters, 1 },
            { UnitsValue.Kilometers, 1000 }
        };

        /// <summary>How many "to" units make one "from" unit (metres to millimetres: 1000).</summary>
        public static double GetConversionFactor(UnitsValue from, UnitsValue to) =>
            from == UnitsValue.Undefined || to == UnitsValue.Undefined ? 1 : Meters[from] / Meters[to];
    }
}
