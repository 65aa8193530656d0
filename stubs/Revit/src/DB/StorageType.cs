// Stand-in for Revit's Autodesk.Revit.DB.StorageType: how a parameter stores its value.
using System;

namespace Autodesk.Revit.DB
{
    public enum StorageType
    {
        None = 0,
        Integer = 1,
        Double = 2,
        String = 3,
        ElementId = 4
    }
}
