// Stand-in for Revit's Autodesk.Revit.DB.TypeBinding: binds a parameter to the types of categories.
namespace Autodesk.Revit.DB
{
    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }
}
