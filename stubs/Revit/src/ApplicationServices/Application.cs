// Stand-in for Revit's Autodesk.Revit.ApplicationServices.Application: the application: version data, the journal, and the document-changed event.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        private readonly List<string> journalComments = new List<string>();

        /// <summary>Version data as the stand-in host gives them, e.g. "2026".</summary>
        public Application(string versionNumber)
        {
            VersionNumber = versionNumber;
            VersionName = "Autodesk Revit " + versionNumber;
            VersionBuild = versionNumber + "0000_0000(x64)";
            SubVersionNumber = versionNumber + ".0";
        }

        public string VersionNumber { get; }

        public string VersionName { get; }

        public string VersionBuild { get; }

        public string SubVersionNumber { get; }

        public LanguageType Language { get; set; } = LanguageType.English_USA;

        public string Username { get; set; } = Environment.UserName;

        public event EventHandler<DB.Events.DocumentChangedEventArgs> DocumentChanged;

        public void WriteJournalComment(string comment, bool timeStamp)
        {
            journalComments.Add(timeStamp ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + comment : comment);
        }

        /// <summary>(Stand-in only) the comments written to the journal.</summary>
        public IList<string> GetJournalComments() => journalComments.AsReadOnly();

        internal void OnDocumentChanged(DB.Events.DocumentChangedEventArgs args) => DocumentChanged?.Invoke(this, args);
    }
}
