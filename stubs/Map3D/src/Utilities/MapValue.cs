// Stand-in for Autodesk.Gis.Map.Utilities.MapValue: one object data value and its type (whole numbers are Integer,
// other numbers Real, points Point, anything else Character).
using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Constants;

namespace Autodesk.Gis.Map.Utilities
{
    public class MapValue
    {
        private readonly object _value;

        public MapValue(object value) { _value = value; }

        public DataType Type =>
            _value == null ? DataType.UnknownType
            : _value is int || _value is long ? DataType.Integer
            : _value is double || _value is float || _value is decimal ? DataType.Real
            : _value is Point3d ? DataType.Point
            : DataType.Character;

        public int Int32Value => Convert.ToInt32(_value);
        public double DoubleValue => Convert.ToDouble(_value);
        public string StrValue => Convert.ToString(_value);
        public Point3d Point => _value is Point3d p ? p : Point3d.Origin;
    }
}
