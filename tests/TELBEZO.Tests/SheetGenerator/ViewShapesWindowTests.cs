using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// VIEWSHAPES' window as the command makes it (its constructor runs up to the product data's key check, which
    /// refuses, and the test goes on from there), shown on the stand-in drawing of SheetGeneratorTests; and the small
    /// dialogs the windows open.
    /// </summary>
    [Collection("Acad")]
    public class ViewShapesWindowTests
    {
        private const BindingFlags Own = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Makes a window as its command does: its constructor runs on the object until the product data's key
        /// check refuses (the form's controls are made by then); the test begins behind that check.</summary>
        internal static Form MakeBehindTheKeyCheck(string type, params object[] args)
        {
            var form = (Form)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(T(type));
            var constructor = T(type).GetConstructors(Own).Single();
            var refusal = Assert.Throws<TargetInvocationException>(() => constructor.Invoke(form, args));
            Assert.IsType<UnauthorizedAccessException>(refusal.InnerException);
            Assert.Equal("The authorization key is invalid.", refusal.InnerException.Message);
            return form;
        }

        internal static TField Field<TField>(object target, string name) =>
            (TField)target.GetType().GetField(name, Own).GetValue(target);

        /// <summary>The user settings as a first start finds them (nothing saved).</summary>
        internal static UserSettings FreshUserSettings()
        {
            typeof(UserSettings).GetField("myInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new UserSettings());
            return (UserSettings)Call(typeof(UserSettings), null, "GetInstance");
        }

        /// <summary>The user settings as the next start reads them from their file.</summary>
        internal static UserSettings SavedUserSettings()
        {
            typeof(UserSettings).GetField("myInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            return (UserSettings)Call(typeof(UserSettings), null, "GetInstance");
        }

        private static int PrintAreaBlocks(Database db, double fromX, double toX)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<BlockReference>()
                    .Count(b => b.Name == "PrintAreaBlock" && b.Position.X > fromX - 1 && b.Position.X < toX + 1);
            }
        }

        /// <summary>What a window's closing meets: its FormClosing handler saves the settings, and its FormClosed handler
        /// ends the analytics session, which reads the product data and so stops at its key check (as the constructor
        /// did); the window's message loop hands that refusal on as a thread exception.</summary>
        internal sealed class Closing : IDisposable
        {
            private readonly Form _form;
            internal bool Began { get; private set; }
            internal System.Collections.Generic.List<string> Refusals { get; } = new System.Collections.Generic.List<string>();

            internal Closing(Form form)
            {
                _form = form;
                form.FormClosing += OnClosing;
                Application.ThreadException += OnThreadException;
            }

            private void OnClosing(object sender, FormClosingEventArgs e) => Began = true;
            private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) => Refusals.Add(e.Exception.Message);

            public void Dispose()
            {
                Application.ThreadException -= OnThreadException;
                _form.Dispose();
            }
        }

        /// <summary>VIEWSHAPES' window: the saved settings (stations 1+00 to 3+00 of Alignment 1, matchlines every 100,
        /// avoiding vertices) show in its controls when it opens; the end station is changed to 4+00 and Create runs the
        /// job (print area blocks along the alignment from 1+00 to 4+00) and closes the window; the settings it saves
        /// on closing hold the change.</summary>
        [Fact]
        public void ViewShapesWindow_ShowsTheSavedSettings_CreatesTheViewShapes_AndSavesTheSettings()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK", "dialog: OK"))
            {
                var saved = FreshUserSettings();
                saved.ViewShapesSettings = new ViewShapesSettings { StartStation = "1+00", EndStation = "3+00", AutoDistanceBetweenMatchLines = false, DistanceBetweenMatchLines = "100", AvoidVertices = true, VertexBuffer = "2" };
                var form = MakeBehindTheKeyCheck("ViewShapesForm", s.Document);
                using (var closing = new Closing(form))
                {
                    form.Show();
                    Assert.Equal("Alignment 1", Field<ComboBox>(form, "comboBoxAlignment").Text);
                    Assert.Equal("PrintAreaBlock", Field<ComboBox>(form, "comboBoxPlanPrintAreaBlockName").Text);
                    Assert.Equal("1+00", Field<TextBox>(form, "txtStartSta").Text);
                    Assert.Equal("3+00", Field<TextBox>(form, "txtEndSta").Text);
                    Assert.Equal("100", Field<TextBox>(form, "txtDistBwMatchLines").Text);
                    Assert.True(Field<CheckBox>(form, "chkAvoidVert").Checked);
                    Assert.Equal("2", Field<TextBox>(form, "txtVertexBuffer").Text);

                    Field<TextBox>(form, "txtEndSta").Text = "4+00";
                    Field<Button>(form, "button1").PerformClick();

                    Assert.True(closing.Began, string.Join("\n", s.Dialogs));
                    Assert.Equal(new[] { "The authorization key is invalid." }, closing.Refusals);
                    Assert.True(PrintAreaBlocks(s.Document.Database, 100, 400) > 0);
                    Assert.Equal(0, PrintAreaBlocks(s.Document.Database, 0, 50) + PrintAreaBlocks(s.Document.Database, 450, 1000));
                    var next = SavedUserSettings();
                    Assert.Equal("4+00", next.ViewShapesSettings.EndStation);
                    Assert.Equal("1+00", next.ViewShapesSettings.StartStation);
                    Assert.True(next.ViewShapesSettings.AvoidVertices);
                }
            }
        }

        /// <summary>The dialogs the windows open, each made as its caller makes it and shown with its resources: the
        /// options (VIEWSHAPES' File > Options...), a new layer (the windows' new-layer buttons, through
        /// ControlsHelpers.SelectNewLayer) and the pipe networks (UPDATEPROFILEVIEWPARTS' Commands.GetNetworksSelection).</summary>
        [Fact]
        public void TheWindowsDialogs_OpenWithTheirResources()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: Cancel", "dialog: OK"))
            {
                FreshUserSettings();
                var form = MakeBehindTheKeyCheck("ViewShapesForm", s.Document);
                using (new Closing(form))
                {
                    form.Show();
                    Field<ToolStripMenuItem>(form, "toolStripMenuItem1").PerformClick();
                    var layers = new System.Collections.Generic.List<ComboBox> { Field<ComboBox>(form, "comboBoxTickMarkLayer") };
                    Call(T("ControlsHelpers"), null, "SelectNewLayer", form, layers, true);
                    Assert.Empty((System.Collections.IList)Call(typeof(Commands), null, "GetNetworksSelection", s.Document));
                }

                Assert.Equal(3, s.Dialogs.Count);
                Assert.StartsWith("[Dialog] Sheet Generator Utility: Default settings", s.Dialogs[0]);
                Assert.StartsWith("[Dialog] : The document must be saved after successfully creating a new layer.", s.Dialogs[1]);
                Assert.StartsWith("[Dialog] Select Networks:", s.Dialogs[2]);
            }
        }
    }
}
