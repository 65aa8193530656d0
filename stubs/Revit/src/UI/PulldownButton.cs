// Stand-in for Revit's Autodesk.Revit.UI.PulldownButton: a pulldown button holding push buttons.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public class PulldownButton : RibbonButton
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal PulldownButton(PulldownButtonData data) : base(data, RibbonItemType.PulldownButton) { }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            if (items.OfType<PushButton>().Any(b => b.Name == buttonData.Name)) throw new Exceptions.ArgumentException("A button named " + buttonData.Name + " is already in the pulldown.");
            PushButton button = new PushButton(buttonData);
            items.Add(button);
            return button;
        }

        public void AddSeparator() { }

        public IList<PushButton> GetItems() => items.OfType<PushButton>().ToList();
    }
}
