// Stand-in for Revit's Autodesk.Revit.DB.InstanceBinding: binds a parameter to the instances of categories.
namespace Autodesk.Revit.DB
{
    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }
}
