// Stand-in for Revit's Autodesk.Revit.UI.PulldownButtonData: the data a pulldown button is made from.
using System;

namespace Autodesk.Revit.UI
{
    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }
}
