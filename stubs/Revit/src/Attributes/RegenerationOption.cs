// Stand-in for Revit's Autodesk.Revit.Attributes.RegenerationOption: how a command regenerates.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum RegenerationOption
    {
        Manual = 1
    }
}
