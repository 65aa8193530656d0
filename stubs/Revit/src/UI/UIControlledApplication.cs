// Stand-in for Revit's Autodesk.Revit.UI.UIControlledApplication: the application as add-ins see it while Revit starts: version data and the ribbon, which records the tabs, panels and buttons added.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        private const string AddInsTabName = "Add-Ins";
        private readonly List<string> tabs = new List<string> { AddInsTabName };
        private readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        /// <summary>Made by the stand-in host for a running session.</summary>
        public UIControlledApplication(UIApplication uiApplication)
        {
            m_uiapplication = uiApplication;
            m_uiApplication_entry = uiApplication;
            ControlledApplication = new ApplicationServices.ControlledApplication(uiApplication.Application);
        }

        public ApplicationServices.ControlledApplication ControlledApplication { get; }

        /// <summary>The session, kept in a private field of this name as Revit does.</summary>
        private readonly UIApplication m_uiapplication;

        /// <summary>The session again, under the name other Revit versions keep it by (PlotterAndExporter reads it so).</summary>
        private readonly UIApplication m_uiApplication_entry;

        public string MainWindowHandle => IntPtr.Zero.ToString();

        public event EventHandler<Events.IdlingEventArgs> Idling
        {
            add { m_uiapplication.Idling += value; }
            remove { m_uiapplication.Idling -= value; }
        }

        public void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrWhiteSpace(tabName)) throw new Exceptions.ArgumentException("The tab name is empty.");
            if (tabs.Contains(tabName)) throw new Exceptions.ArgumentException("A tab named " + tabName + " already exists.");
            tabs.Add(tabName);
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(Tab.AddIns, panelName);

        public RibbonPanel CreateRibbonPanel(Tab tab, string panelName) => AddPanel(AddInsTabName, panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!tabs.Contains(tabName)) throw new Exceptions.ArgumentException("There is no tab named " + tabName + ".");
            return AddPanel(tabName, panelName);
        }

        public List<RibbonPanel> GetRibbonPanels() => GetRibbonPanels(Tab.AddIns);

        public List<RibbonPanel> GetRibbonPanels(Tab tab) => panels.Where(p => p.TabName == AddInsTabName).ToList();

        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            if (!tabs.Contains(tabName)) throw new Exceptions.ArgumentException("There is no tab named " + tabName + ".");
            return panels.Where(p => p.TabName == tabName).ToList();
        }

        /// <summary>(Stand-in only) the tabs of the ribbon, in the order they were made.</summary>
        public IList<string> GetRibbonTabNames() => tabs.ToList();

        private RibbonPanel AddPanel(string tabName, string panelName)
        {
            if (panels.Any(p => p.TabName == tabName && p.Name == panelName)) throw new Exceptions.ArgumentException("A panel named " + panelName + " is already on the tab " + tabName + ".");
            RibbonPanel panel = new RibbonPanel(panelName, tabName);
            panels.Add(panel);
            return panel;
        }
    }
}
