// Stand-in for Revit's Autodesk.Revit.DB.FamilyInstanceFilter: passes the instances of one family type.
namespace Autodesk.Revit.DB
{
    public class FamilyInstanceFilter : ElementFilter
    {
        private readonly ElementId familySymbolId;

        public FamilyInstanceFilter(Document document, ElementId familySymbolId) { this.familySymbolId = familySymbolId; }

        protected override bool Passes(Element element) => !(element is ElementType) && element.TypeId == familySymbolId;
    }
}
