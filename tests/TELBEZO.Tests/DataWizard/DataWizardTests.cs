using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using ProductInfoFactory = TELBEZO.CIM.AppLicensingUtils.ProductInfoFactory;
using TELBEZO.CIM.DataWizard;
using TELBEZO.CIM.DataWizard.Enums;
using TELBEZO.Tests.Acad;
using Xunit;
using Wizard = TELBEZO.CIM.DataWizard.DataWizard;

namespace TELBEZO.Tests.DataWizard
{
    /// <summary>
    /// DATAWIZARD through the host example to the product's loading-error dialog (Mono has no WPF); the host check and
    /// the licence behind it; below the windows, on a stand-in drawing (three TREE blocks with a SPECIES attribute and
    /// object data, a fourth on a frozen layer, two dashed fence lines, two manholes with a user-defined property):
    /// extraction into groups, filters, sorting, the legend table made and updated, the settings kept in the drawing and
    /// read back, and the spreadsheet's rows.
    /// </summary>
    [Collection("Acad")]
    public class DataWizardTests
    {
        private const string Drawing = "../DataWizard/legend.json";

        /// <summary>Settings with the filters of these types checked and the drawing's objects read as CollectObjectTypes reads them.</summary>
        private static DataWizardSettings Extract(Database db, Action<DataWizardSettings> configure, params Type[] types)
        {
            var settings = new DataWizardSettings(true);
            configure?.Invoke(settings);
            foreach (var filter in settings.ObjectTypeFilters.Where(f => types.Contains(f.ObjectType.TypeName)))
                filter.IsChecked = true;
            var objectTypes = settings.ObjectTypeFilters.Where(f => f.IsChecked == true).Select(f => f.ObjectType).ToList();
            Wizard.GetObjects(db, new DatabaseInfo(db), objectTypes);
            Wizard.UpdateObjectTypeFilters(settings, false);
            return settings;
        }

        private static ObjectTypeFilter Filter(DataWizardSettings settings, Type type) =>
            settings.ObjectTypeFilters.First(f => f.IsChecked == true && f.ObjectType.TypeName == type);

        [Fact]
        public void Command_ShowsTheLoadingErrorWhereMonoHasNoWpf()
        {
            var (text, _) = AcadHostRun.Run("114_TELBEZOCIMDataWizard/bin/Debug/TELBEZO.CIM.DataWizard.dll", "DATAWIZARD", "DataWizard/legend.json", "dialog: OK");

            Assert.Contains("Command: DATAWIZARD\n[Dialog] ", text);
            Assert.Contains("| Error loading Data Wizard. Please make sure that all required .NET and/or Windows components are installed. If you continue to have a problem, please contact TELBEZO for assistance.: Could not load the file 'Presentation", text);
            Assert.DoesNotContain("Unhandled exception", text);
        }

        [Fact]
        public void HostCheck_AndLicence_Refuse()
        {
            using (new AcadSession(Drawing))
            {
                // The version the check wants is a placeholder: every host is refused before a window is made.
                Assert.Equal("<app name> does not support this host version (25.0).", Assert.ThrowsAny<Exception>(() => Common.SetMainData()).Message);
            }
            // CheckLicense names WPF's Window (its error path), so Mono can't load it: its first step refuses the key it is given.
            Assert.Equal("Invalid key.", Assert.ThrowsAny<Exception>(() => new ProductInfoFactory(Common.AutoCADMinVersion())).Message);
        }

        [Fact]
        public void Extraction_GroupsTheObjects_WithTheirAdditionalData()
        {
            using (var s = new AcadSession(Drawing))
            {
                var settings = Extract(s.Document.Database, null, typeof(BlockReference), typeof(Line), typeof(CogoPoint));

                var trees = Filter(settings, typeof(BlockReference)).ObjectInfoGroups.Single();
                Assert.Equal("TREE", trees.Name);
                Assert.Equal(new[] { "Oak", "Pine", "Oak" }, trees.Objects.Select(o => o.GetAdditionalProperty("SPECIES", PropertyDataType.Any)));
                Assert.Equal(new[] { "12.500", "8.000", "" }, trees.Objects.Select(o => o.GetAdditionalProperty("HEIGHT", PropertyDataType.Any)));
                Assert.Equal("60.00", trees.GetDisplayedStringProperty("Northing"));
                Assert.Equal("C-TREE", trees.LayerName);
                Assert.Equal("DASHEDC-FENCE", Filter(settings, typeof(Line)).ObjectInfoGroups.Single().Name);
                var manholes = Filter(settings, typeof(CogoPoint)).ObjectInfoGroups.Single();
                Assert.Equal(new[] { "City", "" }, manholes.Objects.Select(o => o.GetAdditionalProperty("Owner", PropertyDataType.Any)));
                Assert.Equal("Manholes", manholes.GetStringProperty("Point Group"));
            }
        }

