// Stand-in for Revit's Autodesk.Revit.DB.Arc (members InvisibilityAdvisor calls): points along the arc.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Arc
    {
        /// <summary>Sixteen steps along the arc.</summary>
        public override IList<XYZ> Tessellate()
        {
            List<XYZ> points = new List<XYZ>();
            for (int i = 0; i <= 16; i++)
            {
                double angle = StartAngle + (EndAngle - StartAngle) * i / 16;
                points.Add(Center.Add(XDirection.Multiply(Radius * Math.Cos(angle))).Add(YDirection.Multiply(Radius * Math.Sin(angle))));
            }
            return points;
        }
    }
}
