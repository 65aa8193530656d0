// Stand-in for Revit's Autodesk.Revit.DB.XYZ: its coordinates by index (0 X, 1 Y, 2 Z), as ModelCompare reads them.
using System;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public double this[int index] => index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new ArgumentOutOfRangeException(nameof(index));
    }
}
