// Stand-in for Revit's Autodesk.Revit.UI.UIApplication (members RevisionManager calls): posting a Revit command, which Revit runs once control returns to it.
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>(Stand-in only) the commands posted so far, in order.</summary>
        public List<RevitCommandId> PostedCommands { get; } = new List<RevitCommandId>();

        public void PostCommand(RevitCommandId commandId) => PostedCommands.Add(commandId);
    }
}
