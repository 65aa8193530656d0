// Stand-in for Revit's Autodesk.Revit.UI.ContextualHelp: the F1 help of a ribbon item.
using System;

namespace Autodesk.Revit.UI
{
    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }

        public string HelpPath { get; }
    }
}
