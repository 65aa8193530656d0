// Stand-in for Revit's Autodesk.Revit.UI.RibbonItemData: the data a ribbon item is made from.
using System;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }

        public string Name { get; }

        public string ToolTip { get; set; }

        public string LongDescription { get; set; }

        public ImageSource ToolTipImage { get; set; }

        internal ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp contextualHelp) { ContextualHelp = contextualHelp; }
    }
}
