using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.LabelGenie;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.LabelGenie
{
    /// <summary>
    /// LabelGenie through the host example to where Mono can't load its window; its sign-in and licence checks; below
    /// the windows, on a stand-in drawing of points: where labels go and how they are matched to the labels made
    /// before (on the layouts of a drawing opened without a document too), the settings saved and read back, a pipe
    /// family's edit state, and the label text made of override parts. ProviderMapper and the
    /// override parts' JSON converter read every type of the assembly, which Mono can't load (the windows name WPF), and
    /// progress is reported through a dispatcher call Mono lacks, so the labels' creation itself is not run here.
    /// </summary>
    [Collection("Acad")]
    public class LabelGenieTests
    {
        private const string Drawing = "../LabelGenie/points.json";

        /// <summary>
        /// What ProcessingInfo's constructor makes, for a label provider wired to its anchor the way ProviderMapper wires
        /// them. ProviderMapper and the constructor read every type of the assembly, which Mono can't load (its windows
        /// name WPF), so the test sets the same values.
        /// </summary>
        private static ProcessingInfo Info(LabelProvider label, DataSourceProvider anchor, LabelSettings labelSettings, DrawingSettings drawingSettings, RequiredSourceProvider required = null)
        {
            var info = (ProcessingInfo)FormatterServices.GetUninitializedObject(typeof(ProcessingInfo));
            void Set(string name, object value) =>
                typeof(ProcessingInfo).GetField($"<{name}>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, value);
            var parts = labelSettings.DataContents.Values.SelectMany(c => c.OverrideParts).ToList();
            var anchorParts = parts.Where(p => p.NeedsReferenceFrom(anchor)).ToList();
            Set("Log", new ProcessLog());
            Set("LabelSettings", labelSettings);
            Set("DrawingSettings", drawingSettings);
            Set("ProgressNotifier", new ProgressNotifier());
            Set("LabelProvider", label);
            Set("AnchorProvider", anchor);
            Set("RequiredProvider", required ?? DefaultRequiredSourceProvider.Instance);
            Set("RunRequiredProvider", true);
            Set("AnchorPoint", labelSettings.AnchorPoint);
            Set("PreEvaluatedAnchorOverrideParts", anchorParts.AsReadOnly());
            Set("AnchorProcessTypes", anchorParts.Aggregate(PreprocessOverrideParts.None, (a, p) => a | p.Classification));
            Set("PreEvaluatedRequiredOverrideParts", new List<OverridePart>().AsReadOnly());
            Set("DbManager", drawingSettings.CreateDatabaseManager());
            return info;
        }

        /// <summary>Records what the add-in's exception handler is given to show.</summary>
        private sealed class Handler : TELBEZO.Wpf.Shared.Exceptions.IExceptionHandler
        {
            internal static readonly List<string> Shown = new List<string>();
            public void Show(Exception ex, string actionBeingTaken = null, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
            public void Show(Exception ex, string actionBeingTaken, string title, System.Windows.Forms.IWin32Window ownerWindow = null) => Shown.Add(actionBeingTaken + ": " + ex.Message);
        }

        /// <summary>
        /// The add-in Commands.Initialize makes (Initialize stops under Mono: the add-in's id is a hidden string, and
        /// AddInEnvironment's product data refuses the add-in's key), so its environment is
        /// left unmade with the fields the jobs read.
        /// </summary>
        private static void InitializeAddIn()
        {
            if (Commands.GetAddIn() != null) return;
            var env = (TELBEZO.Wpf.Shared.AddInEnvironment)FormatterServices.GetUninitializedObject(typeof(TELBEZO.Wpf.Shared.AddInEnvironment));
            void Field(string name, object value) => env.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(env, value);
            Field("userDataFolder", System.IO.Path.GetTempPath());
            Field("applicationDisplayName", "Label Genie");
            Field("toolId", new Guid("{5B1E2C4D-3A6F-4E8B-9C0D-1F2A3B4C5D6E}"));
            var addIn = new TELBEZO.C3D.Shared.CivilAddIn(env, new TELBEZO.C3D.Shared.CivilEnvironment(Autodesk.AutoCAD.ApplicationServices.Core.Application.Version), new Handler(), null);
            typeof(Commands).GetMethod("SetAddIn", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { addIn });
        }

        /// <summary>
        /// ProviderProcessor.GetLocations for the drawing, but for its counters' numbering (AddReferences looks up the
        /// polyline provider through ProviderMapper): the anchors' locations with their part references, matched to
        /// the labels made before.
        /// </summary>
        private static void Locate(ProcessingInfo info)
        {
            info.DbManager.Do(dbInfo =>
            {
                info.CurrentDatabaseInfo = dbInfo;
                var write = dbInfo.WriteDatabase;
                using (var t = write.TransactionManager.StartTransaction())
                {
                    var locations = info.AnchorProvider.GetLocations(write, info, info.LabelSettings.AnchorFilter);
                    foreach (var l in locations.AllLocations) l.PartReferences = new PartReferences(write, t, info, l);
                    info.LabelProvider.MatchExistingLabels(dbInfo, info, locations);
                    dbInfo.Locations = locations;
                    t.Commit();
                }
            });
        }

        private static List<T> ModelSpace<T>(Database db) where T : DBObject
        {
            using (var t = db.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                var space = (BlockTableRecord)t.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return space.Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<T>().ToList();
            }
        }

        private static readonly CogoPointProvider Points = new CogoPointProvider();

        /// <summary>A multiline text label on the drawing's plain points (the survey point left out), as the user sets it up.</summary>
        private static ProcessingInfo PointLabels(params OverridePart[] parts)
        {
            InitializeAddIn();
            var label = new MTextProvider(new List<DataSourceProvider> { Points }, new List<DataSourceProvider> { Points }, new List<RequiredSourceProvider>());
            var settings = new LabelSettings { LabelName = label.Name, AnchorName = Points.Name, AnchorPoint = AnchorPoint.Origin };
            settings.AnchorFilter.Layer.Include = "*";
            settings.DataContents[LabelSettings.DefaultDataContentsKey] = new DataContentsItem();
            foreach (var part in parts) settings.DefaultDataContents.OverrideParts.Add(part);
            return Info(label, Points, settings, new DrawingSettings());
        }

        private static Location At(ProcessingInfo info, long handle) =>
            info.CurrentDatabaseInfo.Locations.AllLocations.Single(l => l.AnchorId.Handle.Value == handle);

        [Fact]
        public void Command_StopsWhereMonoCantLoadTheMainWindow()
        {
            var (text, _) = AcadHostRun.Run("013_TELBEZOCIMLabelGenie/bin/Debug/TELBEZO.CIM.LabelGenie.dll", "LabelGenie", "LabelGenie/points.json", "dialog: OK");

            Assert.Contains("Exception in TELBEZO.CIM.LabelGenie.Commands.Initialize: Guid should contain 32 digits", text);
            Assert.Contains("Command: LABELGENIE\nUnhandled exception: System.IO.FileNotFoundException: Could not load file or assembly 'PresentationFramework", text);
        }

        [Fact]
        public void TheSignInCheck_AndTheWindowsLicenceCheck_Refuse()
        {
            Assert.Equal("Powered by TELBEZO.", Assert.ThrowsAny<Exception>(() => TELBEZO.C3D.Shared.Authenticator.Authentication(Common.GetProductCode())).Message);
            // The window's view models check the licence in LicenseControlledViewModelBase, through Common, which names
            // WPF's Window (its error path), so Mono can't load it: its first step, the product's licence data, refuses.
            Assert.StartsWith("The authorization key is not valid.",
                Assert.ThrowsAny<ArgumentException>(() => new TELBEZO.RET.AppLicensing.ProductInfo(Common.GetApplicationId())).Message);
        }

        [Fact]
        public void PointLocations_AreMatchedToTheirLabels_AndLabelsOfPointsNoLongerChosenGo()
        {
            using (var s = new AcadSession(Drawing))
            using (var info = PointLabels())
            {
                var db = s.Document.Database;
                Locate(info);
                Assert.Equal(new long[] { 100, 101 }, info.CurrentDatabaseInfo.Locations.AllLocations.Select(l => l.AnchorId.Handle.Value).OrderBy(h => h));
                Assert.Equal(200, At(info, 100).Point.Y);

                // Labels as the run leaves them: each carries the mark of its location.
                var labels = new Dictionary<long, ObjectId>();
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var blocks = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var space = (BlockTableRecord)t.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    foreach (long handle in new long[] { 100, 101 })
                    {
                        var text = new MText();
                        labels[handle] = space.AppendEntity(text);
                        t.AddNewlyCreatedDBObject(text, true);
                        TELBEZO.CIM.LabelGenie.Classes.XData.SetMark(text, t, At(info, handle).GetMark(text.ObjectId, db.FingerprintGuid));
                    }
                    t.Commit();
                }

                info.LabelSettings.AnchorFilter.RawDesc.Exclude = "TREE";
                info.LabelSettings.DeletePreviouslyCreatedLabelsOnUpdate = true;
                Locate(info);

                Assert.Equal(labels[100], At(info, 100).LabelId);
                Assert.Equal(new[] { labels[101] }, info.CurrentDatabaseInfo.Locations.ToDelete);

                // Clearing the mark of a text that never had one (no extension dictionary) passes quietly.
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var text = new MText();
                    ((BlockTableRecord)t.GetObject(((BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(text);
                    t.AddNewlyCreatedDBObject(text, true);
                    TELBEZO.CIM.LabelGenie.Classes.XData.EraseMark(text.ObjectId, t);
                    Assert.False(TELBEZO.CIM.LabelGenie.Classes.XData.TryGetMark(text.ObjectId, t, out _));
                }
            }
        }

        [Fact]
        public void Settings_AreSavedAndReadBack()
        {
            InitializeAddIn();
            using var session = new AcadSession(Drawing);
            var label = new MTextProvider(new List<DataSourceProvider> { Points }, new List<DataSourceProvider> { Points }, new List<RequiredSourceProvider>());
            var saved = new SettingsFile();
            saved.LabelSettings.LabelName = label.Name;
            saved.LabelSettings.AnchorName = Points.Name;
            saved.LabelSettings.AnchorFilter.RawDesc.Include = "MH";
            saved.LabelSettings.FormattingProperties = new System.Collections.ObjectModel.ObservableCollection<FormattingProperty>(
                label.FormattingDefinitions(saved.LabelSettings).Select(d => d.GetDefaultProperty()).Where(p => p != null));
            saved.LabelSettings.FormattingProperties.First().Value = "2.5";
            saved.DrawingSettings.IncludeXrefs = true;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".lg");
            try
            {
                saved.Save(file);
                Assert.True(SettingsFile.TryLoad(file, out var read));
                Assert.Equal("Multiline Text", read.LabelSettings.LabelName);
                Assert.Equal("MH", read.LabelSettings.AnchorFilter.RawDesc.Include);
                Assert.Equal(saved.LabelSettings.FormattingProperties.Select(p => p.Name + "=" + p.Value), read.LabelSettings.FormattingProperties.Select(p => p.Name + "=" + p.Value));
                Assert.True(read.DrawingSettings.IncludeXrefs);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
            Assert.False(SettingsFile.TryLoad(file, out _));
            Assert.False(SettingsFile.TryDeserialize("{ not json", out _));
        }

        [Fact]
        public void Settings_InAFileAnotherProgramHoldsOpen_AreNotRead_AndTryLoadGivesFalse()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".lg");
            System.IO.File.WriteAllText(file, "{}");
            try
            {
                using (new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                {
                    Assert.False(SettingsFile.TryLoad(file, out var read));
                    Assert.Null(read);
                }
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void OverrideParts_MakeTheLabelText_FromText_ACounter_AndAPointsProperty()
        {
            var counter = new CounterPart();
            counter.Customization.Start = 10;
            counter.Customization.Increment = 0.5;
            counter.Customization.IncrementPrecision = 1;
            var owner = new UdpPart(new TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.UdpPartDefinition(Points, "Owner"));
            using (var s = new AcadSession(Drawing))
            using (var info = PointLabels(new TextPart { Text = "MH " }, counter, new TextPart { Text = " " }, owner))
            {
                Assert.Equal(PreprocessOverrideParts.Udp, info.AnchorProcessTypes);
                Locate(info);
                var db = s.Document.Database;
                var first = At(info, 100).PartReferences;
                first.Counters[counter.Instance] = 3;

                Assert.Equal("MH 11.5 City", info.GetText(db, first));
                Assert.Equal("MH ###### ", info.GetText(db, At(info, 101).PartReferences));
            }
        }
    
        [Fact]
        public void APropertySetPart_ReadsEachPropertyByItsId()
        {
            // The set's definition lost its property of id 1, so Owner (id 2) stands second in its list.
            var depth = new PropertySetPart(new TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.PropertySetPartDefinition(Points, "Manhole", "Depth"));
            var owner = new PropertySetPart(new TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.PropertySetPartDefinition(Points, "Manhole", "Owner"));
            using (var s = new AcadSession("../LabelGenie/propertysets.json"))
            using (var info = PointLabels(depth, new TextPart { Text = " " }, owner))
            {
                Assert.Equal(PreprocessOverrideParts.PropertySet, info.AnchorProcessTypes);
                Locate(info);
                Assert.Equal("2.5 City", info.GetText(s.Document.Database, At(info, 100).PartReferences));
            }
        }

        [Fact]
        public void ContourLocations_OfAGridSurface_LieOnItsContours()
        {
            InitializeAddIn();
            var contours = new SurfaceContourDataProvider();
            var surfaces = new SurfaceProvider();
            var label = new SurfaceContourLabelProvider(new List<DataSourceProvider> { contours }, new List<DataSourceProvider> { contours }, new List<RequiredSourceProvider> { surfaces });
            var settings = new LabelSettings { LabelName = label.Name, AnchorName = contours.Name, RequiredName = surfaces.Name, AnchorPoint = AnchorPoint.Vertices };
            settings.RequiredFilter.Layer.Include = "*";
            settings.FormattingProperties = new System.Collections.ObjectModel.ObservableCollection<FormattingProperty>(
                new FormattingDefinition[] { SurfaceContourLabelProvider.UseCentroidDef, SurfaceContourLabelProvider.RotationDef, SurfaceContourLabelProvider.HorizOffsetDef, SurfaceContourLabelProvider.VertOffsetDef }
                    .Select(d => d.GetDefaultProperty()));
            settings.SurfaceContourSettings.IntervalEnabled = ContourTypes.None;
            settings.SurfaceContourSettings.HorizontalGridEnabled = ContourTypes.Minor;
            settings.SurfaceContourSettings.MinorHorizontalGridDistance = 2;
            using (var s = new AcadSession("../LabelGenie/contours.json"))
            using (var info = Info(label, contours, settings, new DrawingSettings(), surfaces))
            {
                var db = s.Document.Database;
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var locations = contours.GetLocations(db, info, settings.AnchorFilter).AllLocations.ToList();

                    // The surface rises 1 a unit eastwards from 100, so a point on one of its contours has Z = 100 + X.
                    Assert.NotEmpty(locations);
                    Assert.All(locations, l => Assert.Equal(100 + l.Point.X, l.Point.Z, 6));
                }
            }
        }

        [Fact]
        public void OriginLocations_TakeTheirCurvesDirection()
        {
            var polylines = new PolylineProvider();
            var settings = new LabelSettings { AnchorName = polylines.Name, AnchorPoint = AnchorPoint.Origin };
            settings.AnchorFilter.Layer.Include = "*";
            using (var s = new AcadSession(Drawing))
            {
                var db = s.Document.Database;
                using (var t = db.TransactionManager.StartTransaction())
                {
                    // A polyline leaving its start at 30 degrees, counterclockwise from east.
                    var blocks = (BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead);
                    var space = (BlockTableRecord)t.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    var polyline = new Polyline();
                    polyline.AddVertexAt(0, new Autodesk.AutoCAD.Geometry.Point2d(0, 0), 0, 0, 0);
                    polyline.AddVertexAt(1, new Autodesk.AutoCAD.Geometry.Point2d(Math.Sqrt(3), 1), 0, 0, 0);
                    space.AppendEntity(polyline);
                    t.AddNewlyCreatedDBObject(polyline, true);

                    var location = db.GetPointsForSettings(t, settings, settings.AnchorFilter, polylines).AllLocations.Single();
                    // The rotation is that direction, up to whole turns (a mirrored one has sine -0.5).
                    Assert.Equal(Math.Sqrt(3) / 2, Math.Cos(location.Rotation), 6);
                    Assert.Equal(0.5, Math.Sin(location.Rotation), 6);
                }
            }
        }

        [Fact]
        public void AnAttributePart_GivesTheAnchorBlocksAttribute_AsAFieldOrItsText()
        {
            var blocks = new BlockDataProvider();
            var species = new AttributePart(new TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.AttributePartDefinition(blocks, "SPECIES"));
            InitializeAddIn();
            var label = new MTextProvider(new List<DataSourceProvider> { blocks }, new List<DataSourceProvider> { blocks }, new List<RequiredSourceProvider>());
            var settings = new LabelSettings { LabelName = label.Name, AnchorName = blocks.Name };
            settings.DataContents[LabelSettings.DefaultDataContentsKey] = new DataContentsItem();
            settings.DefaultDataContents.OverrideParts.Add(species);
            using (var s = new AcadSession(Drawing))
            using (var info = Info(label, blocks, settings, new DrawingSettings()))
            {
                Assert.Equal(PreprocessOverrideParts.Attribute, info.AnchorProcessTypes);
                var db = s.Document.Database;
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var references = new PartReferences(db, t, info, new Location(db.GetObjectId(false, new Handle(60), 0), Autodesk.AutoCAD.Geometry.Point3d.Origin, 0, AnchorPoint.Origin));

                    // In the label's own drawing the text is a field that reads the attribute; made raw, its value.
                    Assert.Equal("%<\\AcObjProp.16.2 Object(%<\\_ObjId 61 >%).TextString>%", info.GetText(db, references));
                    settings.CreateFieldsRaw = true;
                    Assert.Equal("Oak", info.GetText(db, references));
                }
            }
        }

        [Fact]
        public void LayoutLabelling_OfAnAdditionalDrawing_UsesThatDrawingsViewports()
        {
            InitializeAddIn();
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".dwg");
            using (var s = new AcadSession(Drawing))
            {
                // The additional drawing: the points drawing with a layout "Sheet" whose viewport shows the point at
                // (100, 200) at the middle of its window.
                var side = new Database(false, true);
                side.ReadDwgFile(s.Path, FileOpenMode.OpenForReadAndWriteNoShare, true, null);
                using (var t = side.TransactionManager.StartTransaction())
                {
                    var blocks = (BlockTable)t.GetObject(side.BlockTableId, OpenMode.ForRead);
                    var paper = (BlockTableRecord)t.GetObject(blocks[BlockTableRecord.PaperSpace], OpenMode.ForWrite);
                    var viewport = new Viewport { CenterPoint = new Point3d(10, 10, 0), Width = 20, Height = 20, ViewCenter = new Point2d(100, 200) };
                    paper.AppendEntity(viewport);
                    t.AddNewlyCreatedDBObject(viewport, true);
                    var layouts = (DBDictionary)t.GetObject(side.LayoutDictionaryId, OpenMode.ForWrite);
                    var layout = new Layout { LayoutName = "Sheet", BlockTableRecordId = paper.ObjectId };
                    layouts.SetAt("Sheet", layout);
                    t.AddNewlyCreatedDBObject(layout, true);
                    t.Commit();
                }
                side.SaveAs(file, DwgVersion.Current);

                var drawings = new DrawingSettings { IncludeCurrentDrawing = false, IncludeAdditionalDrawings = true, LabelingType = LabelingType.AllLayouts };
                drawings.AdditionalDrawings.Add(file);
                try
                {
                    using (var info = Info(new MTextProvider(new List<DataSourceProvider>(), new List<DataSourceProvider>(), new List<RequiredSourceProvider>()),
                                           new CogoPointProvider(), new LabelSettings(), drawings))
                    {
                        info.ProgressNotifier.ProgressMessage = "";
                        var dbInfo = info.DbManager.OpenedDrawings.Single();
                        var db = dbInfo.WriteDatabase;
                        var locations = new LocationsInfo(new[] { new Location(db.GetObjectId(false, new Handle(100), 0), new Point3d(100, 200, 10), 0, AnchorPoint.Origin) });
                        info.DbManager.Do(d =>
                        {
                            using (var t = db.TransactionManager.StartTransaction())
                            {
                                ProviderProcessor.MatchToViewports(d, info, locations);
                                t.Commit();
                            }
                        });

                        // The point lies in the additional drawing's viewport, so its location is kept on that viewport.
                        var location = Assert.Single(locations.Points);
                        Assert.Equal("Sheet", location.LayoutName);
                        Assert.Equal(db, location.ViewportId.Database);
                    }
                }
                finally
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        [Fact]
        public void AnAttributePart_InALabelThatCannotHoldFields_GivesTheAttributesText()
        {
            var blocks = new BlockDataProvider();
            var species = new AttributePart(new TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions.AttributePartDefinition(blocks, "SPECIES"));
            InitializeAddIn();
            // A Civil general note label: its text takes no AutoCAD fields.
            var label = new GeneralNoteProvider(new List<DataSourceProvider> { blocks }, new List<DataSourceProvider> { blocks }, new List<RequiredSourceProvider>());
            Assert.False(label.SupportsFields);
            var settings = new LabelSettings { LabelName = label.Name, AnchorName = blocks.Name };
            settings.DataContents[LabelSettings.DefaultDataContentsKey] = new DataContentsItem();
            settings.DefaultDataContents.OverrideParts.Add(species);
            using (var s = new AcadSession(Drawing))
            using (var info = Info(label, blocks, settings, new DrawingSettings()))
            {
                var db = s.Document.Database;
                using (var t = db.TransactionManager.StartTransaction())
                {
                    var references = new PartReferences(db, t, info, new Location(db.GetObjectId(false, new Handle(60), 0), Point3d.Origin, 0, AnchorPoint.Origin));

                    Assert.Equal("Oak", info.GetText(db, references));
                }
            }
        }

        [Fact]
        public void APipeFamilysSizes_AddedOrRemoved_MarkItsMappingEdited()
        {
            var made = new FamilyMapping { Name = "Concrete Pipe" };
            made.ResetEdit();
            made.Sizes.Add(new SizeMapping());
            Assert.True(made.IsEdited);

            // A mapping read from the settings file fills the collection it was made with.
            var read = Newtonsoft.Json.JsonConvert.DeserializeObject<FamilyMapping>("{ \"Name\": \"Concrete Pipe\", \"Sizes\": [ {}, {} ] }");
            Assert.Equal(2, read.Sizes.Count);
            Assert.False(read.IsEdited);
            read.Sizes.RemoveAt(0);
            Assert.True(read.IsEdited);
        }
    }
}
