// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartSize: one size of a part family, known by its description.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PartSize : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Description { get; set; } = string.Empty;
    }
}
