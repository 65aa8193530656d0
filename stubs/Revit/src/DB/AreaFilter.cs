// Stand-in for Revit's Autodesk.Revit.DB.AreaFilter: passes the areas.
using System;

namespace Autodesk.Revit.DB
{
    public class AreaFilter : ElementFilter
    {
        protected override bool Passes(Element element) => element is Area;
    }
}
