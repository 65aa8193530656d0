// Stand-in for Revit's Autodesk.Revit.DB.Definition (members FireRating calls): the older parameter type, made from how
// the stand-in parameter stores its value (text, whole number, number or element).
namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public ParameterType ParameterType { get; internal set; }

        internal static ParameterType ParameterTypeOf(StorageType storageType)
        {
            switch (storageType)
            {
                case StorageType.String: return ParameterType.Text;
                case StorageType.Integer: return ParameterType.Integer;
                case StorageType.Double: return ParameterType.Number;
                default: return ParameterType.Invalid;
            }
        }
    }
}
