// Stand-in for Revit's Autodesk.Revit.DB.ParameterFilterElement: a view filter: the categories it applies to and one parameter rule (a parameter's value equals a text).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class ParameterFilterElement : FilterElement
    {
        public List<ElementId> CategoryIds { get; set; } = new List<ElementId>();

        /// <summary>The rule's parameter and value, as written in the document file (no rule: every element of the categories).</summary>
        public string RuleParameterName { get; set; }

        public string RuleValue { get; set; }

        public ElementFilter GetElementFilter() => new PredicateFilter(element =>
            element.Category != null && CategoryIds.Contains(element.Category.Id)
            && (string.IsNullOrEmpty(RuleParameterName) || (element.LookupParameter(RuleParameterName)?.AsValueString() ?? element.LookupParameter(RuleParameterName)?.AsString()) == RuleValue));
    }
}
