// Stand-in for Revit's Autodesk.Revit.DB.Location: where an element stands; the stand-in keeps a point.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Location
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
