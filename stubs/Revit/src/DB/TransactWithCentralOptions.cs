// Stand-in for Revit's Autodesk.Revit.DB.TransactWithCentralOptions: options of an access to the central model.
namespace Autodesk.Revit.DB
{
    public class TransactWithCentralOptions
    {
    }
}
