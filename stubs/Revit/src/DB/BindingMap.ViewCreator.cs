// Stand-in for Revit's Autodesk.Revit.DB.BindingMap (member ViewCreator calls): binding under a parameter group given by
// its older enum.
namespace Autodesk.Revit.DB
{
    public partial class BindingMap
    {
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
            => Insert(key, item, BuiltInParameterGroups.ToGroupTypeId(parameterGroup));
    }
}
