using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.DatabaseServices;
using LiveCharts.Defaults;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.AutoGrader;
using TELBEZO.CIM.AutoGrader.Enums;
using TELBEZO.Tests.Acad;
using TELBEZO.Wpf.Shared;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace TELBEZO.Tests.AutoGrader
{
    /// <summary>
    /// AutoGrader's family and child line wrappers and the main view model's import check, below the windows, on the
    /// curb drawing (a feature line rising from 100 to 102, EG and FG).
    /// </summary>
    [Collection("Acad")]
    public class AutoGraderViewModelMendTests
    {
        private static AcadSession Open() => AutoGraderTests.Open(new ShownExceptions());

        private static ChildFeatureLine Child(string name, MethodSelectionEnum method, ChildSideSelectionEnum side) =>
            new ChildFeatureLine
            {
                GradingChildName = name, Anchor = "Parent", SelectedMethod = method, SelectedSide = side,
                Style = "Standard", Layer = "0", Site = "<none>", DaylightFrequencySettings = new DaylightFrequencySettings()
            };

        private static GradingFamilyWrapper Family(params ChildFeatureLine[] children) =>
            new GradingFamilyWrapper(new GradingFamily
            {
                FamilyName = "Curb", FamilyGuid = Guid.NewGuid(), GradingType = GradingTypeEnum.Parallel,
                SelectedStationingOption = StationingSelectionEnum.Full,
                ParentFeatureLines = new ObservableCollection<Handle> { new Handle(20) },
                ChildFeatureLines = new ObservableCollection<ChildFeatureLine>(children)
            });

        /// <summary>
        /// The preview starts at the curb's start elevation (100, 100); a right-side line at 2% down to 99 ends 50 to
        /// the right, toward -X like every other right-side line, not 50 to the left.
        /// </summary>
        [Fact]
        public void Preview_DrawsRightSideSlopeToElevationOnTheRight()
        {
            using (Open())
            {
                var right = Child("Right", MethodSelectionEnum.SlopeToElevation, ChildSideSelectionEnum.Right);
                right.Slope = 2;
                right.Elevation = 99;
                var points = Family(right).PreviewSeriesCollection[0].Values.Cast<ObservablePoint>().ToList();

                Assert.Equal(new[] { 100d, 50d }, points.Select(p => p.X));
                Assert.Equal(new[] { 100d, 99d }, points.Select(p => p.Y));
            }
        }

        /// <summary>
        /// A blank child name marks the family invalid; renaming a sibling validly leaves it so while the blank stays.
        /// </summary>
        [Fact]
        public void BlankChildName_KeepsFamilyErrorWhenASiblingIsRenamed()
        {
            using (Open())
            {
                var family = Family(Child("Toe", MethodSelectionEnum.DistanceToSlope, ChildSideSelectionEnum.Left),
                    Child("Top", MethodSelectionEnum.DistanceToSlope, ChildSideSelectionEnum.Right));
                family.ChildFeatureLines[0].GradingChildName = "";
                family.ChildFeatureLines[1].GradingChildName = "Back";

                Assert.NotNull(family.GetErrors("GradingChildName"));
                Assert.True(family.HasErrors);
            }
        }

        /// <summary>A station interval cell given letters only keeps its value and shows the error instead of throwing.</summary>
        [Fact]
        public void StationIntervalCell_TakesLettersAsAnError()
        {
            using (Open())
            {
                var settings = new StationOptionSettingsWrapper(new StationOptionSettings());
                settings.IntervalsCellValue = "ft";

                Assert.Equal(100, settings.Intervals);
                Assert.Equal(new[] { "missing value" }, settings.GetErrors("IntervalsCellValue").Cast<string>());
            }
        }

        /// <summary>
        /// A family read from a list-of-families file has no default child template; its drawing check still runs
        /// (the child's surface, not in the drawing, is cleared) instead of throwing, which left nothing imported.
        /// </summary>
        [Fact]
        public void ImportCheck_TakesFamilyWithoutDefaultChildTemplate()
        {
            using (Open())
            {
                var child = Child("Toe", MethodSelectionEnum.SlopeToSurface, ChildSideSelectionEnum.Left);
                child.SelectedSurface = new Handle(999);
                var family = Family(child);
                Assert.Null(family.DefaultChildLineTemplate);

                var check = typeof(MainViewModel).GetMethod("VerifyDrawingSpecificProperties", BindingFlags.NonPublic | BindingFlags.Instance);
                try { check.Invoke(FormatterServices.GetUninitializedObject(typeof(MainViewModel)), new object[] { new List<GradingFamilyWrapper> { family } }); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }

                Assert.Equal(default(Handle), family.ChildFeatureLines[0].SelectedSurface);
            }
        }
    }
}
