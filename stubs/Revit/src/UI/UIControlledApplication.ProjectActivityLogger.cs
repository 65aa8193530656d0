// Stand-in for Revit's Autodesk.Revit.UI.UIControlledApplication: the session events an add-in subscribes to while Revit starts.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        /// <summary>The external applications loaded in the session, as the host lists them.</summary>
        public IList<IExternalApplication> LoadedApplications { get; } = new List<IExternalApplication>();

        public event EventHandler<Events.ApplicationClosingEventArgs> ApplicationClosing;

        public event EventHandler<Events.ViewActivatedEventArgs> ViewActivated;

        public event EventHandler<Events.ViewActivatingEventArgs> ViewActivating;

        public event EventHandler<Events.DialogBoxShowingEventArgs> DialogBoxShowing
        {
            add { m_uiapplication.DialogBoxShowing += value; }
            remove { m_uiapplication.DialogBoxShowing -= value; }
        }

        /// <summary>(Stand-in only) what Revit does at a session event: raises the event these arguments belong to.</summary>
        public void Raise(EventArgs args)
        {
            switch (args)
            {
                case Events.ApplicationClosingEventArgs a: ApplicationClosing?.Invoke(this, a); break;
                case Events.ViewActivatedEventArgs a: ViewActivated?.Invoke(this, a); break;
                case Events.ViewActivatingEventArgs a: ViewActivating?.Invoke(this, a); break;
                default: throw new ArgumentException("No event of the session takes " + args.GetType().Name + ".");
            }
        }
    }
}
