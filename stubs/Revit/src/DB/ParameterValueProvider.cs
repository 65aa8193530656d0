// Stand-in for Revit's Autodesk.Revit.DB.ParameterValueProvider: reads one built-in parameter of an element for a filter rule.
namespace Autodesk.Revit.DB
{
    public class ParameterValueProvider
    {
        private readonly ElementId parameterId;

        public ParameterValueProvider(ElementId parameterId) { this.parameterId = parameterId; }

        internal Parameter GetParameter(Element element) => element.get_Parameter((BuiltInParameter)(int)parameterId.Value);
    }
}
