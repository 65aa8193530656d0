// Stand-in for Revit's Autodesk.Revit.DB.CADLinkType: the type of a CAD link or import (its file, through its external file reference).
namespace Autodesk.Revit.DB
{
    public class CADLinkType : ElementType
    {
    }
}
