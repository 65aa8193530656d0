using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Tests.Acad;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.Programs
{
    /// <summary>
    /// The windows and controls whose layout reads resources (icons, images, an image list, texts) that had no .resx
    /// built, each made as its callers make it: the layout is built, and a window whose constructor goes on to a check of
    /// its own (a key, the licence, the host version) stops at that check.
    /// </summary>
    [Collection("Revit")]
    public class FormResourcesTests
    {
        private static string Root => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));

        private static UIApplication Session(string data)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", data), copy);
            session.OpenAndActivateDocument(copy);
            return session;
        }

        private static Document Document(string data) => Session(data).ActiveUIDocument.Document;

        /// <summary>A type the tests can't name (internal, in an assembly that shows them none), made as its caller does.</summary>
        private static object Make(Assembly assembly, string type, params object[] args) =>
            Activator.CreateInstance(assembly.GetType(type, true), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);

        /// <summary>The licence core a CIM add-in's licence manager holds (PartsSwapper's, as its CheckLicense makes it).</summary>
        private static object LicenceCore()
        {
            var info = new TELBEZO.CIM.AppLicensingUtils.ProductInfoFactory("D959E091-185F-49CA-A394-E7B5A9A71874")
                .CreateAndFillProductInfo(Path.Combine(Root, "130_TELBEZOCIMPartsSwapper/bin/Debug"), new Guid("3A581273-7AF9-4E2A-91AA-3440273A0291"));
            var manager = new TELBEZO.RET.AppLicensing.LicenseManager("<LICENSING_AUTHORIZATION_KEY>", info);
            return typeof(TELBEZO.RET.AppLicensing.LicenseManager).GetField("licenseCore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
        }

        private static object AppLicensingForm(string name) =>
            Make(typeof(TELBEZO.RET.AppLicensing.LicenseManager).Assembly, "TELBEZO.RET.AppLicensing." + name, LicenceCore());

        private const string KeyRefused = "The authorization key is invalid.";
        private const string ScheduleXLCommon = "TELBEZO.RET.ScheduleXL.Common";
        private const string AnyCheck = "";

        /// <summary>Each form or control: how its callers make it, and the check it stops at after its layout (null: none).</summary>
        private static readonly Dictionary<string, (Func<object> Make, string StopsAt)> Forms = new Dictionary<string, (Func<object>, string)>
        {
            ["PartsSwapper.OptionsForm"] = (() => new TELBEZO.CIM.PartsSwapper.OptionsForm(), null),
            ["PipeDesigner.OptionsForm"] = (() => new TELBEZO.CIM.PipeDesigner.OptionsForm(TELBEZO.CIM.PipeDesigner.PipeMethod.PipeInvert,
                new List<string> { "Structure" }, new List<string> { "Pipe" }, new List<string> { "Cover" }), null),
            ["StructureTagger.MainForm"] = (() => { using (var s = new AcadSession("../StructureTagger/network.json")) return new TELBEZO.CIM.StructureTagger.MainForm(s.Document.Editor); },
                "has been currently loaded by an incompatible process"),
            ["SurveyTemplateManager.DescriptionKeySetSummaryForm"] = (() => new TELBEZO.CIM.SurveyTemplateManager.Forms.DescriptionKeySetSummaryForm("Topo Keys", 2, 1, 1, 3), null),
            // The stand-in licence server refuses, so the licence has no days to borrow.
            ["AppLicensing.frmBorrowLicense"] = (() => AppLicensingForm("frmBorrowLicense"), "MaxDate"),
            ["AppLicensing.frmChangeLicenseType"] = (() => AppLicensingForm("frmChangeLicenseType"), null),
            ["AppLicensing.frmLicenseInformation"] = (() => AppLicensingForm("frmLicenseInformation"), null),
            ["ModelCompare.frmOptions"] = (() => new TELBEZO.RET.ModelCompare.frmOptions(), null),
            ["ModelCompare.NewPairForm"] = (() => new TELBEZO.RET.ModelCompare.NewPairForm(Document("Revit/Rooms.json")), null),
            // Its data then goes through the dashboard and naming libraries, each behind a key ModelCompare hands over;
            // which of them stops it depends on those keys, so any check after the layout will do.
            ["ModelCompare.frmEditSchedulerConfigs"] = (() => new TELBEZO.RET.ModelCompare.frmEditSchedulerConfigs(Document("Revit/Rooms.json")), AnyCheck),
            ["OccupantFlowAnalyzer.ElementCollectionInterface"] = (() => new TELBEZO.RET.OccupantFlowAnalyzer.ElementCollectionInterface(), null),
            ["OccupantFlowAnalyzer.MainForm"] = (() => new TELBEZO.RET.OccupantFlowAnalyzer.MainForm(), KeyRefused),
            ["OccupantFlowAnalyzer.ReportForm"] = (() => new TELBEZO.RET.OccupantFlowAnalyzer.ReportForm(Document("OccupantFlowAnalyzer/Building.json"),
                new List<TELBEZO.RET.OccupantFlowAnalyzer.TargetElement>(), string.Empty), null),
            ["ScheduleXL.MainForm"] = (() => new TELBEZO.RET.ScheduleXL.MainForm(), ScheduleXLCommon),
            ["ScheduleXL.frmOptions"] = (() => new TELBEZO.RET.ScheduleXL.frmOptions(), null),
            // Its Load shows image 1 of the image list for an empty list of views.
            ["ScheduleXL.frmProgress"] = (() =>
            {
                var progress = new TELBEZO.RET.ScheduleXL.frmProgress(Document("ScheduleXL/Drafting.json"), new List<TELBEZO.RET.ScheduleXL.ScheduleXLView>(), false);
                progress.ChangePictureBoxIcon(0);
                return progress;
            }, null),
            ["ScheduleXL.frmReplacePath"] = (() => new TELBEZO.RET.ScheduleXL.frmReplacePath(Document("ScheduleXL/Drafting.json")), ScheduleXLCommon),
            ["ScheduleXL.frmSpreadsheet"] = (() => { Session("ScheduleXL/Drafting.json"); return new TELBEZO.RET.ScheduleXL.frmSpreadsheet(null); }, ScheduleXLCommon),
            ["SpreadsheetLink.FormImportResult"] = (() => new TELBEZO.RET.SpreadsheetLink.FormImportResult(), null),
            ["SpreadsheetLink.FormAdvancedSaveSettings"] = (() => new TELBEZO.RET.SpreadsheetLink.FormAdvancedSaveSettings(new TELBEZO.RET.SpreadsheetLink.UserSettings2DS()), null),
            // As Startup.StartSettingsEditor makes it, below Startup's key check.
            ["SuiteSettingsCommon.MainForm"] = (() => Make(typeof(TELBEZO.RET.SuiteSettingsCommon.Startup).Assembly, "TELBEZO.RET.SuiteSettingsCommon.MainForm",
                Root, TELBEZO.RET.SuiteSettingsCommon.TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(Root), Guid.NewGuid(), "2026", "20250101", "ENU",
                typeof(FormResourcesTests).Assembly), KeyRefused),
            ["RevitConfiguration.frmLocalFileConflict"] = (() => new TELBEZO.Revit.Configuration.frmLocalFileConflict(Path.Combine(Path.GetTempPath(), "Project_user.rvt")), null),
            ["SharedParametersFileTools.frmSelectParamsFromSPFile"] = (() => new TELBEZO.Revit.SharedParametersFileTools.frmSelectParamsFromSPFile("SharedParametersFileTools", string.Empty, null), null),
            // Nothing in the tree opens it; its Load selects an item of each combo box.
            ["TaskScheduler.EventActionFilterTimeEditor"] = (() =>
            {
                var editor = (System.Windows.Forms.Form)Make(typeof(TELBEZO.TaskScheduler.UIComponents.CalendarTriggerUI).Assembly, "TELBEZO.TaskScheduler.EventActionFilterTimeEditor");
                editor.Show();
                return editor;
            }, null),
            ["CommonDialogs.AboutForm"] = (() => new TELBEZO.Util.CommonDialogs.AboutForm(new TELBEZO.Util.CommonDialogs.AboutFormData(
                "PartsSwapper", "TELBEZO Parts Swapper", "2026", "25.0", "ENU", string.Empty, typeof(TELBEZO.CIM.PartsSwapper.OptionsForm).Assembly)), null),
            ["CommonDialogs.SelectFilesControl"] = (() => new TELBEZO.Util.CommonDialogs.SelectFilesControl(), null),
        };

        public static IEnumerable<object[]> Names => Forms.Keys.Select(name => new object[] { name });

        [Theory]
        [MemberData(nameof(Names))]
        public void TheLayoutReadsItsResources(string name)
        {
            object made = null;
            Exception error = null;
            RevitTestSupport.WithWindowsClosed(() =>
            {
                try { made = Forms[name].Make(); }
                catch (Exception ex) { error = ex; }
            });
            (made as IDisposable)?.Dispose();
            while (error is TargetInvocationException && error.InnerException != null) error = error.InnerException;

            Assert.False(error is MissingManifestResourceException, error?.Message);
            if (Forms[name].StopsAt == null) Assert.Null(error);
            else
            {
                Assert.NotNull(error);
                Assert.DoesNotContain(".InitializeComponent", error.StackTrace);
                Assert.Contains(Forms[name].StopsAt, error.Message);
            }
        }
    }
}
