// Stand-in for Revit's Autodesk.Revit.DB.ExternalDefinitionCreationOptions (member OccupantFlowAnalyzer calls): the
// older constructor taking a parameter type, given as the spec it stands for.
namespace Autodesk.Revit.DB
{
    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type) : this(name, ToSpec(type)) { }

        private static ForgeTypeId ToSpec(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Length: return SpecTypeId.Length;
                case ParameterType.Area: return SpecTypeId.Area;
                case ParameterType.Volume: return SpecTypeId.Volume;
                case ParameterType.Angle: return SpecTypeId.Angle;
                case ParameterType.Integer: return SpecTypeId.Int.Integer;
                case ParameterType.YesNo: return SpecTypeId.Boolean.YesNo;
                case ParameterType.Text: return SpecTypeId.String.Text;
                case ParameterType.URL: return SpecTypeId.String.Url;
                case ParameterType.Number: return SpecTypeId.Number;
                default: throw new Exceptions.ArgumentException("The stand-in has no spec for the parameter type " + type + ".");
            }
        }
    }
}
