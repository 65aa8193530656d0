/*
 * Lets hashed collections treat Revit XYZ points as equal when IsAlmostEqualTo holds, and pairs
 * that test with a hash built from rounded coordinate values.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    public class XYZEqualityComparer : IEqualityComparer<XYZ>
    {
        public bool Equals(XYZ p, XYZ q)
        {
            return p.IsAlmostEqualTo(q);
        }

        public int GetHashCode(XYZ p)
        {
            return string.Format("{0}.{1}.{2}", Math.Round(p.Y, 8), Math.Round(p.Y, 8), Math.Round(p.Y, 8)).GetHashCode();
        }
    }
}
