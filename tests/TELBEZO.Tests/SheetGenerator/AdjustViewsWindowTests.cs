using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator;
using TELBEZO.Tests.Acad;
using Xunit;
using static TELBEZO.Tests.SheetGenerator.SheetGeneratorTests;
using static TELBEZO.Tests.SheetGenerator.ViewShapesWindowTests;

namespace TELBEZO.Tests.SheetGenerator
{
    /// <summary>
    /// ADJUSTVIEWS' window as the command makes it (its constructor runs up to the product data's key check), on the
    /// stand-in drawing of SheetGeneratorTests with view shapes cut every 100 along the alignment (as VIEWSHAPES makes
    /// them) and its profile view PV 1 (stations 1+20..2+30) handed on as the command hands on the views picked.
    /// </summary>
    [Collection("Acad")]
    public class AdjustViewsWindowTests
    {
        /// <summary>ADJUSTVIEWS' window: the saved settings (match the plan view stations, from the first view shape) show
        /// in its controls; the station buffers are turned on with 5 at the start, and Apply sets PV 1 to the stations of
        /// the plan view shape it overlaps most, less and plus its buffers (1+00 - 5 .. 2+00), and closes the window; the
        /// settings it saves on closing hold the change.</summary>
        [Fact]
        public void AdjustViewsWindow_ShowsTheSavedSettings_AdjustsTheProfileView_AndSavesTheSettings()
        {
            using (var s = new AcadSession(Drawing, "dialog: OK", "dialog: OK"))
            {
                var db = s.Document.Database;
                Call(T("ViewShapes"), New("ViewShapes", s.Document, new GeneralSettings(), new ViewShapesSettings { StartStation = "0+00", EndStation = "10+00" }), "CreateOrUpdate");
                var saved = FreshUserSettings();
                saved.ViewAdjustmentSettings = new ViewAdjustmentSettings { MatchPlanViewStations = true, AutoMatchFirstViewshape = true, AddStationBuffer = false, BufferAtStart = "0", BufferAtEnd = "0" };
                var views = Call(T("SheetGenerator"), null, "GetProfileViews", db, System.Enum.Parse(T("ObjectHostStatus"), "Direct"));
                var form = MakeBehindTheKeyCheck("AdjustViewsForm", s.Document, views);
                using (var closing = new Closing(form))
                {
                    form.Show();
                    Assert.Equal("1", Field<Label>(form, "ProfileViewCountLabel").Text);
                    Assert.True(Field<CheckBox>(form, "MatchPlanViewStationsCheckBox").Checked);
                    Assert.True(Field<RadioButton>(form, "FirstPlanRadioButton").Checked);
                    Assert.False(Field<CheckBox>(form, "AddStationsBufferCheckBox").Checked);

                    Field<CheckBox>(form, "AddStationsBufferCheckBox").Checked = true;
                    Field<TextBox>(form, "BufferAtStartTextBox").Text = "5";
                    Field<Button>(form, "ApplyButton").PerformClick();

                    Assert.True(closing.Began, string.Join("\n", s.Dialogs));
                    Assert.Equal(new[] { "The authorization key is invalid." }, closing.Refusals);
                    using (var tr = db.TransactionManager.StartTransaction())
                    {
                        var view = (Autodesk.Civil.DatabaseServices.ProfileView)tr.GetObject(db.GetObjectId(false, new Handle(70), 0), OpenMode.ForRead);
                        Assert.Equal(95.0, view.StationStart, 6);
                        Assert.Equal(200.0, view.StationEnd, 6);
                    }
                    var next = SavedUserSettings();
                    Assert.True(next.ViewAdjustmentSettings.AddStationBuffer);
                    Assert.Equal("5", next.ViewAdjustmentSettings.BufferAtStart);
                }
            }
        }
    }
}
