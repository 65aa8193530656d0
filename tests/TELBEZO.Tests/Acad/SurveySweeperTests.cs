using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.SurveySweeper;
using TELBEZO.Products.Data;
using Xunit;

namespace TELBEZO.Tests.Acad
{
    /// <summary>SDSW's work behind its host and licence checks, on a stand-in drawing with an open survey project.</summary>
    [Collection("Acad")]
    public class SurveySweeperTests
    {
        private static bool IsErased(AcadSession s, long handle) =>
            s.Document.Database.GetObjectId(false, new Handle(handle), 0).IsErased;

        private static SurveyProject Project(AcadSession s)
        {
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
                return (SurveyProject)t.GetObject(s.Document.Database.GetObjectId(false, new Handle(10), 0), OpenMode.ForRead);
        }

        [Fact]
        public void HostCheck_RefusesEveryReleaseButTheSupportedOne_AndTheErrorDialogGivesTheHostVersion()
        {
            // The product data the add-in ships beside it (the tests' folder may hold another product's).
            FieldInfo productData = typeof(Common).GetField("productDeploymentData", BindingFlags.NonPublic | BindingFlags.Static);
            productData.SetValue(null, ProductDeploymentData.LoadFromProductFolder("AUTHORIZATION-KEY-PLACEHOLDER",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../145_TELBEZOCIMSurveySweeper")));
            Version version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            try
            {
                using (var s = new AcadSession("survey.json", "dialog: OK"))
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = new Version(25, 0, 0, 0);
                    Common.VerifyHostVersion();
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = new Version(24, 3, 0, 0);
                    Exception refused = Assert.Throws<Exception>(() => Common.VerifyHostVersion());

                    Common.ShowExceptionDialog(refused, "host", null);

                    Assert.Contains("Survey Sweeper 24.3.", refused.Message);
                    Assert.Contains("version number: 24.3\n", Assert.Single(s.Dialogs).Replace("\r", ""));
                }
            }
            finally
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = version;
                productData.SetValue(null, null);
            }
        }

        [Fact]
        public void PickFirstPoints_AreRemovedFromDrawingAndSurveyProject_WhenConfirmed()
        {
            using (var s = new AcadSession("survey.json", "pickfirst: 100 101", "dialog: Yes"))
            {
                new Commands().Sweep();

                Assert.Single(s.Dialogs);
                Assert.True(IsErased(s, 100));
                Assert.True(IsErased(s, 101));
                Assert.False(IsErased(s, 102));
                Assert.Empty(Project(s).PointNumbers);
            }
        }

        [Fact]
        public void DecliningTheQuestion_KeepsEverything()
        {
            using (var s = new AcadSession("survey.json", "pickfirst: 100", "dialog: No"))
            {
                new Commands().Sweep();

                Assert.False(IsErased(s, 100));
                Assert.Equal(new[] { 1, 2 }, Project(s).PointNumbers);
            }
        }

        [Fact]
        public void Selection_TakesOnlyPointsAndFigures()
        {
            using (var s = new AcadSession("survey.json", "101 120", "dialog: Yes"))
            {
                new Commands().Sweep();

                Assert.Contains("1 were filtered out", s.Document.Editor.Output.ToString());
                Assert.True(IsErased(s, 101));
                Assert.False(IsErased(s, 120));
                Assert.Equal(new[] { 1 }, Project(s).PointNumbers);
            }
        }

        [Fact]
        public void CancelledSelection_DoesNothing()
        {
            using (var s = new AcadSession("survey.json"))
            {
                new Commands().Sweep();

                Assert.Empty(s.Dialogs);
                Assert.False(IsErased(s, 100));
            }
        }

        [Fact]
        public void PointMissingFromSurveyProject_IsWarnedAbout_AndNothingGoesWhenDeclined()
        {
            using (var s = new AcadSession("survey.json", "pickfirst: 100 102", "dialog: No"))
            {
                new Commands().Sweep();

                Assert.Single(s.Dialogs);
                Assert.Contains("1202", s.Dialogs[0]);
                Assert.False(IsErased(s, 100));
                Assert.False(IsErased(s, 102));
            }
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void ClosedOrReadOnlySurveyProject_IsReported_AndNothingIsRemoved(bool open, bool readOnly)
        {
            using (var s = new AcadSession("survey.json", "pickfirst: 100", "dialog: OK"))
            {
                var project = Project(s);
                project.Open = open;
                project.ReadOnly = readOnly;

                new Commands().Sweep();

                Assert.Single(s.Dialogs);
                Assert.Contains("1572", s.Dialogs[0]);
                Assert.False(IsErased(s, 100));
            }
        }

        [Fact]
        public void SurveyFigureId_IsNotReadWithTheStandInHiddenStrings()
        {
            // The figure's survey id is read from the ObjectId's text once two hidden strings are
            // cut out of it; with stand-in texts they are not, so the parse fails and the whole
            // sweep stops before anything is removed.
            using (var s = new AcadSession("survey.json", "pickfirst: 110"))
            {
                Assert.Throws<FormatException>(() => new Commands().Sweep());
                Assert.False(IsErased(s, 110));
                Assert.Equal(new long[] { 110 }, Project(s).FigureIds);
            }
        }
    }
}
