// Stand-in for Revit's Autodesk.Revit.DB.LabelUtils (member SpreadsheetLink calls): a parameter group's label.
namespace Autodesk.Revit.DB
{
    public static partial class LabelUtils
    {
        /// <summary>The group's name without its "PG_" prefix, words split at underscores (for example "Identity Data").</summary>
        public static string GetLabelFor(BuiltInParameterGroup group)
        {
            string name = group.ToString();
            if (name.StartsWith("PG_", System.StringComparison.Ordinal)) name = name.Substring(3);
            return System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(name.Replace('_', ' ').ToLowerInvariant());
        }
    }
}
