// Stand-in for Revit's Autodesk.Revit.DB.ElementParameterFilter: passes elements whose parameters pass a rule.
namespace Autodesk.Revit.DB
{
    public partial class ElementParameterFilter : ElementFilter
    {
        private readonly FilterRule rule;

        public ElementParameterFilter(FilterRule rule) { this.rule = rule; }

        protected override bool Passes(Element element) => rule.ElementPasses(element);
    }
}
