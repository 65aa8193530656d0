using System;
using System.Linq;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.Base;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Exceptions;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.Acad
{
    /// <summary>The shared Civil 3D library: the add-in's host check and the data-source providers' filtering of a stand-in drawing.</summary>
    [Collection("Acad")]
    public class C3DSharedTests
    {
        private static CivilAddIn AddIn(CivilEnvironment civil)
        {
            // A release build's AddInEnvironment reads the product data, whose key check refuses the
            // add-in's key, so the check runs on an environment left unmade.
            var env = (AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(AddInEnvironment));
            return new CivilAddIn(env, civil, new NoHandler(), null);
        }

        private sealed class NoHandler : IExceptionHandler
        {
            public void Show(Exception ex, string actionBeingTaken, System.Windows.Forms.IWin32Window ownerWindow = null) => throw ex;
            public void Show(Exception ex, string actionBeingTaken, string title, System.Windows.Forms.IWin32Window ownerWindow = null) => throw ex;
        }

        [Fact]
        public void ValidateEnvironment_PassesOnTheHostItWasMadeFor_AndRefusesAnother()
        {
            var civil = new CivilEnvironment(AcadApp.Version);
            var addIn = AddIn(civil);
            addIn.ValidateEnvironment();

            civil.CivilVersionMinor = "3";
            var ex = Assert.Throws<Exception>(() => addIn.ValidateEnvironment());
            Assert.Contains($"Civil 3D {civil.VersionNumber}.x However, you use {AcadApp.Version.Major}.3.", ex.Message);
        }

        private static Handle[] Filter(DataSourceProvider provider, FilterSettings settings)
        {
            using (var s = new AcadSession("filter.json"))
            {
                var db = s.Document.Database;
                using (var t = db.TransactionManager.StartTransaction())
                    return provider.GetFilteredIds(db, t, settings).Select(id => id.Handle).OrderBy(h => h.Value).ToArray();
            }
        }

        [Fact]
        public void LineProvider_KeepsLinesOfIncludedLayers_ButNotExcludedOrZeroLengthOnes()
        {
            var settings = new FilterSettings();
            settings.Layer.Include = "C-*";
            settings.Layer.Exclude = "c-temp*";

            Assert.Equal(new[] { new Handle(120) }, Filter(new LineProvider(), settings));
        }

        [Fact]
        public void FeatureLineProviders_GiveAPickedLinesLayerAsCriteria()
        {
            using (var s = new AcadSession("filter.json"))
            {
                var db = s.Document.Database;
                var line = db.GetObjectId(false, new Handle(120), 0);
                using (var t = db.TransactionManager.StartTransaction())
                {
                    Assert.Equal("C-ROAD", new FeatureLineProvider().GetFilterCriteria(db, t, line).Layer);
                    Assert.Equal("C-ROAD", new FeatureLineSurveyFigureAndPolylineProvider().GetFilterCriteria(db, t, line).Layer);
                }
            }
        }

        [Fact]
        public void NoCriteria_SelectsNothing()
        {
            Assert.Empty(Filter(new LineProvider(), new FilterSettings()));
        }

        [Fact]
        public void PointProviders_SplitSurveyFromCogoPoints_AndFilterByDescriptionAndGroup()
        {
            var byDesc = new FilterSettings();
            byDesc.RawDesc.Include = "EP, MH, T?";
            Assert.Equal(new[] { new Handle(101), new Handle(102) }, Filter(new CogoPointProvider(), byDesc));

            var byGroup = new FilterSettings();
            byGroup.PointGroup.Include = "topo";
            Assert.Equal(new[] { new Handle(100) }, Filter(new SurveyPointProvider(), byGroup));
            Assert.Equal(new[] { new Handle(102) }, Filter(new CogoPointProvider(), byGroup));
        }
    }
}
