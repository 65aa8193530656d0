using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.FeatureLine2Alignment;
using TELBEZO.CIM.FeatureLine2Alignment.Helpers;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.FeatureLine2Alignment
{
    /// <summary>FL2A through the host, where it stops at its licence check, then the alignment and profile it draws
    /// from a stand-in feature line (Commands.DrawAlignment and FillAlignmentHelper) behind the check.</summary>
    [Collection("Acad")]
    public class FeatureLine2AlignmentTests
    {
        private const string Drawing = "../FeatureLine2Alignment/featureline.json";
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);

        [Fact]
        public void HostRunsFl2a_WhichStopsAtItsLicenceCheck_AndLeavesTheDrawingAsItWas()
        {
            var (text, saved) = AcadHostRun.Run("118_TELBEZOCIMFeatureLine2Alignment/bin/Debug/TELBEZO.CIM.FeatureLine2Alignment.dll", "FL2A",
                "FeatureLine2Alignment/featureline.json", "dialog: OK", "dialog: OK", "dialog: OK", "dialog: OK");

            Assert.Contains("The serial number for product 118 is not valid.", text);
            Assert.Contains("Feature Line 2 Alignment has no valid license on this computer.", text);
            Assert.DoesNotContain("\"$type\": \"Profile\"", saved);
        }

        /// <summary>
        /// The window as FL2A makes it (its constructor builds the controls, then stops at the licence check), filled
        /// from the drawing; the alignment's style and label set and the profile's style and label set picked.
        /// </summary>
        private static FL2AlignmentForm Form(CivilDocument civil, Transaction t, bool reverse)
        {
            var form = (FL2AlignmentForm)FormatterServices.GetUninitializedObject(typeof(FL2AlignmentForm));
            Assert.Throws<TargetInvocationException>(() => typeof(FL2AlignmentForm).GetConstructor(Type.EmptyTypes).Invoke(form, null));
            typeof(FL2AlignmentForm).GetField("civilDocument", Private).SetValue(form, civil);
            typeof(FL2AlignmentForm).GetField("transaction", Private).SetValue(form, t);
            typeof(FL2AlignmentForm).GetMethod("LoadSettingsAndControls", Private).Invoke(form, null);
            form.SetLabelSelection("Road");
            form.SetProfileStyleSelection("Design");
            Field<ComboBox>(form, "alignmentLabelSetComboBox").SelectedItem = "Major and Minor";
            Field<ComboBox>(form, "labelSetComboBox").SelectedItem = "Grades";
            Field<CheckBox>(form, "autoSaveCheckBox").Checked = reverse;
            return form;
        }

        /// <summary>
        /// A straight feature line (three PIs and an elevation point on the first leg) gives an alignment of two lines,
        /// the reversed option runs it from its end; a feature line whose elevation point lies off the chord between
        /// its PIs gives an arc through it. The profile takes the feature line's elevations at their distances along it,
        /// one PVI for each change of grade, on the profile layer with the profile name as its modifier. The drawing
        /// already has an alignment of the suggested name (3398), so the new one takes it with the suffix (2394) added.
        /// </summary>
        [Theory]
        [InlineData(50, false, 2, 100.0, new[] { 0.0, 50, 100 }, new[] { 100.0, 102, 107 })]
        [InlineData(50, true, 2, 100.0, new[] { 0.0, 50, 100 }, new[] { 107.0, 102, 100 })]
        [InlineData(51, false, 1, 78.54, new[] { 0.0, 76.537 }, new[] { 100.0, 102 })]
        public void Fl2aDrawsTheAlignmentAndProfileOfTheFeatureLine(long featureLine, bool reverse, int entities, double length, double[] stations, double[] elevations)
        {
            using (var s = new AcadSession(Drawing))
            using (var t = s.Document.Database.TransactionManager.StartTransaction())
            {
                var civil = CivilApplication.ActiveDocument;
                var commands = new Commands();
                typeof(Commands).GetField("m_form", Private).SetValue(commands, Form(civil, t, reverse));
                typeof(Commands).GetField("m_featureline", Private).SetValue(commands,
                    t.GetObject(s.Document.Database.GetObjectId(false, new Handle(featureLine), 0), OpenMode.ForRead));

                typeof(Commands).GetMethod("DrawAlignment", Private).Invoke(commands, new object[] { civil, t, FL2AlignmentForm.status.OK });

                var alignment = (Alignment)t.GetObject(civil.GetAlignmentIds()[1], OpenMode.ForRead);
                Assert.Equal(("33982394", "C-ROAD", "Road", entities), (alignment.Name, alignment.Layer, alignment.StyleName, alignment.Entities.Count));
                Assert.Equal(length, alignment.EndingStation - alignment.StartingStation, 2);
                var modelSpace = (BlockTableRecord)t.GetObject(ModelSpaceId(s), OpenMode.ForRead);
                var profile = modelSpace.Cast<ObjectId>().Select(id => t.GetObject(id, OpenMode.ForRead)).OfType<Profile>().Single();
                Assert.Equal((alignment.ObjectId, "Design", "C-PROF-" + profile.Name), (profile.AlignmentId, profile.StyleName, profile.Layer));
                Assert.Equal(stations, Enumerable.Range(0, profile.PVIs.Count).Select(i => Math.Round(profile.PVIs[i].Station, 3)));
                Assert.Equal(elevations, Enumerable.Range(0, profile.PVIs.Count).Select(i => profile.PVIs[i].Elevation));
            }
        }

        /// <summary>An arc that does not start at its reference direction (a quarter circle from 90 to 180 degrees) is
        /// sampled from its start point along the arc.</summary>
        [Fact]
        public void ArcSamples_StartAtTheArcsStartPoint_AndStayOnTheArc()
        {
            var arc = new CircularArc3d(Point3d.Origin, Vector3d.ZAxis, Vector3d.XAxis, 10, Math.PI / 2, Math.PI);
            var list = new FLVertexList();

            typeof(FillAlignmentHelper).GetMethod("AddArcPoint", Private).Invoke(new FillAlignmentHelper(null, null, null), new object[] { arc, list });

            Assert.Equal(12, list.Count);
            Assert.Equal(0, list[0].DistanceTo(arc.StartPoint), 9);
            Assert.All(list, p => Assert.True(p.X <= 1e-9 && p.Y >= -1e-9));
        }

        private static ObjectId ModelSpaceId(AcadSession s)
        {
            using (var t = s.Document.Database.TransactionManager.StartOpenCloseTransaction())
                return ((BlockTable)t.GetObject(s.Document.Database.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace];
        }
    }
}
