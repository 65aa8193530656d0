// Stand-in for Revit's Autodesk.Revit.UI.Tab: the built-in ribbon tabs.
using System;

namespace Autodesk.Revit.UI
{
    public enum Tab
    {
        AddIns = 0,
        Analyze = 1
    }
}
