using System;
using System.Linq;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Pairs a surface's display name with its drawing handle, so a selection can be traced back to
    /// the surface.
    /// </summary>
    public class ComboBoxItemSurface
    {
        public string SurfaceName { get; set; }

        public Autodesk.AutoCAD.DatabaseServices.Handle SurfaceHandle { get; set; }
    }

    public static class EnumHelper
    {
        /// <summary>
        /// Returns the DescriptionAttribute text when the enum field has one. Otherwise it builds a
        /// title-cased name from the value, with underscores turned into spaces, so BEND_ANGLE
        /// becomes "Bend Angle". Casing follows the current culture.
        /// </summary>
        public static string Description(this Enum value)
        {
            object[] attributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (attributes.Any())
            {
                return (attributes.First() as System.ComponentModel.DescriptionAttribute).Description;
            }

            System.Globalization.TextInfo ti = System.Globalization.CultureInfo.CurrentCulture.TextInfo;
            return ti.ToTitleCase(ti.ToLower(value.ToString().Replace("_", " ")));
        }

        /// <summary>
        /// Returns one entry per enum value, for binding to dropdowns. Passing a type that is not
        /// an enum throws ArgumentException.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            if (!t.IsEnum)
            {
                throw new ArgumentException("t must be an enum type");
            }

            // ToList builds the list immediately, so descriptions are computed once rather than on
            // every enumeration.
            return Enum.GetValues(t).Cast<Enum>().Select(e => new ValueDescription() { Value = e, Description = e.Description() }).ToList();
        }
    }
}
