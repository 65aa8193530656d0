using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.FamilyLoader;
using TELBEZO.Revit.FileReader;
using TELBEZO.Tests.Revit;
using TELBEZO.Util.LoggingTools;
using Xunit;
using Loader = TELBEZO.RET.FamilyLoader.FamilyLoader;

namespace TELBEZO.Tests.FamilyLoader
{
    /// <summary>
    /// The family loader on a stand-in project (Data/FamilyLoader) whose families come from a JSON family file.
    /// Its constructor stops at the file opener's key; the work behind it is reached with a loader made
    /// without its constructor.
    /// </summary>
    [Collection("Revit")]
    public class FamilyLoaderTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "familyloader_" + Guid.NewGuid().ToString("N"));
        private readonly Form form = new Form();

        private class Form : IForm
        {
            public bool Cancel { get; set; }
            public string StatusMessage { get; set; }
            public int StatusProgress { get; set; }
        }

        public FamilyLoaderTests()
        {
            Directory.CreateDirectory(folder);
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "FamilyLoader");
            foreach (string file in Directory.GetFiles(data)) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string project = Path.Combine(folder, "Project.json");
            File.WriteAllText(project, File.ReadAllText(project).Replace("%FOLDER%", folder.Replace("\\", "/")));
            Common.FileReadingFunctions = null;
        }

        public void Dispose()
        {
            Common.FileReadingFunctions = null;
            Directory.Delete(folder, true);
        }

        private Document OpenProject(string revitVersion)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application(revitVersion));
            Common.CommandData = new ExternalCommandData(session);
            return session.OpenAndActivateDocument(Path.Combine(folder, "Project.json")).Document;
        }

        private Loader LoaderBehindTheKeys()
        {
            Loader loader = (Loader)FormatterServices.GetUninitializedObject(typeof(Loader));
            typeof(Loader).GetField("_liveSyncForm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, form);
            return loader;
        }

        private static object Call(string method, params object[] arguments)
        {
            return typeof(Loader).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);
        }

        private static double Value(FamilySymbol symbol, string name) => (double)symbol.Parameters.First(p => p.Name == name).Value;

        [Fact]
        public void TheLoaderIsRefusedByTheFileOpenersKey()
        {
            OpenProject("2026");

            Exception refused = Assert.Throws<Exception>(() => new Loader(form));

            Assert.Equal("6212", refused.Message);
        }

        [Fact]
        public void ListingTheFamiliesStopsAtTheDashboardsAuthorization()
        {
            Document document = OpenProject("2026");

            Assert.Throws<UnauthorizedAccessException>(() => Loader.GetFamilyDisplayInfos(document));
        }

        [Fact]
        public void ReloadingFamiliesTakesNewParametersFromTheirFilesAndKeepsTheProjectsValues()
        {
            Document document = OpenProject("2026");

            bool result = LoaderBehindTheKeys().LoadFamiliesFromIds(document, new List<int> { 100, 200 }, false, out EventLoggingDSFunctions log);

            Assert.True(result);
            FamilySymbol type = (FamilySymbol)document.GetElement(new ElementId(101));
            Assert.Equal(0.9, Value(type, "Width"));
            Assert.Equal(2.1, Value(type, "Height"));
            Assert.DoesNotContain(type.Parameters, p => p.Name == "Swing");
            Assert.DoesNotContain(document.Elements.OfType<FamilySymbol>(), s => s.Name == "1000 x 2100");
            string[] events = log.EventLoggingDS.Event.Select(e => e.Message).ToArray();
            Assert.Contains("1 family type(s) loaded for family Door-Single.", events);
            Assert.Contains("Family Chair can't be reloaded because it has no file path.", events);
            Assert.Equal(100, form.StatusProgress);
            Assert.Equal("...Ready", form.StatusMessage);
        }

        [Fact]
        public void ReloadingFamiliesWithOverwriteTakesTheTypesAndValuesOfTheirFiles()
        {
            Document document = OpenProject("2026");

            bool result = LoaderBehindTheKeys().LoadFamiliesFromIds(document, new List<int> { 100 }, true, out EventLoggingDSFunctions log);

            Assert.True(result);
            Assert.Equal(0.91, Value((FamilySymbol)document.GetElement(new ElementId(101)), "Width"));
            Assert.Contains(document.Elements.OfType<FamilySymbol>(), s => s.Name == "1000 x 2100");
            Assert.DoesNotContain(log.EventLoggingDS.Event, e => e.SeverityID == (int)SeverityLevel.Error);
        }

        [Fact]
        public void LoadingOverAFamilyDeletesTheTypesTheLoadAddedWhenUnusedAreToGo()
        {
            Document document = OpenProject("2026");
            object[] read = { document, true, true, null, null };
            Call("ReadFamilyInfoFromDocument", read);

            using (Transaction transaction = new Transaction(document, "load"))
            {
                transaction.Start();
                object[] load = { document, document.PathName, Path.Combine(folder, "Door-Single.rfa"), true, true, null, null, null };
                Call("LoadOrLoadSymbol", load);
                Family family = (Family)load[7];
                Assert.True((bool)load[5]);
                Assert.True((bool)load[6]);
                Assert.Equal(2, family.GetFamilySymbolIds().Count);

                int kept = (int)Call("DeleteNewFamilyTypes", true, read[4], family);

                Assert.Equal(1, kept);
                Assert.Equal(new[] { "900 x 2100" }, family.GetFamilySymbolIds().Select(id => document.GetElement(id).Name));
                Assert.Equal(0.91, Value((FamilySymbol)document.GetElement(new ElementId(101)), "Width"));
            }
        }

        [Fact]
        public void NothingIsLoadedWithoutBothAProjectAndAFamily()
        {
            OpenProject("2026");
            bool result = true;
            EventLoggingDSFunctions log = null;

            List<string> windows = RevitTestSupport.WithWindowsClosed(() =>
                result = LoaderBehindTheKeys().LoadFamilyFiles(new List<string> { Path.Combine(folder, "Model.rvt") }, new List<string>(),
                    true, false, true, false, false, false, false, false, false, out log));

            Assert.False(result);
            Assert.Contains(windows, w => w.StartsWith("RET Family Loader"));
            Assert.Empty(log.EventLoggingDS.Event);
        }

        [Fact]
        public void AProjectSavedByANewerRevitIsReportedAndSkipped()
        {
            OpenProject("2018");
            // The file reader behind its key: made without its constructor, its engine set.
            RevitFileReadingFunctions reader = (RevitFileReadingFunctions)FormatterServices.GetUninitializedObject(typeof(RevitFileReadingFunctions));
            Type engine = typeof(RevitFileReadingFunctions).Assembly.GetType("TELBEZO.Revit.FileReader.RevitFileReadingEngine");
            typeof(RevitFileReadingFunctions).GetField("_RevitFileReadingEngine", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(reader, Activator.CreateInstance(engine, true));
            Common.FileReadingFunctions = reader;
            string model = Path.Combine(folder, "Model.rvt");

            bool result = LoaderBehindTheKeys().LoadFamilyFiles(new List<string> { model }, new List<string> { Path.Combine(folder, "Door-Single.rfa") },
                true, false, true, false, false, false, false, false, false, out EventLoggingDSFunctions log);

            Assert.True(result);
            Assert.Contains(log.EventLoggingDS.Event, e => e.SeverityID == (int)SeverityLevel.Error && e.Message.Contains("was not created in Revit 2011 or above") && e.Message.Contains(model));
            Assert.Contains(log.EventLoggingDS.Event, e => e.Message.EndsWith("Number of families successfully processed: 0."));
        }
    }
}
