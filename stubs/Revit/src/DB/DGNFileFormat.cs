// Stand-in for Revit's Autodesk.Revit.DB.DGNFileFormat: the MicroStation file version of a DGN export.
namespace Autodesk.Revit.DB
{
    public enum DGNFileFormat { Default, V7, V8 }
}
