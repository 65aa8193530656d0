// Stand-in for Revit's Autodesk.Revit.UI.ContextualHelpType: the kinds of contextual help.
using System;

namespace Autodesk.Revit.UI
{
    public enum ContextualHelpType
    {
        None = 0,
        Url = 1,
        ChmFile = 2,
        ContextId = 3
    }
}
