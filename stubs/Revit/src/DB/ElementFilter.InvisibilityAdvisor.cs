// Stand-in for Revit's Autodesk.Revit.DB.ElementFilter (members InvisibilityAdvisor calls): whether an element passes.
namespace Autodesk.Revit.DB
{
    public abstract partial class ElementFilter
    {
        public bool PassesFilter(Element element) => PassesElement(element);

        public bool PassesFilter(Document document, ElementId id)
        {
            Element element = document.GetElement(id);
            return element != null && PassesElement(element);
        }
    }
}
