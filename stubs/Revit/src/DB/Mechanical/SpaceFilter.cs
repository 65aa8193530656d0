// Stand-in for Revit's Autodesk.Revit.DB.Mechanical.SpaceFilter: passes the spaces.
using System;

namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is Space;
    }
}
