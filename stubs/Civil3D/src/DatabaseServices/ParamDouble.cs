// Stand-in for Autodesk.Civil.DatabaseServices.ParamDouble: a named number of a network rule.
namespace Autodesk.Civil.DatabaseServices
{
    public class ParamDouble
    {
        public string DisplayName { get; set; } = string.Empty;
        public double Value { get; set; }
    }
}
