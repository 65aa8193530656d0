using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using TELBEZO.CIM.PipeDesigner;
using TELBEZO.Tests.Acad;
using Xunit;
using Sheet = TELBEZO.CIM.PipeDesigner.SpreadsheetGearFunctions;

namespace TELBEZO.Tests.PipeDesigner
{
    /// <summary>PipeDes: started through the host example, then its selection, design, cover and apply steps behind the
    /// licence check, on a stand-in network of three manholes and two pipes (MH-1, P-1, MH-2, P-2, MH-3).</summary>
    [Collection("Acad")]
    public class PipeDesignerTests
    {
        private const string Drawing = "../PipeDesigner/network.json";

        private static T Get<T>(AcadSession s, long handle) where T : DBObject =>
            (T)s.Document.Database.GetObjectId(false, new Handle(handle), 0).GetObject(OpenMode.ForRead);

        private static IRange Cell(int row, int column) => MainForm.LockedWorkbookView.ActiveWorksheet.Cells[row, column];

        /// <summary>The dialog as PipeDes makes it, with the parts picked (from the script) put in its sheet.</summary>
        private static MainForm Select(AcadSession s)
        {
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
            {
                var form = new MainForm(s.Document.Editor, t, s.Document);
                form.m_ALLPARTS = Commands.GetAllParts(t);
                form.m_PARTVIEWS = Commands.GetAllStructurePartProfiles(s.Document.Database, t);
                var picked = ACADSelection.ModifiedFindShortestNetworkPath(s.Document.Editor, t, new List<Type> { typeof(Pipe), typeof(Structure), typeof(ProfileViewPart) },
                    new List<Type> { typeof(Pipe), typeof(Structure) }, true, OpenMode.ForWrite, form, form.m_PARTVIEWS);
                if (picked != null) form.SetSelectedParts(picked.Cast<Part>().ToList(), true);
                t.Abort();
                return form;
            }
        }

        private static void ReadSheet(MainForm form) =>
            Sheet.ReadPartsFromSheet(MainForm.LockedWorkbookView, form.CivilParts, form.CurrentPartProperties, MainForm.CurrentDesignMethod);

        [Fact]
        public void HostRunsPipeDes_WhichEndsAtTheLicenceRefusal_AndLeavesTheDrawingAsItWas()
        {
            var (text, saved) = AcadHostRun.Run("134_TELBEZOCIMPipeDesigner/bin/Debug/TELBEZO.CIM.PipeDesigner.dll", "PipeDes", "PipeDesigner/network.json",
                "pickfirst: 110", "dialog: OK", "dialog: OK", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: PIPEDES", text);
            Assert.Contains("The serial number for product 134 is not valid", text);
            Assert.Contains("License error: Pipe Designer can't start without a valid license.", text);
            // The error report's version slot holds the host's version.
            Assert.Contains("Revit version number: 25.0", text);
            Assert.Contains("100.3", saved);
        }

        [Fact]
        public void PickingTheEndStructures_SelectsTheRunBetween_AndReadsItIntoPartProperties()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                var parts = form.OriginalPartProperties;

                Assert.Equal(new[] { "MH-1", "P-1", "MH-2", "P-2", "MH-3" }, form.CivilParts.Select(p => p.Name));
                Assert.Equal(new[] { true, false, true, false, true }, parts.Select(p => p.IsStructure()));
                Assert.Equal(100.15, parts[1].Invert1, 6);
                Assert.Equal(99.9, parts[1].Invert2, 6);
                Assert.Equal(-0.5, parts[1].Slope, 6);
                Assert.Equal(50, parts[1].Length, 6);
                Assert.Equal(99.25, parts[2].Invert, 6);
                Assert.Equal(104, parts[2].GetRimElevation(), 6);
                Assert.Equal(0.175, parts[2].Drop, 6);
            }
            // A profile view part picked after a drawn part is refused.
            using (var s = new AcadSession(Drawing, "100", "122"))
            {
                var form = Select(s);

                Assert.Equal(UserCommand.InvalidSelection, form.UserCommand);
                Assert.Empty(form.CivilParts);
            }
        }

        [Fact]
        public void EvenSlope_RunsFromTheFirstInvertToTheLast_LessTheDrops()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                ReadSheet(form);
                MainForm.SelectedStructureMethod = StructureMethod.StructureSump;
                var write = typeof(MainForm).GetMethod("WriteComputedValues", BindingFlags.Instance | BindingFlags.NonPublic);

                Assert.True((bool)write.Invoke(form, new object[] { form.CurrentPartProperties.GetRange(1, 3), 1 }));

