using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.FireRating;
using TELBEZO.RET.FireRating.Data;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.FireRating
{
    /// <summary>
    /// Fire Rating's jobs, each run through the main form's dispatch on a stand-in project (three walls of
    /// two types on Level 1, two doors, line styles, a wall tag and detail component families). The
    /// application data folder is a temporary one.
    /// </summary>
    [Collection("Revit")]
    public class FireRatingTests : IDisposable
    {
        private readonly string configHome = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly UIApplication session;
        private readonly Document document;
        private readonly MainForm form;

        public FireRatingTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            typeof(UserSettings).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            TaskDialog.Shown.Clear();
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(configHome, "Project.json");
            Directory.CreateDirectory(configHome);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "FireRating", "Project.json"), copy);
            document = session.OpenAndActivateDocument(copy).Document;
            form = new MainForm(session.ActiveUIDocument);
            form.RunCommand(AddInRevitCommand.RefreshFromRevit);
        }

        public void Dispose()
        {
            form.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
            Directory.Delete(configHome, true);
        }

        private FireRatingDataSet.FireRatingRow Rating(string rating) => form.Data.FireRating.FindByFireRating(rating);

        private T[] InView<T>() where T : Element => new FilteredElementCollector(document, new ElementId(4)).OfClass(typeof(T)).Cast<T>().ToArray();

        private string TypeRating(long typeId) => document.GetElement(new ElementId(typeId)).get_Parameter(BuiltInParameter.FIRE_RATING).AsString();

        private void Map(string rating, string lineStyle, string wallTag, string detailComponent)
        {
            Rating(rating).LineStyleName = lineStyle;
            Rating(rating).WallTagName = wallTag;
            Rating(rating).DetailComponentFamilyName = detailComponent;
        }

        [Fact]
        public void CommandOpensTheFormOverTheActiveDocument()
        {
            string message = string.Empty;
            Result result = Result.Failed;

            var windows = RevitTestSupport.WithWindowsClosed(() => result = new Command().Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains(windows, w => w.StartsWith("Fire Rating"));
            // Closing the form keeps its mappings for the next session.
            Assert.True(File.Exists(Path.Combine(configHome, "TELBEZO Software", "Fire Rating", "LastSession.xml")));
        }

        [Fact]
        public void RefreshReadsTheDocument()
        {
            int elements = document.Elements.Count;

            Assert.Equal(new[] { string.Empty, "60" }, form.Data.FireRating.Select(r => r.FireRating));
            Assert.Equal(new[] { "(No Fire Rating)", "60" }, form.Data.FireRating.Select(r => r.FireRatingString));
            Assert.Equal(new[] { 2, 1 }, form.Data.WallType.Select(t => t.Count));
            Assert.Equal(new[] { string.Empty, "Fire 60", "Thin Lines" }, form.Data.LineStyle.Select(s => s.Name));
            Assert.Equal(new[] { string.Empty, "Wall Tag: Rating" }, form.Data.WallTag.Select(s => s.Name));
            // Only the line-based detail family can be placed along a line; the trial placements are rolled back.
            Assert.Equal(new[] { string.Empty, "Fire Line: 90 min" }, form.Data.DetailComponentFamily.Select(s => s.Name));
            Assert.Equal(elements, document.Elements.Count);
            Assert.Equal(new[] { "Existing", "New Construction" }, form.Data.Phase.Select(p => p.Name));
            Assert.Equal(new[] { "Level 1" }, form.ViewsList.Items.Cast<View>().Select(v => v.Name));
        }

        [Fact]
        public void GenerateUpdateAndRemoveGraphics()
        {
            form.RunCommand(AddInRevitCommand.SelectActiveViewIfPlanView);
            Assert.Single(form.ViewsList.CheckedItems);
            Map("60", "Fire 60", "Wall Tag: Rating", string.Empty);
            using (Transaction own = new Transaction(document, "own line"))
            {
                own.Start();
                document.Create.NewDetailCurve((View)document.GetElement(new ElementId(4)), Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0))).LineStyle = document.GetElement(new ElementId(40));
                own.Commit();
            }

            form.RunCommand(AddInRevitCommand.GenerateGraphics);

            // The two walls of rating 60 get a line of its style and a tag; the wall without a rating gets none.
            Assert.Equal(3, InView<DetailCurve>().Length);
            Assert.Equal(new long[] { 20, 21 }, InView<IndependentTag>().Select(t => t.TaggedElementId.HostElementId.Value));
            Assert.All(InView<IndependentTag>(), t => Assert.Equal(51, t.GetTypeId().Value));

            Map("60", "Fire 60", "Wall Tag: Rating", "Fire Line: 90 min");
            form.RunCommand(AddInRevitCommand.UpdateGraphics);

            // The generated lines give way to detail components; the user's own line of the same style stays.
            Assert.Single(InView<DetailCurve>());
            Assert.Equal(2, InView<FamilyInstance>().Count(i => i.Symbol.Id.Value == 61));
            Assert.Equal(2, InView<IndependentTag>().Length);

            form.RunCommand(AddInRevitCommand.RemoveGraphics);

            Assert.Single(InView<DetailCurve>());
            Assert.DoesNotContain(InView<FamilyInstance>(), i => i.Symbol.Id.Value == 61);
            Assert.Empty(InView<IndependentTag>());
        }

        [Fact]
        public void RemovingWithNamingMatchTakesOnlyLinesInTheirWallsStyle()
        {
            form.ViewsList.SetItemChecked(0, true);
            UserSettings.Default.MatchLineStyleNaming = true;
            Map("60", "Fire 60", string.Empty, string.Empty);
            Map(string.Empty, "Thin Lines", string.Empty, string.Empty);
            form.RunCommand(AddInRevitCommand.GenerateGraphics);
            Map("60", "Thin Lines", string.Empty, string.Empty);
            Map(string.Empty, "Fire 60", string.Empty, string.Empty);

            form.RunCommand(AddInRevitCommand.RemoveGraphics);

            Assert.Equal(3, InView<DetailCurve>().Length);

            Map("60", "Fire 60", string.Empty, string.Empty);
            Map(string.Empty, "Thin Lines", string.Empty, string.Empty);
            form.RunCommand(AddInRevitCommand.RemoveGraphics);

            Assert.Empty(InView<DetailCurve>());
        }

        [Fact]
        public void GraphicsFollowThePhaseAndTheTagSpacing()
        {
            form.ViewsList.SetItemChecked(0, true);
            form.PhaseComboBox.SelectedIndex = 1;
            Map("60", "Fire 60", "Wall Tag: Rating", string.Empty);
            UserSettings.Default.DeltaLength = 3;
            UserSettings.Default.WallMinLength = 1;

            form.RunCommand(AddInRevitCommand.GenerateGraphics);

            // Only wall 21 was built in Existing; its 10 ft run takes tags at 2, 5 and 8 ft.
            Assert.Single(InView<DetailCurve>());
            Assert.Equal(new[] { 2.0, 5.0, 8.0 }, InView<IndependentTag>().Select(t => Math.Round(t.TagHeadPosition.Y, 6)));
        }

        [Fact]
        public void SetWallFireRatingsDuplicatesOrRenamesTheTypes()
        {
            form.WallTypesList.SetItemChecked(1, true);
            form.FireRatingTextBox.Text = "90";

            form.RunCommand(AddInRevitCommand.SetWallFireRatings);

            WallType copy = document.Elements.OfType<WallType>().Single(t => t.Name == "Generic 100-90");
            Assert.Equal("90", TypeRating(copy.Id.Value));
            Assert.Equal(copy.Id, ((Wall)document.GetElement(new ElementId(22))).WallType.Id);
            Assert.Equal(string.Empty, TypeRating(11));
            Assert.NotNull(Rating("90"));

            // Asked again, the type of that name with the same values is taken, not copied once more.
            form.WallTypesList.SetItemChecked(form.WallTypesList.Items.Cast<FireRatingDataSet.WallTypeRow>().ToList().FindIndex(r => r.Name == "Generic 100"), true);
            form.RunCommand(AddInRevitCommand.SetWallFireRatings);
            Assert.Single(document.Elements.OfType<WallType>(), t => t.Name.StartsWith("Generic 100-90"));

            UserSettings.Default.DuplicateTypes = false;
            form.WallTypesList.SetItemChecked(form.WallTypesList.Items.Cast<FireRatingDataSet.WallTypeRow>().ToList().FindIndex(r => r.Name == "Generic 100-90"), true);
            form.FireRatingTextBox.Text = "120";

            form.RunCommand(AddInRevitCommand.SetWallFireRatings);

            Assert.Equal("Generic 100-120", copy.Name);
            Assert.Equal("120", TypeRating(copy.Id.Value));
        }

        [Fact]
        public void SetDoorFireRatingsTakesTheHostsRatingAndSplitsTheType()
        {
            form.RunCommand(AddInRevitCommand.SetDoorFireRatings);

            Assert.Equal("60", document.GetElement(new ElementId(32)).get_Parameter(BuiltInParameter.DOOR_FIRE_RATING).AsString());
            // The type takes the rating most of its doors have (a tie: the first); the others get a copy.
            Assert.Equal("60", TypeRating(31));
            FamilySymbol split = document.Elements.OfType<FamilySymbol>().Single(s => s.Name == "900 (1)");
            Assert.Equal(string.Empty, TypeRating(split.Id.Value));
            Assert.Equal(split.Id, document.GetElement(new ElementId(33)).GetTypeId());
            Assert.Equal(31, document.GetElement(new ElementId(32)).GetTypeId().Value);
        }

        [Fact]
        public void LoadDefaultWallTagLoadsItsFamilyOnce()
        {
            form.RunCommand(AddInRevitCommand.LoadDefaultWallTag);
            form.RunCommand(AddInRevitCommand.LoadDefaultWallTag);

            Assert.True(FamilyLoadOptionsNoParamOverwrite.FamilyFound);
            Assert.Single(document.Elements.OfType<FamilySymbol>(), s => s.Name == "Fire Rating");
            Assert.NotNull(form.Data.WallTag.FindByName("TELBEZO Fire Rating Wall Tag: Fire Rating"));
        }

        [Theory]
        [InlineData(" ($)", " (60)")]
        [InlineData("-$", "-60")]
        [InlineData("no rating", "-FR")]
        [InlineData("$-$", "-FR")]
        public void SuffixFormatsWithoutOneDollarFallBack(string format, string suffix)
        {
            Assert.Equal(suffix, TELBEZO.RET.FireRating.FireRating.FormatSuffix(format, "60"));
        }

        [Fact]
        public void ChoosingParametersOffersTheWallsTextParametersAndKeepsTheChoice()
        {
            string[] offered = null;
            using (System.Windows.Forms.Timer chooser = new System.Windows.Forms.Timer { Interval = 200 })
            {
                chooser.Tick += (sender, e) =>
                {
                    foreach (System.Windows.Forms.Form open in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Text == "Fire rating parameters").ToList())
                    {
                        System.Windows.Forms.ComboBox parameter = (System.Windows.Forms.ComboBox)open.Controls.Find("fireRatingParameter", false)[0];
                        offered = parameter.Items.Cast<object>().Select(p => p.ToString()).ToArray();
                        parameter.SelectedIndex = 0;
                        open.DialogResult = System.Windows.Forms.DialogResult.OK;
                    }
                };
                chooser.Start();
                typeof(MainForm).GetMethod("chooseParametersToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }

            Assert.Equal(new[] { "Comments" }, offered);
            Assert.Equal("Comments", UserSettings.Default.FireRatingParameter.ParameterName);
            Assert.Contains("<ParameterName>Comments</ParameterName>", File.ReadAllText(Path.Combine(configHome, "TELBEZO Software", "Fire Rating", "UserSettings.xml")));
            // The walls' types have no Comments parameter: every wall now reads as without a rating.
            Assert.Equal(new[] { string.Empty }, form.Data.FireRating.Select(r => r.FireRating));
        }

        [Fact]
        public void OptionsAreSavedOnlyOnOk()
        {
            var windows = RevitTestSupport.WithWindowsClosed(() => form.RunCommand(AddInRevitCommand.ModifyOptions));

            Assert.Contains(windows, w => w.StartsWith("Fire Rating options"));
            Assert.False(File.Exists(Path.Combine(configHome, "TELBEZO Software", "Fire Rating", "UserSettings.xml")));
        }

        [Fact]
        public void TheLastSessionsMappingsComeBackForNamesTheDocumentStillHas()
        {
            Map("60", "Fire 60", "Wall Tag: Rating", string.Empty);
            form.RunCommand(AddInRevitCommand.RefreshFromRevit);
            using (Transaction rename = new Transaction(document, "rename"))
            {
                rename.Start();
                document.GetElement(new ElementId(40)).Name = "Fire 60 (old)";
                rename.Commit();
            }

            using (MainForm next = new MainForm(session.ActiveUIDocument))
            {
                next.RunCommand(AddInRevitCommand.RefreshFromRevitAndLoadLastSessionSettings);

                Assert.Equal(string.Empty, next.Data.FireRating.FindByFireRating("60").LineStyleName);
                Assert.Equal("Wall Tag: Rating", next.Data.FireRating.FindByFireRating("60").WallTagName);
            }
        }
    }
}
