// Stand-in for Revit's Autodesk.Revit.DB.BasePoint: the project base point or (shared) the survey point; its coordinates are its parameters.
namespace Autodesk.Revit.DB
{
    public partial class BasePoint : Element
    {
        public bool IsShared { get; set; }
    }
}
