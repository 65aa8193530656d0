// Stand-in for Revit's Autodesk.Revit.DB.ModelUpdatesStatus: how an element of a workshared model stands to its central model.
namespace Autodesk.Revit.DB
{
    public enum ModelUpdatesStatus
    {
        CurrentWithCentral,
        UpdatedInCentral,
        DeletedInCentral,
        NotYetInCentral
    }
}
