// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition: one property of a property set definition.
namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyDefinition
    {
        public string Name { get; set; } = string.Empty;
    }
}
