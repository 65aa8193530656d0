// Stand-in for Revit's Autodesk.Revit.DB.IConnector: a connector and where it is.
namespace Autodesk.Revit.DB
{
    public interface IConnector
    {
        XYZ Origin { get; }
    }
}
