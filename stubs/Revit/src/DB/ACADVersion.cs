// Stand-in for Revit's Autodesk.Revit.DB.ACADVersion: the AutoCAD file version of a DWG/DXF export.
namespace Autodesk.Revit.DB
{
    public enum ACADVersion { Default, R2000, R2004, R2007, R2010, R2013, R2018 }
}
