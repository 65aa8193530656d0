// Stand-in for Revit's Autodesk.Revit.DB.RevitLinkType: the type of a linked Revit model; its name is the link's file name.
namespace Autodesk.Revit.DB
{
    public partial class RevitLinkType : ElementType
    {
    }
}
