using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.StructureTagger;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.StructureTagger
{
    /// <summary>PARTSTAG: started through the host example, then its update and selection rules on a stand-in pipe network.</summary>
    [Collection("Acad")]
    public class StructureTaggerTests
    {
        private const string Drawing = "../StructureTagger/network.json";

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        /// <summary>The dialog as the command makes it: its constructor builds the controls and then stops at the host version check.</summary>
        private static MainForm Form(AcadSession s, long[] structures, long[] pipes)
        {
            var form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            var ctor = typeof(MainForm).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Editor) }, null);
            Assert.Throws<TargetInvocationException>(() => ctor.Invoke(form, new object[] { s.Document.Editor }));
            typeof(MainForm).GetField("editor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, s.Document.Editor);
            form.AddEntities(structures.Select(h => Get<Structure>(s, h)).ToList(), pipes.Select(h => Get<Pipe>(s, h)).ToList(), true, false);
            // The command offers the drawing's surfaces and alignments in the reference lists, which take only an offered name.
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
            {
                var civil = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
                List<string> surfaces = Commands.GetSurfaces(civil, t).Select(x => x.Name).ToList();
                List<string> alignments = Commands.GetAlignments(civil, t).Select(x => x.Name).ToList();
                form.FillComboBox(form.structureRimCombo, surfaces);
                form.FillComboBox(form.pipeSizeCombo, surfaces);
                form.FillComboBox(form.structureTypeCombo, alignments);
                form.FillComboBox(form.pipeTypeCombo, alignments);
            }
            foreach (var combo in new[] { form.structureNameCombo, form.structureOwnerCombo, form.structureSizeCombo, form.structureShapeCombo, form.structureMaxSizeCombo,
                                          form.structureDepthCombo, form.structureRimCombo, form.structureTypeCombo, form.pipeSizeCombo, form.pipeTypeCombo, form.pipeDiameterCombo })
                combo.Text = Common.AppDataFolder;
            return form;
        }

        [Fact]
        public void HostRunsPartstag_WhichStopsAtItsHostVersionCheck_AndLeavesTheDrawingAsItWas()
        {
            var (text, saved) = AcadHostRun.Run("133_TELBEZO/bin/Debug/TELBEZO.CIM.StructureTagger.dll", "PARTSTAG", "StructureTagger/network.json",
                "pickfirst: 100 110", "dialog: OK");

            Assert.Contains("Command: PARTSTAG", text);
            Assert.Contains("Unable to start the command.", text);
            Assert.Contains("has been currently loaded by an incompatible process", text);
            Assert.Contains("\"Concrete\"", saved);
        }

        /// <summary>The host check takes "21.0-23.1 (English)" as a range of major.minor and a language.</summary>
        [Theory]
        [InlineData(21, 0, 1033, true)]
        [InlineData(23, 1, 2057, true)]
        [InlineData(23, 2, 1033, false)]
        [InlineData(22, 0, 1031, false)]
        public void HostCheck_AcceptsAnEnglishHostInItsVersionRangeOnly(int major, int minor, int lcid, bool accepted)
        {
            Version version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version;
            int productLcid = Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid;
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = new Version(major, minor, 0, 0);
                Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid = lcid;

                Exception refused = Record.Exception(() => Common.LoadApplicationVersionInfo());

                Assert.Equal(accepted, refused == null);
                if (!accepted)
                    Assert.Contains($"Process: {major} v{minor}.", refused.Message);
            }
            finally
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Version = version;
                Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid = productLcid;
            }
        }

        /// <summary>The licence library on this machine refuses the add-in's licence manager; the add-in reports it and stops.</summary>
        [Fact]
        public void LicenceCheck_IsRefused()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var e = Assert.ThrowsAny<Exception>(() => Common.EnsureLicensed());

                Assert.StartsWith("0083.", e.Message);
                Assert.Null(Common.licenseManager);
                Assert.Contains("Authentication Failed.", Assert.Single(s.Dialogs));
            }
        }

        [Fact]
        public void Update_WritesChosenStructureValues_AndLeavesPlaceholderFieldsAlone()
        {
            using (var s = new AcadSession(Drawing))
            {
                var form = Form(s, new long[] { 100, 101 }, new long[0]);
                form.structureNameCombo.Text = "Steel";
                form.structureDepthCombo.Text = "3";
                form.structureRimCombo.Text = "fg";

                Commands.RefreshFormAndScreen(s.Document.Editor, form);

                var byDepth = Get<Structure>(s, 100);
                var byElevation = Get<Structure>(s, 101);
                Assert.Equal("Steel", byDepth.Material);
                Assert.Equal("Steel", byElevation.Material);
                Assert.Equal("F1", byDepth.Frame);
                Assert.Equal(3, byElevation.SumpDepth);
                Assert.Equal(StructureControlSumpType.ByElevation, byElevation.ControlSumpBy);
                Assert.Equal(StructureControlSumpType.ByDepth, byDepth.ControlSumpBy);
                Assert.Equal(21, byDepth.RefSurfaceId.Handle.Value);
                Assert.True(byDepth.RefAlignmentId.IsNull);
                Assert.Equal(0.5, byDepth.SurfaceAdjustmentValue);
            }
        }

        [Fact]
        public void Update_LeavesPipesWithReadOnlyMaterialOut()
        {
            using (var s = new AcadSession(Drawing))
            {
                var form = Form(s, new long[0], new long[] { 110, 111 });
                form.pipeDiameterCombo.Text = "8";
                form.pipeTypeCombo.Text = "Main St";

                Commands.RefreshFormAndScreen(s.Document.Editor, form);

                Assert.Equal(111, Assert.Single(form.excludedPipes).Handle.Value);
                Assert.Equal(8.0, Get<Pipe>(s, 110).PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).Value);
                Assert.Equal(30, Get<Pipe>(s, 110).RefAlignmentId.Handle.Value);
                Assert.Equal(12.0, Get<Pipe>(s, 111).PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).Value);
                Assert.True(Get<Pipe>(s, 111).RefAlignmentId.IsNull);
            }
        }

        [Fact]
        public void PipesOfferingDifferentDiameters_LockTheDiameterBoxToMultiple()
        {
            using (var s = new AcadSession(Drawing))
            {
                var form = Form(s, new long[0], new long[0]);
                var pipes = new List<Pipe> { Get<Pipe>(s, 110), Get<Pipe>(s, 111) };
                pipes[1].PartData.GetDataFieldBy(PartContextType.PipeInnerDiameter).ValueList.Values = new List<double> { 10 };
                var list = new List<string>();

                Commands.DetermineMultiplePipeSlopeText(pipes, form, ref list);

                Assert.Equal(new[] { "<<MULTIPLE>>" }, list);
                Assert.False(form.pipeDiameterCombo.Enabled);
            }
        }

        [Fact]
        public void PickedProfileViewPart_StandsForItsModelStructure_AndOtherObjectsAreFilteredOut()
        {
            using (var s = new AcadSession(Drawing, "120 100 130"))
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
            {
                var parts = (List<Part>)typeof(Commands).GetMethod("GetPartsInside", BindingFlags.Instance | BindingFlags.NonPublic)
                                                        .Invoke(new Commands(), new object[] { s.Document.Editor, t });

                Assert.Equal(new long[] { 100, 101 }, parts.Select(p => p.Handle.Value).OrderBy(h => h));
                Assert.Contains("1 were filtered out", s.Document.Editor.Output.ToString());
            }
        }

        [Fact]
        public void ProfileViewPartWithoutModelPart_IsLeftOutOfTheSelectionAndTheProfileViewScan()
        {
            using (var s = new AcadSession(Drawing, "120 100"))
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
            {
                ((ProfileViewPart)t.GetObject(s.Document.Database.GetObjectId(false, new Handle(120), 0), OpenMode.ForWrite)).ModelPartId = ObjectId.Null;

                var parts = (List<Part>)typeof(Commands).GetMethod("GetPartsInside", BindingFlags.Instance | BindingFlags.NonPublic)
                                                        .Invoke(new Commands(), new object[] { s.Document.Editor, t });

                Assert.Equal(new long[] { 100 }, parts.Select(p => p.Handle.Value));
                Assert.Empty(Commands.GetStructureProfileViewParts(s.Document.Database, t));
            }
        }
    }
}
