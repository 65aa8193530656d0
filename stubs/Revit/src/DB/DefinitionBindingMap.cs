// Stand-in for Revit's Autodesk.Revit.DB.DefinitionBindingMap: the binding map of a document's project parameters (Document.ParameterBindings).
namespace Autodesk.Revit.DB
{
    public class DefinitionBindingMap : BindingMap
    {
        internal DefinitionBindingMap(Document document) : base(document) { }
    }
}