                // (100.15 - 99.425 - 0.175) / 100 m, falling.
                Assert.Equal(-0.55, (double)Cell(1, Sheet.CoordinateColumn).Value, 6);
                Assert.Equal(-0.55, (double)Cell(2, Sheet.CoordinateColumn).Value, 6);
            }
        }

        [Theory]
        [InlineData(ConstantMethod.DropConstant, 0.1, 0.5)]
        [InlineData(ConstantMethod.FactorConstant, 0.055, 0.8)]
        public void MatchingCrowns_HoldsTheDropOrTheFactorBetweenPipesOfTwoSizes(ConstantMethod constant, double drop, double factor)
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var settings = UserSettings.GetInstance();
                settings.SelectedDesignMethod = DesignMethod.SlopesMatchCrowns;
                settings.SelectedConstantMethod = constant;
                settings.DropConstant = 0.1m;
                settings.FactorConstant = 0.8m;
                settings.SelectedStructureMethod = StructureMethod.StructureSump;
                settings.SelectedPipeMethod = PipeMethod.PipeInvert;
                var form = Select(s);

                form.Show();
                try
                {
                    // MH-2 sits between P-1 (0.3 m) and P-2 (0.45 m).
                    Assert.Equal(drop, (double)Cell(2, Sheet.DistanceColumn).Value, 6);
                    Assert.Equal(factor, (double)Cell(2, Sheet.ValueResetColumn).Value, 6);
                }
                finally
                {
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void MinimumCover_SetsThePipeEndsBelowGround_AndLowersThemByTheShortfallAtMidPipe()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                ReadSheet(form);
                var cover = UserSettings.GetInstance().CoverSettings;
                cover.PipeCenter = true;
                cover.PipeInterval = false;
                MainForm.CurrentDesignMethod = DesignMethod.Elevations;
                MainForm.PipeSetting = PipeMethod.PipeInvert;

                Assert.True(Sheet.WritePipeElevations(MainForm.LockedWorkbookView, 2.0, form.CurrentPartProperties, form.CivilParts));

                // P-1: ground 105 and 103.667 at its ends, 104 at mid-pipe where the 2 m cover falls short by 1/3.
                double shortfall = 1 / 3.0;
                Assert.Equal(105 - 2 - shortfall - 0.32, (double)Cell(1, Sheet.StartDepthColumn).Value, 6);
                Assert.Equal(104 - 25 / 75.0 - 2 - shortfall - 0.32, (double)Cell(1, Sheet.EndDepthColumn).Value, 6);
                // P-2 keeps the cover all along.
                Assert.Equal(103 - 2 - 0.47, (double)Cell(2, Sheet.EndDepthColumn).Value, 6);
            }
        }

        [Fact]
        public void Apply_WithOnlyTheLastPartEdited_CountsAsAChange()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                ReadSheet(form);
                // MH-3, the last part of the run.
                form.CurrentPartProperties[4].Sump += 0.1;
                var compare = typeof(MainForm).GetMethod("HasPropertyChanges", BindingFlags.Instance | BindingFlags.NonPublic);

                Assert.True((bool)compare.Invoke(form, new object[] { form.CurrentPartProperties, form.OriginalPartProperties }));
            }
        }

        [Fact]
        public void Apply_WithABlankPipeName_KeepsTheDialogOpen()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                Cell(2, Sheet.LabelStartColumn).Formula = "";
                var apply = typeof(MainForm).GetMethod("OnApply", BindingFlags.Instance | BindingFlags.NonPublic);

                apply.Invoke(form, new object[] { null, EventArgs.Empty });

                Assert.Contains(s.Dialogs, d => d.Contains("Missing Pipe Part Name"));
                Assert.NotEqual(UserCommand.ApplyChanges, form.UserCommand);
            }
        }

        [Fact]
        public void PipeRules_FlagACoverOrALengthBelowTheRuleMinimum()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                MainForm.CheckRuleViolations = true;
                UserSettings.GetInstance().CheckRuleViolations = true;
                Select(s);

                // P-2 overrides its rules with a 3.5 m minimum cover and a 60 m minimum length; its cover is 3.18 m at
                // its lower end and it is 50 m long.
                Assert.Contains("[V:MnC<=3.5]", Cell(2, Sheet.AlignmentEndColumn).Text);
                Assert.Contains("[V:LG<=60]", Cell(2, Sheet.AlignmentEndColumn).Text);
                Assert.Equal(255, Cell(2, Sheet.StatusColumn).Font.Color.R);
                Assert.DoesNotContain("[V:", Cell(1, Sheet.AlignmentEndColumn).Text);
            }
        }

        [Fact]
        public void ApplyPartChanges_WritesInvertsToPipeEnds_AndRimsAndSumpsToStructures()
        {
            using (var s = new AcadSession(Drawing, "100", "102", ""))
            {
                var form = Select(s);
                ReadSheet(form);
                form.CurrentPartProperties[1].Invert1 = 100.0;
                form.CurrentPartProperties[1].Invert2 = 99.8;
                form.CurrentPartProperties[2].Invert = 99.0;
                form.CurrentPartProperties[2].SetRimElevation(104.5);

                Commands.ApplyPartChanges(s.Document.Editor, form);

                Assert.Equal(100.15, Get<Pipe>(s, 110).StartPoint.Z, 6);
                Assert.Equal(99.95, Get<Pipe>(s, 110).EndPoint.Z, 6);
                Assert.Equal(104.5, Get<Structure>(s, 101).RimElevation, 6);
                Assert.Equal(99.0, Get<Structure>(s, 101).SumpElevation, 6);
                Assert.Equal(StructureControlSumpType.ByDepth, Get<Structure>(s, 101).ControlSumpBy);
            }
            // Picked against its drawn direction, a pipe takes the first invert at its end.
            using (var s = new AcadSession(Drawing, "102", "101", ""))
            {
                var form = Select(s);
                ReadSheet(form);
                Assert.Equal(99.425, form.CurrentPartProperties[1].Invert1, 6);
                form.CurrentPartProperties[1].Invert1 = 99.3;
                form.CurrentPartProperties[1].Invert2 = 99.6;

                Commands.ApplyPartChanges(s.Document.Editor, form);

                Assert.Equal(99.825, Get<Pipe>(s, 111).StartPoint.Z, 6);
                Assert.Equal(99.525, Get<Pipe>(s, 111).EndPoint.Z, 6);
            }
        }
    }
}
