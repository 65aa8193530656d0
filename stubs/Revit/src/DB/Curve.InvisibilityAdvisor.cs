// Stand-in for Revit's Autodesk.Revit.DB.Curve (members InvisibilityAdvisor calls): points along the curve.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public abstract partial class Curve
    {
        /// <summary>Points along the curve, ends included (a straight curve's two ends).</summary>
        public virtual IList<XYZ> Tessellate() => new List<XYZ> { GetEndPoint(0), GetEndPoint(1) };
    }
}
