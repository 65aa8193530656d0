// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.Space: an MEP space.
using System;

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : SpatialElement
    {
    }
}
