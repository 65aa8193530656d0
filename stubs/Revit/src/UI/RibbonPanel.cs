// Stand-in for Revit's Autodesk.Revit.UI.RibbonPanel: a panel of a ribbon tab, recording the items added to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(string name, string tabName)
        {
            Name = name;
            Title = name;
            TabName = tabName;
        }

        public string Name { get; }

        public string Title { get; set; }

        /// <summary>(Stand-in only) the tab this panel is on.</summary>
        public string TabName { get; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (items.Any(i => i.Name == itemData.Name)) throw new Exceptions.ArgumentException("An item named " + itemData.Name + " is already on the panel " + Name + ".");
            RibbonItem item = Create(itemData);
            items.Add(item);
            return item;
        }

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2) => AddStacked(item1, item2);

        public IList<RibbonItem> AddStackedItems(RibbonItemData item1, RibbonItemData item2, RibbonItemData item3) => AddStacked(item1, item2, item3);

        public void AddSeparator() { }

        public IList<RibbonItem> GetItems() => items.ToList();

        private IList<RibbonItem> AddStacked(params RibbonItemData[] data) => data.Select(AddItem).ToList();

        private static RibbonItem Create(RibbonItemData itemData)
        {
            if (itemData is PushButtonData push) return new PushButton(push);
            if (itemData is PulldownButtonData pulldown) return new PulldownButton(pulldown);
            throw new Exceptions.ArgumentException("This kind of ribbon item is not supported.");
        }
    }
}