        [Fact]
        public void Filters_TakeLayers_AndIncludeOrExcludeTexts()
        {
            using (var s = new AcadSession(Drawing))
            {
                var all = Extract(s.Document.Database, st => st.ExcludeFrozenLayers = false, typeof(BlockReference));
                Assert.Equal(4, Filter(all, typeof(BlockReference)).AllObjects.Count());

                var settings = Extract(s.Document.Database, null, typeof(BlockReference), typeof(Line));
                var lines = Filter(settings, typeof(Line));
                lines.ExcludeLayerDescription = "Fences";
                lines.FilterObjects(settings, false);
                Assert.Empty(lines.ObjectInfoGroups);
                var trees = Filter(settings, typeof(BlockReference));
                trees.IncludeLayerName = "C-FENCE, C-TREE";
                trees.ExcludeLayerName = "V-OLD";
                trees.FilterObjects(settings, false);
                Assert.Equal(3, trees.AllObjects.Count());
                trees.IncludeLayerName = "TRE";
                trees.FilterObjects(settings, false);
                Assert.Empty(trees.AllObjects);
            }
        }

        [Fact]
        public void Sorting_OrdersTheGroupsObjects()
        {
            using (var s = new AcadSession(Drawing))
            {
                var trees = Filter(Extract(s.Document.Database, null, typeof(BlockReference)), typeof(BlockReference));
                Assert.Equal(new[] { "Oak", "Pine", "Oak" }, trees.DisplayedObjects.Select(o => o.GetAdditionalProperty("SPECIES", PropertyDataType.Any)));

                trees.SortOption = "SPECIES";
                trees.SortFilterObjects();

                Assert.Equal(new[] { "Oak", "Oak", "Pine" }, trees.DisplayedObjects.Select(o => o.GetAdditionalProperty("SPECIES", PropertyDataType.Any)));
                Assert.Equal(new[] { 60L, 64L, 62L }, trees.ObjectInfoGroups.Single().DisplayedObjects.Select(o => o.ObjectId.Handle.Value));
                trees.ObjectInfoGroups.Single().Objects[0].IsChecked = false;
                Assert.Equal(new[] { 64L, 62L }, trees.ObjectInfoGroups.Single().DisplayedObjects.Select(o => o.ObjectId.Handle.Value));
            }
        }

        [Fact]
        public void LimitToLayout_KeepsTheObjectsInAViewportClippedByACircle()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                var settings = Extract(db, null, typeof(BlockReference));
                settings.SourceSettings.SearchMethod = SearchMethod.LimitToLayout;
                settings.SourceSettings.LayoutName = "Sheet";
                // A layout whose viewport (after the sheet's own) shows model space 1:1 over 0..30 and is clipped by a circle.
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var paper = (BlockTableRecord)t.GetObject(((BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.PaperSpace], OpenMode.ForWrite);
                    var layout = new Layout { LayoutName = "Sheet", BlockTableRecordId = paper.ObjectId };
                    ((DBDictionary)t.GetObject(db.LayoutDictionaryId, OpenMode.ForWrite)).SetAt("Sheet", layout);
                    t.AddNewlyCreatedDBObject(layout, true);
                    paper.AppendEntity(new Viewport { CenterPoint = new Point3d(100, 100, 0), Width = 200, Height = 200 });
                    var clip = new Circle(new Point3d(15, 15, 0), Vector3d.ZAxis, 15);
                    var clipId = paper.AppendEntity(clip);
                    paper.AppendEntity(new Viewport { CenterPoint = new Point3d(15, 15, 0), ViewCenter = new Point2d(15, 15), Width = 30, Height = 30, NonRectClipOn = true, NonRectClipEntityId = clipId });
                    t.Commit();
                }
                var objectTypes = settings.ObjectTypeFilters.Where(f => f.IsChecked == true).Select(f => f.ObjectType).ToList();

                typeof(Wizard).GetMethod("LimitToLayout", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { settings.SourceSettings, objectTypes });

