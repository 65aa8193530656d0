// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxXYZ: a box around an element.
using System;

namespace Autodesk.Revit.DB
{
    public partial class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;

        public XYZ Max { get; set; } = XYZ.Zero;
    }
}
