// Stand-in for Revit's Autodesk.Revit.Creation.Application: makes category sets and bindings.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public partial class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();

        public InstanceBinding NewInstanceBinding(CategorySet categories) => new InstanceBinding(categories);

        public TypeBinding NewTypeBinding(CategorySet categories) => new TypeBinding(categories);
    }
}