                Assert.Equal(new[] { 60L, 62L }, objectTypes.Single().Objects.Select(o => o.ObjectId.Handle.Value).OrderBy(h => h));
            }
        }

        [Fact]
        public void ViewportPick_CancelledAfterACircleThatClipsNoViewport_GivesNothing()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                long circle;
                using (var t = db.TransactionManager.StartTransaction())
                {
                    circle = Wizard.GetModelSpace(t, db, OpenMode.ForWrite).AppendEntity(new Circle(new Point3d(15, 15, 0), Vector3d.ZAxis, 15)).Handle.Value;
                    t.Commit();
                }
                // The circle is refused (no viewport is clipped by it), the prompt asks again and is cancelled.
                s.Document.Script = new Autodesk.AutoCAD.StandIn.Script(new[] { circle.ToString(), "CANCEL" });

                Assert.Null(Wizard.SelectObject<Viewport>(s.Document, "Select a viewport", "Not a viewport", null, false, out _));
            }
        }

        private static Table LegendTable(Database db, Transaction t) =>
            Wizard.GetModelSpace(t, db, OpenMode.ForRead).Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<Table>().Single();

        [Fact]
        public void LegendTable_IsCreated_WithTheSettingsItWasMadeWith()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                var settings = Extract(db, null, typeof(BlockReference), typeof(Line));
                settings.SortedDisplayedColumns = new List<string> { "Objects", "Symbols", "Layer", "Northing" };
                settings.ExportSpreadsheet = false;
                settings.TableStyle = "Standard";
                settings.LegendTitle = "Site Legend";

                Wizard.ExportData(settings, new Point3d(100, 100, 0));

                using (var t = db.TransactionManager.StartTransaction())
                {
                    var table = LegendTable(db, t);
                    Assert.Equal(new Point3d(100, 100, 0), table.Position);
                    Assert.Equal(new[] { "Site Legend", "UNREADABLE_2532", "Objects", "TREE", "UNREADABLE_2650", "DASHEDC-FENCE" },
                        Enumerable.Range(0, table.Rows.Count).Select(r => table.Cells[r, 0].TextString));
                    Assert.Equal(new[] { "Symbols", "Layer", "Northing" }, Enumerable.Range(1, 3).Select(c => table.Cells[2, c].TextString));
                    Assert.Equal(new[] { "C-TREE", "60.00" }, new[] { table.Cells[3, 2].TextString, table.Cells[3, 3].TextString });
                    var symbol = (BlockTableRecord)t.GetObject(table.Cells[3, 1].BlockTableRecordId, OpenMode.ForRead);
                    Assert.Equal(table.Handle.Value, Wizard.GetLinkedHandle(t, symbol.ObjectId));

                    var saved = Wizard.LoadSettings(table.ObjectId, db, t);
                    Assert.Equal(settings.SortedDisplayedColumns, saved.SortedDisplayedColumns);
                    Assert.Equal("Site Legend", saved.LegendTitle);
                    Assert.Equal(2, saved.ObjectTypeFilters.Count(f => f.IsChecked == true));
                }
            }
        }

        [Fact]
        public void LegendTable_IsUpdated_FromTheDrawing()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                var settings = Extract(db, null, typeof(BlockReference), typeof(Line));
                settings.SortedDisplayedColumns = new List<string> { "Objects", "Layer" };
                settings.ExportSpreadsheet = false;
                settings.TableStyle = "Standard";
                settings.IncludeLegendTitle = false;
                Wizard.ExportData(settings, new Point3d(100, 100, 0));
                ObjectId tableId;
                using (var t = db.TransactionManager.StartTransaction())
                    tableId = LegendTable(db, t).ObjectId;

                // Frozen layers taken in, the lines left out, a column added: the table follows.
                settings.ExcludeFrozenLayers = false;
                Filter(settings, typeof(Line)).IsChecked = false;
                settings.SortedDisplayedColumns.Add("Easting");
                Wizard.UpdateObjectTypeFilters(settings, false);
                Wizard.RedrawAcadTable(settings, tableId);

                using (var t = db.TransactionManager.StartTransaction())
                {
                    var table = (Table)t.GetObject(tableId, OpenMode.ForRead);
                    Assert.Equal(3, table.Rows.Count);
                    Assert.Equal(new[] { "TREE", "No Consensus", "150.00" }, Enumerable.Range(0, 3).Select(c => table.Cells[2, c].TextString));
                }
            }
        }

        [Fact]
        public void LegendTable_LeavesOutAListingWhoseObjectsAreAllUnchecked()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                var settings = Extract(db, null, typeof(BlockReference), typeof(Line));
                settings.SortedDisplayedColumns = new List<string> { "Objects", "Layer" };
                settings.ExportSpreadsheet = false;
                settings.TableStyle = "Standard";
                settings.IncludeLegendTitle = false;
                // The fences are listed object by object and every one is unchecked; once the filters are read again
                // (frozen layers taken in) their group is back, checked, with no object to list.
                var lines = Filter(settings, typeof(Line));
                lines.DisplayStatus = ObjectDisplayStatus.Objects;
                foreach (var line in lines.ObjectInfoGroups.Single().Objects) line.IsChecked = false;
                settings.ExcludeFrozenLayers = false;
                Wizard.UpdateObjectTypeFilters(settings, false);

                Wizard.ExportData(settings, new Point3d(100, 100, 0));

                using (var t = db.TransactionManager.StartTransaction())
                {
                    var table = LegendTable(db, t);
                    Assert.Equal(new[] { "UNREADABLE_2532", "Objects", "TREE" }, Enumerable.Range(0, table.Rows.Count).Select(r => table.Cells[r, 0].TextString));
                }
            }
        }

        [Fact]
        public void Settings_AreKeptInTheDrawingAndInAFile_AndReadBack()
        {
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                var settings = Extract(db, st => { st.SortedDisplayedColumns = new List<string> { "Objects", "Area" }; st.Capitalization = Capitalization.UpperCase; }, typeof(Line));
                Filter(settings, typeof(Line)).IncludeLayerName = "C-FENCE";

                Wizard.SaveSettingsToSummaryInfo(db, settings);
                var fromDrawing = Wizard.LoadSettingsFromSummaryInfo(db, new DataWizardSettings());
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
                settings.WriteToFile(file);
                var fromFile = DataWizardSettings.ReadFromFile(file);
                File.Delete(file);

                foreach (var read in new[] { fromDrawing, fromFile })
                {
                    Assert.Equal(new[] { "Objects", "Area" }, read.SortedDisplayedColumns);
                    Assert.Equal(Capitalization.UpperCase, read.Capitalization);
                    var lines = read.ObjectTypeFilters.Single(f => f.IsChecked == true);
                    Assert.Equal("C-FENCE", lines.IncludeLayerName);
                    Assert.True(lines.CheckedObjectInfoGroups["DASHEDC-FENCE"]);
                }
                // Settings that don't read back leave the defaults given.
                var defaults = new DataWizardSettings();
                Assert.Same(defaults, Wizard.LoadSettingsFromSummaryInfo(new Database(), defaults));
            }
        }

        [Fact]
        public void Spreadsheet_ListsTheObjects_OrTheirGroups()
        {
            using (var s = new AcadSession(Drawing))
            {
                var settings = Extract(s.Document.Database, null, typeof(BlockReference), typeof(Line));
                settings.SortedDisplayedColumns = new List<string> { "Objects", "Symbols", "SPECIES", "Northing" };
                settings.Capitalization = Capitalization.UpperCase;
                var populate = typeof(Wizard).GetMethod("PopulateSpreadsheet", BindingFlags.NonPublic | BindingFlags.Static);

                // WriteToSpreadsheet names WPF's MessageBox; the sheet it fills is what it saves.
                Func<List<string>> sheet = () =>
                {
                    var workbook = SpreadsheetGear.Factory.GetWorkbookSet().Workbooks.Add();
                    var worksheet = workbook.Worksheets[0];
                    populate.Invoke(null, new object[] { settings, worksheet });
                    return Enumerable.Range(0, 12).Select(r => string.Join("|", Enumerable.Range(0, 3).Select(c => worksheet.Cells[r, c].Text))).ToList();
                };

                var grouped = sheet();
                Assert.Equal(new[] { "UNREADABLE_2532||", "OBJECTS|SPECIES|NORTHING", "TREE|NO CONSENSUS|60.00", "UNREADABLE_2650||", "DASHEDC-FENCE||0.00", "||" }, grouped.Take(6));

                foreach (var filter in settings.ObjectTypeFilters) filter.DisplayStatus = ObjectDisplayStatus.Objects;
                var listed = sheet();
                Assert.Equal(new[] { "UNREADABLE_2532||", "OBJECTS|SPECIES|NORTHING", "TREE|OAK|10.000", "TREE|PINE|10.000", "TREE|OAK|40.000", "UNREADABLE_2650||" }, listed.Take(6));
            }
        }
    }
}
