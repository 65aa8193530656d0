using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// The commands through the host example, which end at the product key's refusal; the licence check the forms start
    /// with; then the jobs behind them on a stand-in drawing (a 1000-unit alignment "Alignment 1", a 30 x 20 print area
    /// block and a matchline block).
    /// </summary>
    [Collection("Acad")]
    public class SheetGeneratorTests
    {
        private const string AddIn = "019_TELBEZOCIMSheetGenerator/bin/Debug/TELBEZO.CIM.SheetGenerator.dll";
        internal const string Drawing = "../SheetGenerator/road.json";
        private static readonly Assembly Product = typeof(GeneralSettings).Assembly;

        internal static Type T(string name) => Product.GetType("TELBEZO.CIM.SheetGenerator." + name, true);

        internal static object Call(Type type, object target, string method, params object[] args)
        {
            try
            {
                return type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .Single(m => m.Name == method && m.IsStatic == (target == null) && m.GetParameters().Length == args.Length).Invoke(target, args);
            }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static object New(string type, params object[] args) =>
            Activator.CreateInstance(T(type), BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, args, null);

        [Fact]
        public void HostRunsViewShapes_WhichEndsAtTheProductKeysRefusal()
        {
            var (text, _) = AcadHostRun.Run(AddIn, "VIEWSHAPES", "SheetGenerator/road.json", "dialog: OK");

            Assert.Contains("Command: VIEWSHAPES", text);
            Assert.Contains("An error occurred when validating the environment", text);
            Assert.Contains("at TELBEZO.C3D.Shared.Authenticator.Authentication", text);
        }

        [Fact]
        public void InitializeLicensing_RefusesWithoutALicence()
        {
            using (new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                var args = new object[] { null, true, null };
                Call(T("Common"), null, "InitializeLicensing", args);
                Assert.False((bool)args[1]);
            }
        }

        /// <summary>View shapes from station 0+00 to 10+00: print area blocks along the alignment, one after another.</summary>
        [Fact]
        public void ViewShapes_PlacesPrintAreaBlocksAlongTheAlignment()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var settings = new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" };
                var viewShapes = New("ViewShapes", s.Document, new GeneralSettings(), settings);
                var result = Call(T("ViewShapes"), viewShapes, "CreateOrUpdate");

                Assert.True((bool)T("ProcessResult").GetField("Success", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(result), string.Join("\n", s.Dialogs));
                using (var tr = s.Document.Database.TransactionManager.StartTransaction())
                {
                    var ms = (BlockTableRecord)tr.GetObject(s.Document.Database.CurrentSpaceId, OpenMode.ForRead);
                    var names = ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<BlockReference>().Select(b => b.Name).ToList();
                    Assert.Contains("PrintAreaBlock", names);
                }
            }
        }

        /// <summary>CREATELAYOUTS' choice of view shapes: each plan view shape ViewShapes made binds to the alignment and to
        /// the print area block around it (the layouts are made from these).</summary>
        [Fact]
        public void LayoutCreation_FindsTheViewShapesBoundToTheAlignment()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var general = new GeneralSettings();
                var viewShapes = New("ViewShapes", s.Document, general, new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" });
                Call(T("ViewShapes"), viewShapes, "CreateOrUpdate");

                var found = (System.Collections.IList)Call(T("SheetGenerator"), null, "GetLayoutCreateableViewshapePolylines", s.Document.Database, general, new CreateLayoutsSettings { PlanAndProfile = false, PlanOnly = true });
                Assert.Equal(10, found.Count);
            }
        }
    
        /// <summary>ADJUSTVIEWS' station matching: a profile view over stations 1+20..2+30 takes the range of the plan view
        /// shape it overlaps most (1+00..2+00), the view shapes being cut every 100 along the alignment.</summary>
        [Fact]
        public void AdjustViews_SetsAProfileViewToItsPlanViewShapesStations()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK"))
            {
                var general = new GeneralSettings();
                Call(T("ViewShapes"), New("ViewShapes", s.Document, general, new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var db = s.Document.Database;
                var pv = db.GetObjectId(false, new Handle(70), 0);
                var adjustment = New("ViewAdjustment", s.Document, general, new ViewAdjustmentSettings { MatchPlanViewStations = true, AutoMatchFirstViewshape = true });
                var result = Call(T("ViewAdjustment"), adjustment, "Adjust", new System.Collections.Generic.List<ObjectId> { pv }, T("SheetGenerator").GetMethod("GetAlignment", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(Database), typeof(string) }, null).Invoke(null, new object[] { db, "Alignment 1" }), null);

                Assert.True((bool)T("ProcessResult").GetField("Success", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(result), string.Join("\n", s.Dialogs));
                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var view = (Autodesk.Civil.DatabaseServices.ProfileView)tr.GetObject(pv, OpenMode.ForRead);
                    Assert.Equal(100.0, view.StationStart, 6);
                    Assert.Equal(200.0, view.StationEnd, 6);
                }
            }
        }

        /// <summary>Layout and drawing names: the auto fields are filled in; a template that leaves a name blank or with a
        /// character a file name can't hold is refused, and the layout name field only where it is allowed.</summary>
        [Fact]
        public void NameTemplates_FillTheAutoFields_AndRefuseWhatCantNameAFile()
        {
            var layouts = T("Layouts");
            Assert.Equal("CL 2 (0+00 - 3+00)", Call(layouts, null, "GetNameFromTemplate", "<AlignmentName> <Number> (<StartStation> - <EndStation>)", "CL", "L", "D", "0+00", "3+00", "2"));
            Assert.True((bool)Call(layouts, null, "IsFileNameTemplateValid", "<DrawingName> <Number>", false));
            Assert.False((bool)Call(layouts, null, "IsFileNameTemplateValid", "<StartStation>", false));
            Assert.False((bool)Call(layouts, null, "IsFileNameTemplateValid", "<DrawingName>/<Number>", false));
            Assert.True((bool)Call(layouts, null, "IsFileNameTemplateValid", "<LayoutName>", true));
        }

        /// <summary>ClosedRange, the stations' ranges the view shapes are cut by: a value maps by its place between the ends.</summary>
        [Fact]
        public void ClosedRange_MapsAValueByItsPlaceBetweenTheEnds()
        {
            var source = New("ClosedRange", 0.0, 100.0);
            var target = New("ClosedRange", 1000.0, 1200.0);
            Assert.Equal(1050.0, (double)Call(T("ClosedRange"), source, "Map", 25.0, target));
            Assert.True((bool)Call(T("ClosedRange"), source, "Contains", 100.0));
            Assert.False((bool)Call(T("ClosedRange"), source, "Contains", 100.5));
        }

        /// <summary>Layouts are keyed by name, ignoring case: "SHEET 1" is found in a set holding "Sheet 1".</summary>
        [Fact]
        public void Layout_IsFoundInASetByItsNameInAnotherCase()
        {
            var set = new System.Collections.Generic.HashSet<object> { New("AutoCADLayout", "Sheet 1", null, "", null, "") };
            Assert.Contains(New("AutoCADLayout", "SHEET 1", null, "", null, ""), set);
        }

        /// <summary>A saved choice is selected again by its own entry, not by an earlier one it begins ("Road 2").</summary>
        [Fact]
        public void SavedChoice_SelectsItsOwnEntry_NotAnEarlierOneItBegins()
        {
            var box = new System.Windows.Forms.ComboBox();
            box.Items.AddRange(new object[] { "Road 2", "Road" });
            Call(T("ControlsHelpers"), null, "SetComboboxValue", box, "Road", false);
            Assert.Equal("Road", box.SelectedItem);
        }
}
}
