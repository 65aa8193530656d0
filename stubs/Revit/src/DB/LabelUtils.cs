// Stand-in for Revit's Autodesk.Revit.DB.LabelUtils: user-visible labels of ids.
namespace Autodesk.Revit.DB
{
    public static partial class LabelUtils
    {
        /// <summary>The category's name.</summary>
        public static string GetLabelFor(BuiltInCategory category) => Category.GetCategory(null, category).Name;

        /// <summary>The built-in parameter's name, words split at capitals and underscores (for example "Sheet Number").</summary>
        public static string GetLabelFor(BuiltInParameter parameter)
        {
            string name = System.Enum.IsDefined(typeof(BuiltInParameter), parameter) ? parameter.ToString() : ((int)parameter).ToString();
            return System.Globalization.CultureInfo.InvariantCulture.TextInfo.ToTitleCase(name.Replace('_', ' ').ToLowerInvariant());
        }

        /// <summary>The id's name between its namespace and its version, e.g. "length" for autodesk.spec.aec:length-2.0.0.</summary>
        public static string GetLabelForSpec(ForgeTypeId specTypeId)
        {
            string id = specTypeId?.TypeId ?? string.Empty;
            int colon = id.LastIndexOf(':'), dash = id.LastIndexOf('-');
            return id.Substring(colon + 1, (dash > colon ? dash : id.Length) - colon - 1);
        }
    }
}
