// Stand-in for Revit's Autodesk.Revit.UI.RibbonItem: an item on a ribbon panel.
using System;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonItem
    {
        internal RibbonItem(RibbonItemData data, RibbonItemType itemType)
        {
            Name = data.Name;
            ToolTip = data.ToolTip;
            LongDescription = data.LongDescription;
            ItemType = itemType;
            ContextualHelp = data.ContextualHelp;
        }

        public string Name { get; }

        public string ItemText { get; set; }

        public string ToolTip { get; set; }

        public string LongDescription { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public RibbonItemType ItemType { get; }

        internal ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp contextualHelp) { ContextualHelp = contextualHelp; }

        public ContextualHelp GetContextualHelp() => ContextualHelp;
    }
}
