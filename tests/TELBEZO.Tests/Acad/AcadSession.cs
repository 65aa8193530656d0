using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.StandIn;
using Xunit;

namespace TELBEZO.Tests.Acad
{
    /// <summary>Tests of the AutoCAD parts share the stand-in's one active document, so they run one at a time.</summary>
    [CollectionDefinition("Acad", DisableParallelization = true)]
    public class AcadCollection
    {
    }

    /// <summary>Opens a copy of a test drawing as the active document, with scripted answers; dialogs are answered and recorded.</summary>
    internal sealed class AcadSession : IDisposable
    {
        private readonly DialogAnswerer _answerer;

        internal AcadSession(string drawing, params string[] script)
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".json");
            File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Acad", drawing), Path);
            var s = new Script(script);
            Document = Session.Open(Path, s);
            _answerer = new DialogAnswerer(s.NextDialogAnswer, Dialogs.Add);
        }

        internal string Path { get; }
        internal Document Document { get; }
        internal List<string> Dialogs { get; } = new List<string>();

        public void Dispose()
        {
            _answerer.Dispose();
            Session.Close(Document);
            File.Delete(Path);
        }
    }
}
