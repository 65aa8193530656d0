// Stand-in for Revit's Autodesk.Revit.ApplicationServices.ControlledApplication: the application as add-ins see it while Revit starts.
using System;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class ControlledApplication
    {
        internal ControlledApplication(Application application) { Application = application; }

        internal Application Application { get; }

        public string VersionNumber => Application.VersionNumber;

        public string VersionName => Application.VersionName;

        public string VersionBuild => Application.VersionBuild;

        public string SubVersionNumber => Application.SubVersionNumber;

        public LanguageType Language => Application.Language;

        public event EventHandler<DB.Events.DocumentChangedEventArgs> DocumentChanged
        {
            add { Application.DocumentChanged += value; }
            remove { Application.DocumentChanged -= value; }
        }

        public void WriteJournalComment(string comment, bool timeStamp) => Application.WriteJournalComment(comment, timeStamp);
    }
}
