// Stand-in for Revit's Autodesk.Revit.DB.CADLinkType: the type of a CAD file linked or imported into the project.
namespace Autodesk.Revit.DB
{
    public class CADLinkType : ElementType
    {
    }
}
