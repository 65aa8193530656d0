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
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.Logging;
using TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Labels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.LabelGenie
{
    /// <summary>
    /// LabelGenie below its windows: labelling on the layouts of an additional drawing (one opened without a document),
    /// attribute text in a label that cannot hold fields, and the edit state of a pipe family's sizes.
    /// </summary>
    [Collection("Acad")]
    public class LabelGenieLayoutsAndFieldsTests
    {
        private const string Drawing = "../LabelGenie/points.json";

        /// <summary>
        /// What ProcessingInfo's constructor makes for the label and anchor providers; the constructor reads every type
        /// of the assembly, which Mono can't load (its windows name WPF), so the test sets the same values.
        /// </summary>
        private static ProcessingInfo Info(LabelProvider label, DataSourceProvider anchor, LabelSettings labelSettings, DrawingSettings drawingSettings)
        {
            var info = (ProcessingInfo)FormatterServices.GetUninitializedObject(typeof(ProcessingInfo));
            void Set(string name, object value) =>
                typeof(ProcessingInfo).GetField($"<{name}>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, value);
            var anchorParts = labelSettings.DataContents.Values.SelectMany(c => c.OverrideParts).Where(p => p.NeedsReferenceFrom(anchor)).ToList();
            Set("Log", new ProcessLog());
            Set("LabelSettings", labelSettings);
            Set("DrawingSettings", drawingSettings);
            Set("ProgressNotifier", new ProgressNotifier());
            Set("LabelProvider", label);
            Set("AnchorProvider", anchor);
            Set("RequiredProvider", DefaultRequiredSourceProvider.Instance);
            Set("RunRequiredProvider", true);
            Set("AnchorPoint", labelSettings.AnchorPoint);
            Set("PreEvaluatedAnchorOverrideParts", anchorParts.AsReadOnly());
            Set("AnchorProcessTypes", anchorParts.Aggregate(PreprocessOverrideParts.None, (a, p) => a | p.Classification));
            Set("PreEvaluatedRequiredOverrideParts", new List<OverridePart>().AsReadOnly());
            Set("DbManager", drawingSettings.CreateDatabaseManager());
            return info;
        }

        /// <summary>The add-in's exception handler; these tests expect nothing shown.</summary>
        private sealed class Handler : TELBEZO.Wpf.Shared.Exceptions.IExceptionHandler
        {
            public void Show(Exception ex, string actionBeingTaken = null, System.Windows.Forms.IWin32Window ownerWindow = null) { }
            public void Show(Exception ex, string actionBeingTaken, string title, System.Windows.Forms.IWin32Window ownerWindow = null) { }
        }

        /// <summary>The add-in Commands.Initialize makes (under Mono Initialize stops at the add-in's hidden id).</summary>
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
