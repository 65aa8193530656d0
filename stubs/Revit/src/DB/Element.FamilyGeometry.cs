// Stand-in for Revit's Autodesk.Revit.DB.Element (members the family geometry calls): parameters by type id, geometry.
namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        public Parameter GetParameter(ForgeTypeId parameterTypeId)
        {
            foreach (Parameter parameter in Parameters)
            {
                if (parameterTypeId != null && parameter.ForgeParameterId == parameterTypeId.TypeId) { parameter.Element = this; return parameter; }
            }
            return null;
        }

        public GeometryElement get_Geometry(Options options) => BuildGeometry(options);

        internal virtual GeometryElement BuildGeometry(Options options) => null;
    }
}
