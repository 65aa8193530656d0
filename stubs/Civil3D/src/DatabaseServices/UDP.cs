// Stand-in for Autodesk.Civil.DatabaseServices.UDP: a user-defined property COGO points can carry (its name,
// description and default). The stand-in keeps each definition as an object of the drawing.
namespace Autodesk.Civil.DatabaseServices
{
    public class UDP : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public object DefaultValue { get; set; }
    }
}
