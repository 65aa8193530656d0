using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.RevisionManager;
using Xunit;
using Rm = TELBEZO.RET.RevisionManager.RevisionManager;

namespace TELBEZO.Tests.RevisionManager
{
    /// <summary>
    /// RevisionManager on a stand-in project with a linked model: its command up to where it stops, then the
    /// revision rules behind the licence check (loading sheets, revisions and clouds; applying sheet and cloud changes).
    /// </summary>
    [Collection("Revit")]
    public class RevisionManagerTests
    {
        private readonly UIApplication session;
        private readonly Document document;

        public RevisionManagerTests()
        {
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            document = session.OpenAndActivateDocument(Copy("Project.json")).Document;
            session.Application.OpenDocumentFile(Copy("Site.json"));
            session.Application.OpenDocumentFile(Copy("Other.json"));
            // The settings file lives in a folder named through Common; the settings are given here instead.
            typeof(UserSettings).GetField("userSettings", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new UserSettings { StartupCloudVisibilityRetrieval = StartupCloudVisibilityRetrieval.Always });
        }

        private static string Copy(string file)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "RevisionManager", file), copy);
            return copy;
        }

        private T Get<T>(int id) where T : Element => (T)document.GetElement(new ElementId(id));

        private static RevisionCloudData Cloud(DocumentRevisionInfo info, int id) =>
            info.Revisions.SelectMany(r => r.GetClouds()).Single(c => c.Id.IntegerValue == id);

        [Fact]
        public void CommandStopsBeforeTheLicenceCheckAtTheHiddenProductId()
        {
            IExternalCommand command = (IExternalCommand)typeof(UserSettings).Assembly.CreateInstance("TELBEZO.RET.RevisionManager.Command");
            string message = string.Empty;

            Result result = command.Execute(new ExternalCommandData(session), ref message, new ElementSet());

            // Common's product id is a hidden string; its stand-in text ("2122") is no Guid, so Common cannot start.
            Assert.Equal(Result.Failed, result);
            Assert.Equal("The type initializer for 'TELBEZO.RET.RevisionManager.Common' threw an exception.", message);
        }

        [Fact]
        public void LoadingReadsHostAndLinkedModelsSheetsAndClouds()
        {
            RevisionInfo info = Rm.LoadRevisionInfo(document);

            Assert.Equal(new[] { "Host Model", "Site" }, info.Documents.Select(d => d.Label));
            Assert.Equal(new List<int> { 1, 2, 3 }, info.GetSequenceNumbers());
            DocumentRevisionInfo host = info.Documents[0];
            RevisionCloudData cloud = Cloud(host, 30);
            // The mark is the cloud's Mark parameter, the one the changes are written to, not its revision number.
            Assert.Equal("M1", cloud.Mark);
            Assert.Equal(2, cloud.GetVisibilities().Count);
            Assert.True(cloud.GetVisibilities()[1].GetIsHiddenInView());
            Assert.Equal(new List<string> { "A101" }, cloud.GetSortedSheetNumbers());
            // The temporary unhide is rolled back: the cloud stays hidden in the dependent view.
            Assert.True(document.GetElement(new ElementId(30)).IsHidden(Get<View>(5)));

            SheetData details = host.Sheets.Single(s => s.Number == "A102");
            Assert.Equal(3, details.GetCurrentRevision().GetSequence());
            SheetRevisionApplication byHand = details.GetRevisionApplications().Single(a => a.GetRevision().GetSequence() == 2);
            Assert.True(byHand.IsIncluded());
            Assert.False(byHand.IsSheetRevision());
            Assert.False(details.GetRevisionApplications().Single(a => a.GetRevision().GetSequence() == 1).IsIncluded());
        }

        [Fact]
        public void SheetRevisionsAreReplacedBySequenceNumber()
        {
            bool applied = Rm.ApplyRevisionChanges(document, new Dictionary<int, List<int>> { { 2, new List<int> { 2, 9 } } }, new List<RevisionCloudData>());

            Assert.True(applied);
            Assert.Equal(new[] { new ElementId(21) }, Get<ViewSheet>(2).GetAdditionalRevisionIds());
            Assert.Equal(new[] { new ElementId(21) }, Get<ViewSheet>(3).GetAdditionalRevisionIds());
        }

        [Fact]
        public void CloudChangesMoveWriteHideAndDelete()
        {
            DocumentRevisionInfo host = Rm.LoadRevisionInfo(document).Documents[0];
            RevisionCloudData moved = Cloud(host, 30);
            moved.SetRevision(host.Revisions.Single(r => r.GetSequence() == 2));
            moved.Mark = "M9";
            moved.Comments = "Checked";
            moved.SetFirstVisibilityValid(true);
            RevisionCloudData removed = Cloud(host, 31);
            removed.SetIsExcluded(true);

            Assert.True(Rm.ApplyRevisionChanges(document, new Dictionary<int, List<int>>(), new List<RevisionCloudData> { moved, removed }));

            RevisionCloud cloud = Get<RevisionCloud>(30);
            Assert.Equal(new ElementId(21), cloud.RevisionId);
            Assert.Equal("M9", cloud.get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString());
            Assert.Equal("Checked", cloud.get_Parameter(BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).AsString());
            Assert.True(cloud.IsHidden(Get<View>(1)));
            Assert.True(Get<Revision>(20).Issued);
            Assert.False(Get<Revision>(21).Issued);
            Assert.Null(document.GetElement(new ElementId(31)));
            // The issued revision of a deleted cloud gets its Issued flag back.
            Assert.True(Get<Revision>(22).Issued);
        }

        [Fact]
        public void ReloadDropsDeletedCloudsAndRereadsTheRest()
        {
            RevisionInfo info = Rm.LoadRevisionInfo(document);
            using (Transaction t = new Transaction(document, "Edit"))
            {
                t.Start();
                document.Delete(new ElementId(31));
                Get<RevisionCloud>(30).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).Set("M1a");
                t.Commit();
            }

            Rm.ApplyRevisionInfo(document, info);

            DocumentRevisionInfo host = info.Documents[0];
            Assert.Empty(host.Revisions.Single(r => r.GetSequence() == 3).GetClouds());
            Assert.Equal("M1a", Cloud(host, 30).Mark);
        }
    }
}
