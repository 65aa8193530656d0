using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.AutoGrader
{
    /// <summary>
    /// The AutoGrader engine's station and site helpers, on the stand-in drawing of <see cref="AutoGraderTests"/>: an open
    /// curb feature line along X over 0..100.
    /// </summary>
    [Collection("Acad")]
    public class AutoGraderEngine1Tests
    {
        private static readonly Type Engine = typeof(Commands).Assembly.GetType("TELBEZO.CIM.AutoGrader.AutoGrader");

        private static Database Db => AcadApp.DocumentManager.MdiActiveDocument.Database;

        private static AcadSession Open() => AutoGraderTests.Open(new ShownExceptions());

        private static object Call(string name, params object[] args)
        {
            try { return Engine.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        private static StationOptionSettingsWrapper Stations(double interval, params long[] crossingLines) =>
            new StationOptionSettingsWrapper(new StationOptionSettings
            {
                Intervals = interval,
                AddStationsAtIntersections = true,
                AddStationsBetweenLines = true,
                FilterSettings = new TELBEZO.C3D.Shared.Classes.FilterSettings { ManuallySelectedObjects = crossingLines.Select(h => new Handle(h)).ToList() },
                ParentLineStationObjects = new ObservableCollection<ParentLineStationObject> { new ParentLineStationObject { ParentLineHandle = new Handle(20) } }
            });

        /// <summary>A feature line across the curb, starting on it at the given station.</summary>
        private static long CrossingLine(double station)
        {
            using (var t = Db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)t.GetObject(Db.CurrentSpaceId, OpenMode.ForWrite);
                var polyline = new Polyline();
                polyline.AddVertexAt(0, new Point2d(station, 0), 0, 0, 0);
                polyline.AddVertexAt(1, new Point2d(station, 10), 0, 0, 0);
                space.AppendEntity(polyline);
                t.AddNewlyCreatedDBObject(polyline, true);
                var id = FeatureLine.Create("", polyline.ObjectId);
                polyline.Erase();
                t.Commit();
                return id.Handle.Value;
            }
        }

        /// <summary>
        /// Stations of the curb: an interval of 0 adds only station 0 (it used to loop for ever), and the lines meeting
        /// the open curb at 20 and 60 give those stations and the one between them, with no wrap-round midpoint past 60.
        /// </summary>
        [Fact]
        public void Stations_IntervalOfZeroEnds_AndAnOpenCurbHasNoWrapRoundMidpoint()
        {
            using (Open())
            {
                var byInterval = Task.Run(() => (ObservableCollection<ParentLineStationObject>)Call("AddParentLineIntervalStations", Stations(0)));
                Assert.True(byInterval.Wait(TimeSpan.FromSeconds(20)), "interval stations did not end");
                Assert.Equal(new[] { 0.0 }, Assert.Single(byInterval.Result).StationValues);

                var settings = Stations(100, CrossingLine(20), CrossingLine(60));
                var calculated = (ObservableCollection<ParentLineStationObject>)Call("CalculateStationPoints", settings, double.NaN, double.NaN);
                Assert.Equal(new[] { 20.0, 40.0, 60.0 }, Assert.Single(calculated).CalculatedStationValues.Select(s => Math.Round(s, 6)));
            }
        }

        /// <summary>
        /// The site names offered: a site added while the list read from the drawing was empty leaves the drawing's
        /// other sites in it, and a drawing opened after another does not get that drawing's sites.
        /// </summary>
        [Fact]
        public void SiteNames_KeepTheDrawingsSites_AndAreReadAgainForAnotherDrawing()
        {
            var cache = (IList)Engine.GetProperty("_AllSiteNames").GetValue(null);
            cache.Clear();
            using (Open())
            {
                Assert.Empty((List<string>)Call("GetAllSitesAsStringList"));
                Site.Create(CivilApplication.ActiveDocument, "Pad");
                Assert.True((bool)Call("CreateNewSite", "Road"));
                Assert.Equal(new[] { "Pad", "Road" }, ((List<string>)Call("GetAllSitesAsStringList")).OrderBy(s => s));
            }
            using (Open())
            {
                Assert.Empty((List<string>)Call("GetAllSitesAsStringList"));
            }
        }
    }
}
