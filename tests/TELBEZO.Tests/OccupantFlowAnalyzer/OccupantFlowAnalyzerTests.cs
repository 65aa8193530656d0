using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.OccupantFlowAnalyzer;
using Xunit;

namespace TELBEZO.Tests.OccupantFlowAnalyzer
{
    /// <summary>
    /// OccupantFlowAnalyzer on a stand-in building (three rooms, three doors): its command up to the product data's
    /// key check, then behind it path finding, occupant loads, exits and deleting the drawn paths.
    /// </summary>
    [Collection("Revit")]
    public class OccupantFlowAnalyzerTests
    {
        private static UIApplication Session()
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "OccupantFlowAnalyzer", "Building.json"), copy);
            session.OpenAndActivateDocument(copy);
            return session;
        }

        [Fact]
        public void CommandStopsAtTheProductDataKeyCheck()
        {
            // Started from the Revit host on its manifest, as the README starts it, in a process of its own: the host,
            // not the tests' binding redirects, finds the resource reader MainForm's layout asks for. Mono writes each
            // exception thrown, with its stack.
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "OccupantFlowAnalyzer", "Building.json"), copy);

            var (exitCode, text) = RevitHost.RevitHostTests.Host(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OccupantFlowAnalyzer.addin"), "OccupantFlowAnalyzer", copy, "--trace=E:all");

            // MainForm is laid out, then asks the product data (read with the product's own key) whether the product
            // is free; the key is refused, and so is the report of it, which names the tool from the same data.
            string first = text.Split(new[] { "EXCEPTION handling: " }, StringSplitOptions.None).First(e => e.Contains("OccupantFlowAnalyzer.Command.Execute"));
            Assert.StartsWith("System.UnauthorizedAccessException: The authorization key is invalid.", first);
            Assert.Contains("OccupantFlowAnalyzer.Common.get_IsFree ()", first);
            Assert.Contains("OccupantFlowAnalyzer.MainForm..ctor ()", first);
            Assert.Equal(1, exitCode);
            Assert.Contains("Command TELBEZO.RET.OccupantFlowAnalyzer.Command threw System.UnauthorizedAccessException: The authorization key is invalid.\nCommand result: Failed", text);
        }

        [Fact]
        public void APathGoesAroundAWallToTheExit()
        {
            LevelPoint start = new LevelPoint(0.0, new UV(0, 0));
            LevelPoint corner = new LevelPoint(0.0, new UV(5, 5));
            LevelPoint exit = new LevelPoint(0.0, new UV(10, 0)) { IsTargetPoint = true };
            List<LevelPoint> points = new List<LevelPoint> { start, corner, exit };
            List<ElementPolygon> walls = new List<ElementPolygon> { new ElementPolygon(0.0, new List<UV> { new UV(4.9, -3), new UV(5.1, -3), new UV(5.1, 3), new UV(4.9, 3) }) };

            OFA.PopulateVisibilityMap(points, points, walls, string.Empty);
            foreach (LevelPoint point in points) point.PopulateDistanceToTargets(new List<LevelPoint> { exit }, 0.0);
            exit.UpdateDistanceToTargets(points, walls);
            OccupantPath path = OFA.CreateOccupantPath(new LoadedLevelPoint(start, 1.0), exit);

            // The straight way is behind the wall, so the path turns at the corner.
            Assert.Equal(new[] { start, corner, exit }, path.GetPath(false));
            Assert.Equal(2 * Math.Sqrt(50), path.GetLength(), 6);
        }

        [Fact]
        public void OccupantLoadsAreTheAreaOverTheFactorAndRoomsWithoutAFactorAreLeftOut()
        {
            Document document = Session().ActiveUIDocument.Document;
            OLCSettings settings = new OLCSettings(true) { FromSpreadsheet = false, FactorParameter = "Occupant Load Factor" };
            TaskDialog.Shown.Clear();

            Dictionary<ElementId, double> loads = OFA.CalculateOccupantLoads(document, settings);

            Assert.Equal(new[] { "10=10", "11=20" }, loads.OrderBy(l => l.Key.IntegerValue).Select(l => l.Key.IntegerValue + "=" + l.Value));
            Assert.Contains(TaskDialog.Shown, shown => shown.Contains("Check your factor or spreadsheet."));
        }

        [Fact]
        public void InteriorPointsJoinAPointAlreadyInTheRoom()
        {
            Document document = Session().ActiveUIDocument.Document;
            List<RevitSpatialElement> rooms = OFA.GetSpatialElements(document, new OFASettings(false)).Take(1).ToList();
            LevelPoint point = new LevelPoint(0.0, new UV(2, 2));
            List<LevelPoint> points = new List<LevelPoint> { point };

            OFA.PopulateDistancesToTargets(points, rooms, true, new List<ElementPolygon>(), string.Empty);

            Assert.Same(rooms[0], point.SpatialElement);
            Assert.True(points.Count > 1);
            Assert.NotEmpty(point.Links);
        }

        [Fact]
        public void ALevelNoLongerInTheModelSelectsNoRooms()
        {
            Document document = Session().ActiveUIDocument.Document;
            OFASettings settings = new OFASettings(false) { SelectionMethod = ElementSelectionMethod.Level, SelectedLevelName = "Level 2" };

            Assert.Empty(OFA.GetSpatialElements(document, settings));
            settings.SelectedLevelName = "Level 1";
            Assert.Equal(3, OFA.GetSpatialElements(document, settings).Count);
        }

        [Fact]
        public void RefillingAComboKeepsTheExactItemSelected()
        {
            System.Windows.Forms.ComboBox combo = new System.Windows.Forms.ComboBox();
            ControlsTools.FillComboBox(combo, new[] { "Level 1", "Level 10" });
            combo.SelectedIndex = 0;

            ControlsTools.FillComboBox(combo, new[] { "Level 1", "Level 10" });

            Assert.Equal(0, combo.SelectedIndex);
        }

        [Fact]
        public void ExitsAreTheDoorsWithARoomOnOneSideOnly()
        {
            Document document = Session().ActiveUIDocument.Document;

            List<RevitElement> exits = OFA.FindExitElements(document, string.Empty);

            Assert.Equal(new[] { 31, 32 }, exits.Select(e => e.GetId().IntegerValue).OrderBy(id => id));
        }

        [Fact]
        public void DeletingPathsRemovesTheLinesTheAddInDrewAndNothingElse()
        {
            Document document = Session().ActiveUIDocument.Document;
            LevelPoint start = new LevelPoint(0.0, new UV(2, 2));
            LevelPoint exit = new LevelPoint(0.0, new UV(5, 0));
            OccupantPath path = new OccupantPath(start, exit, 1.0);
            path.PathLinks.Add(new PointLink(start, exit));
            int before = document.Elements.Count;

            OFA.DrawPaths(document, new List<OccupantPath> { path }, 3.0);
            List<ModelCurve> drawn = document.Elements.OfType<ModelCurve>().ToList();
            OFA.DeletePaths(document, null);

            ModelCurve line = Assert.Single(drawn);
            Assert.Equal(3.0, line.GeometryCurve.GetEndPoint(0).Z);
            Assert.Equal(before, document.Elements.Count);
        }

        [Fact]
        public void PathsAProjectGotInAnEarlierSessionAreDeletedWhileAnotherOpenProjectHasItsOwn()
        {
            UIApplication session = Session();
            Document document = session.ActiveUIDocument.Document;
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "OccupantFlowAnalyzer", "Building.json"), copy);
            Document other = session.OpenAndActivateDocument(copy).Document;
            LevelPoint start = new LevelPoint(0.0, new UV(2, 2));
            LevelPoint exit = new LevelPoint(0.0, new UV(5, 0));
            Func<OccupantPath> path = () => { OccupantPath p = new OccupantPath(start, exit, 1.0); p.PathLinks.Add(new PointLink(start, exit)); return p; };
            int before = document.Elements.Count;
            OFA.DrawPaths(other, new List<OccupantPath> { path() }, 3.0);
            OFA.DrawPaths(document, new List<OccupantPath> { path() }, 3.0);
            // The first project's line as its earlier session tagged it: under a schema of the same name made then.
            var builder = new Autodesk.Revit.DB.ExtensibleStorage.SchemaBuilder(Guid.NewGuid());
            builder.SetSchemaName(Strings.OFA_SchemaName);
            builder.AddSimpleField(Strings.OFA_DataName, typeof(ElementId));
            Autodesk.Revit.DB.ExtensibleStorage.Schema older = builder.Finish();
            ModelCurve line = document.Elements.OfType<ModelCurve>().Single();
            using (var transaction = new Transaction(document, "older"))
            {
                transaction.Start();
                line.DeleteEntity(OFA.GetSchema());
                var entity = new Autodesk.Revit.DB.ExtensibleStorage.Entity(older);
                entity.Set(older.GetField(Strings.OFA_DataName), line.Id);
                line.SetEntity(entity);
                transaction.Commit();
            }
            try
            {
                OFA.DeletePaths(document, null);

                Assert.Equal(before, document.Elements.Count);
                Assert.Single(other.Elements.OfType<ModelCurve>());
            }
            finally
            {
                Autodesk.Revit.DB.ExtensibleStorage.Schema.EraseSchemaAndAllEntities(older, true);
            }
        }

        [Fact]
        public void APolygonHoldsOnlyPointsOnItsOwnLevel()
        {
            ElementPolygon floor = new ElementPolygon(10.0, new List<UV> { new UV(0, 0), new UV(4, 0), new UV(4, 4), new UV(0, 4) });

            Assert.True(floor.Contains(new LevelPoint(10.0, new UV(2, 2))));
            Assert.False(floor.Contains(new LevelPoint(0.0, new UV(2, 2))));
            Assert.False(floor.Contains(new LevelPoint(10.0, new UV(5, 2))));
        }
    }
}
