// Stand-in for Autodesk.Civil.DatabaseServices.Styles.PartsList: a pipe network's parts list; the parts it offers are
// the parts it owns (Part.GetAvailableParts).
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public class PartsList : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
    }
}
