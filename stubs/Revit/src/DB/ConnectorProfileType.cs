// Stand-in for Revit's Autodesk.Revit.DB.ConnectorProfileType: the shape of a connector.
namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType
    {
        Invalid,
        Round,
        Rectangular,
        Oval
    }
}
