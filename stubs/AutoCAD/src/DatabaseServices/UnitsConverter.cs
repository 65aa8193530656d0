// Stand-in for Autodesk.AutoCAD.DatabaseServices.UnitsConverter: the factor that turns a length in one unit into the
// other (1 when either unit is undefined).
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class UnitsConverter
    {
        private static readonly Dictionary<UnitsValue, double> Meters = new Dictionary<UnitsValue, double>
        {
            { UnitsValue.Inches, 0.0254 },
            { UnitsValue.Feet, 0.3048 },
            { UnitsValue.Miles, 1609.344 },
            { UnitsValue.Millimeters, 0.001 },
            { UnitsValue.Centimeters, 0.01 },
            { UnitsValue.Meters, 1.0 },
            { UnitsValue.Kilometers, 1000.0 },
            { UnitsValue.Yards, 0.9144 },
            { UnitsValue.Decimeters, 0.1 }
        };

        public static double GetConversionFactor(UnitsValue from, UnitsValue to)
        {
            if (!Meters.TryGetValue(from, out double fromMeters) || !Meters.TryGetValue(to, out double toMeters)) return 1.0;
            return fromMeters / toMeters;
        }
    }
}
