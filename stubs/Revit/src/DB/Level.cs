// Stand-in for Revit's Autodesk.Revit.DB.Level: a level.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Level : Element
    {
        public double Elevation { get; set; }
    }
}
