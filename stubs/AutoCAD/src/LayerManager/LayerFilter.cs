// Stand-in for Autodesk.AutoCAD.LayerManager.LayerFilter: a named layer filter; the stand-in reads its
// FilterExpression as layer-name patterns ("C-*,V-ROAD", "*" and "?" wildcards; empty passes every layer).
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.LayerManager
{
    public class LayerFilter
    {
        public string Name { get; set; } = string.Empty;
        public string FilterExpression { get; set; } = string.Empty;
        public LayerFilterCollection NestedFilters { get; set; } = new LayerFilterCollection();

        public bool Filter(LayerTableRecord layer) =>
            string.IsNullOrWhiteSpace(FilterExpression) ||
            FilterExpression.Split(',').Any(p => Regex.IsMatch(layer.Name,
                "^" + Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase));
    }
}
