// Stand-in for Revit's Autodesk.Revit.UI.ExternalCommandData: what a command is given: the UI application and the journal data.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class ExternalCommandData
    {
        /// <summary>Made by the stand-in host when it pushes a button.</summary>
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }

        public IDictionary<string, string> JournalData { get; set; } = new Dictionary<string, string>();

        public View View => Application?.ActiveUIDocument?.ActiveView;
    }
}
