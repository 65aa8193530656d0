// Stand-in for Revit's Autodesk.Revit.DB.ElementDesignOptionFilter: passes the elements of one design option
// (the invalid id: the main model).
namespace Autodesk.Revit.DB
{
    public class ElementDesignOptionFilter : ElementFilter
    {
        private readonly ElementId _designOptionId;

        public ElementDesignOptionFilter(ElementId designOptionId) { _designOptionId = designOptionId; }

        protected override bool Passes(Element element) => element.DesignOptionId == _designOptionId;
    }
}
