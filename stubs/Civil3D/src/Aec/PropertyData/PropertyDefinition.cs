// Stand-in for Autodesk.Aec.PropertyData.DatabaseServices.PropertyDefinition: one property of a property set definition,
// its name and its id (the index of its value in a PropertySet's Values).
namespace Autodesk.Aec.PropertyData.DatabaseServices
{
    public class PropertyDefinition
    {
        public string Name { get; set; } = string.Empty;
        public int Id { get; set; }
    }
}
