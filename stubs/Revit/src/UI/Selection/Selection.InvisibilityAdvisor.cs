// Stand-in for Revit's Autodesk.Revit.UI.Selection.Selection (members InvisibilityAdvisor calls): a box the user drags, taken from the queued boxes (none left: the user pressed Esc).
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public partial class Selection
    {
        /// <summary>(Stand-in only) the boxes the user will drag, in order.</summary>
        public Queue<PickedBox> Boxes { get; } = new Queue<PickedBox>();

        public PickedBox PickBox(PickBoxStyle style, string statusPrompt)
        {
            if (Boxes.Count == 0) throw new Exceptions.OperationCanceledException("The user cancelled the pick.");
            return Boxes.Dequeue();
        }
    }
}
