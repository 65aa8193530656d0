using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// What the attribute list reads and writes on a part: its planner record, the pipe as an edge and the structure as
    /// a node of the network, its attributes, and the conversions between drawing values and shown values.
    /// </summary>
    public static class PipePlannerPartExtensions
    {
        extension(DBObject part)
        {
            /// <summary>The part's planner record (TELBEZOPipePlannerXData).</summary>
            public XDataParts XDataParts => TELBEZOPipePlannerXData.Get(part);

            /// <summary>The pipe as an edge of its network; null for any other part.</summary>
            public PipeEdge Edge => part is Pipe pipe ? new PipeEdge(pipe) : null;

            /// <summary>The structure as a node of its network; null for any other part.</summary>
            public StructureNode Node => part is Structure structure ? new StructureNode(structure) : null;
        }

        /// <summary>Sets the value of the part's attribute of that name (any case) and writes the record; false when it has none.</summary>
        public static bool SetAttribute(this DBObject part, string name, string value, Transaction transaction)
        {
            var record = TELBEZOPipePlannerXData.Get(part);
            var property = record.Properties.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (property == null) return false;
            property.Value = value;
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        /// <summary>Keeps the value under that name in the part's record (adding the attribute when it has none) and writes it.</summary>
        public static bool SetXDataValue(this DBObject part, string name, string value, Transaction transaction)
        {
            var record = TELBEZOPipePlannerXData.Get(part);
            var property = record.Properties.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (property == null) record.Properties.Add(new XDataProperty { Name = name, Value = value });
            else property.Value = value;
            TELBEZOPipePlannerXData.Set(record);
            return true;
        }

        public static bool None<T>(this IEnumerable<T> source, Func<T, bool> predicate) => !source.Any(predicate);

        /// <summary>The text as the user reads it (names and texts are not translated).</summary>
        public static string Localize(this string text) => text;

        public static string ToInvariantString(this decimal value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>The number without the unit written after it ("2.5m/s" gives "2.5").</summary>
        public static string RemoveLettersAtTheEnd(this string value) => Regex.Replace(value ?? string.Empty, @"[^0-9.]+$", string.Empty);

        /// <summary>A drawing length in the shown distance unit (nullable, as the attribute getters chain it after values
        /// a part may lack).</summary>
        public static double? ConvertFromAutoCAD(this double value) => value * PropUnitConverter.DistanceUnitToInternalConversion;

        public static double? ConvertFromAutoCAD(this double? value) => value * PropUnitConverter.DistanceUnitToInternalConversion;

        /// <summary>A drawing point in the shown coordinate unit.</summary>
        public static Point3d ConvertFromAutoCAD(this Point3d point)
        {
            double factor = PropUnitConverter.CoordinateUnitToInternalConversion;
            return new Point3d(point.X * factor, point.Y * factor, point.Z * factor);
        }

        /// <summary>A shown distance back in drawing units.</summary>
        public static double ConvertToAutoCAD(this double value) => value / PropUnitConverter.DistanceUnitToInternalConversion;

        /// <summary>A shown distance typed as text, in drawing units; NaN when the text is no number.</summary>
        public static double ConvertToAutoCAD(this string value)
        {
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) &&
                !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
            {
                return double.NaN;
            }
            return number.ConvertToAutoCAD();
        }

        /// <summary>A size in drawing units, in millimetres (nullable, as ConvertFromAutoCAD).</summary>
        public static double? ToMillimeter(this double value) => ((double?)value).ToMillimeter();

        public static double? ToMillimeter(this double? value) =>
            value * PropUnitConverter.DimensionUnitToInternalConversion * UnitsConverter.GetConversionFactor(PropUnitConverter.DimensionUnit, UnitsValue.Millimeters);
    }
}

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// A structure's connected pipes as edges. It stands outside the namespace of the part extensions, so that
    /// part.Edge (the pipe itself) and part.Edge(index) are told apart.
    /// </summary>
    public static class PipePlannerNodeExtensions
    {
        /// <summary>The structure's connected pipe at that position (from 1) as an edge; null when there is none.</summary>
        public static Classes.PipeEdge Edge(this DBObject part, int index)
        {
            if (!(part is Structure structure) || index < 1 || index > structure.ConnectedPipesCount) return null;
            return new Classes.PipeEdge((Pipe)structure.GetConnectedPipe(index - 1).GetObject(OpenMode.ForRead));
        }
    }
}
