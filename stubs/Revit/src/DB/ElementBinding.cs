// Stand-in for Revit's Autodesk.Revit.DB.ElementBinding: a binding of a parameter to the elements of some categories.
namespace Autodesk.Revit.DB
{
    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories) { Categories = categories ?? new CategorySet(); }

        public CategorySet Categories { get; set; }
    }
}
