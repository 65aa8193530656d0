using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.ParameterJammer;
using TELBEZO.RET.ParameterJammer.UserControls;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtils;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Tests.Revit;
using TELBEZO.Util.LoggingTools;
using Xunit;
using Common = TELBEZO.RET.ParameterJammer.Common;
using FamilyParameter = TELBEZO.RET.ParameterJammer.FamilyParameter;
using Jammer = TELBEZO.RET.ParameterJammer.ParameterJammer;

namespace TELBEZO.Tests.ParameterJammer
{
    /// <summary>
    /// Parameter Jammer on a stand-in project (Data/ParameterJammer: a door schedule of Maker, Fire Rating, Code and Finish,
    /// the family Door-Single placed with its parameters Maker, Rating, Finish and the shared Code, and a shared parameter
    /// file of those four and Depth). Its command stops at the licence refusal; the wizard's jobs run behind it, on the form
    /// the constructor builds before its licence check. The libraries' keys are given as the libraries take them (the
    /// family library's is its hidden string 3360, whose stand-in text is its id); the dashboard constants are in memory.
    /// </summary>
    [Collection("Revit")]
    public class ParameterJammerTests : IDisposable
    {
        private const string FamilyLibraryKey = "3360";
        private const string SharedParameterFileKey = "SharedParametersFileTools";
        private static readonly Guid ToolId = new Guid(Constants.k_PRODUCT_GUID);
        private static readonly FieldInfo FamilyLibraryKeyField = typeof(Constants).GetField(nameof(Constants.k_PARAMETER_FUNCTIONS_ID));
        private static readonly Type FamilyLibraryCommon = typeof(ParameterFunctions).Assembly.GetType("TELBEZO.Revit.FamilyUtils.Common");

        private readonly string folder = Path.Combine(Path.GetTempPath(), "jammer_" + Guid.NewGuid().ToString("N"));
        private readonly UIApplication session;
        private readonly Document document;
        private readonly object familyLibraryDashboard;
        private readonly string familyLibraryKey = Constants.k_PARAMETER_FUNCTIONS_ID;
        private MainForm form;

        public ParameterJammerTests()
        {
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "ParameterJammer")))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string project = Path.Combine(folder, "Project.json");
            File.WriteAllText(project, File.ReadAllText(project).Replace("%FOLDER%", folder.Replace("\\", "/")));
            session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            document = session.OpenAndActivateDocument(project).Document;
            Common.PassedInCommandData = new ExternalCommandData(session);

            // The product data beside the add-in names its tool, as the installed suite's does.
            ProductDeploymentData data = RevitTestSupport.SuiteData();
            data.Tools.Add(new ToolData { Id = ToolId, Name = "TELBEZO RET ParameterJammer", Description = "ParameterJammer", UsageType = UsageType.Paid });
            data.Save(RevitTestSupport.DataKey, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductData.pdd"));

            // The dashboard constants the add-in and the family library read: doors are a family category, walls are not;
            // text and length parameters with their shared parameter file names and spec ids.
            DashboardDS constants = new DashboardDS();
            constants.Category.AddCategoryRow(NewCategory(constants, BuiltInCategory.OST_Doors, true));
            constants.Category.AddCategoryRow(NewCategory(constants, BuiltInCategory.OST_Walls, false));
            foreach (var (id, name, token, spec) in new[] { (1, "Text", "TEXT", "autodesk.spec:spec.string"), (4, "Length", "LENGTH", "autodesk.spec.aec:length") })
            {
                DashboardDS.ParameterTypeRow type = constants.ParameterType.NewParameterTypeRow();
                type.ID = id; type.DisplayName = name; type.SharedParametersFileString = token;
                constants.ParameterType.AddParameterTypeRow(type);
                DashboardDS.SpecTypeIdRow specRow = constants.SpecTypeId.NewSpecTypeIdRow();
                specRow.TypeId = spec; specRow.DisplayName = name; specRow.LegacyParameterTypeEnumValue = id; specRow.SharedParametersFileString = token;
                constants.SpecTypeId.AddSpecTypeIdRow(specRow);
            }
            typeof(Common).GetField("s_DashboardDS", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, constants);
            typeof(RevitScheduleFunctions).GetField("dashboard", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, constants);
            FieldInfo byYear = FamilyLibraryCommon.GetField("dashboardDSByYear", BindingFlags.NonPublic | BindingFlags.Static);
            familyLibraryDashboard = byYear.GetValue(null);
            byYear.SetValue(null, new Dictionary<int, DashboardDS> { { 2026, constants } });

            TaskDialog.Shown.Clear();
            TaskDialog.Answers.Clear();
        }

        public void Dispose()
        {
            FamilyLibraryCommon.GetField("dashboardDSByYear", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, familyLibraryDashboard);
            FamilyLibraryKeyField.SetValue(null, familyLibraryKey);
            // A command the form raised and Revit has not run yet is not run for the next test's session.
            form?.MainUIExternalEvent.Dispose();
            form?.Dispose();
            Directory.Delete(folder, true);
        }

        private static DashboardDS.CategoryRow NewCategory(DashboardDS constants, BuiltInCategory category, bool familyFileCreatable)
        {
            DashboardDS.CategoryRow row = constants.Category.NewCategoryRow();
            row.ID = (int)category; row.EnumName = category.ToString(); row.IsFamilyFileCreatable = familyFileCreatable;
            return row;
        }

        private static T Field<T>(object form, string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static void Call(object form, string method, params object[] arguments) =>
            typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, arguments.Select(a => a.GetType()).ToArray(), null).Invoke(form, arguments);

        /// <summary>The form as its constructor leaves it at the licence refusal, with what the constructor sets up behind it and the command's external event.</summary>
        private MainForm FormBehindTheLicenceCheck()
        {
            form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            RevitTestSupport.WithWindowsClosed(() => Assert.Throws<TargetInvocationException>(() => typeof(MainForm).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(form, null)));
            typeof(MainForm).GetField("OPJ", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, new AddInRevitCommandInfo());
            Call(form, "SetupDataGrids");
            form.MainUIExternalEvent = ExternalEvent.Create(form.GetExternalEventHandler());
            return form;
        }

        /// <summary>The schedule's fields, the eligible shared parameters of the file and the family's mapping (the mapping job's steps).</summary>
        private RevitFamily MapDoorSingle(out List<SharedParameter> sharedParameters)
        {
            SharedParametersFileDS file = new SharedParametersFileFunctions(SharedParameterFileKey).Load(Path.Combine(folder, "SharedParameters.txt"), false, out EventLoggingDS log);
            List<ScheduleFieldParameter> fields = Jammer.RetrieveSharedParameterCombinations(document, new List<string> { "Door Schedule" }, new List<string> { "Door-Single" });
            sharedParameters = Jammer.GetListOfSharedParametersFromSharedParameterFile(document, file, fields, true);
            FamilyLibraryKeyField.SetValue(null, FamilyLibraryKey);
            return new Jammer().CreateFamilyMapping(document, sharedParameters, "Door-Single");
        }

        private static SharedParameterMapping Mapping(RevitFamily family, string name) => family.SharedParamaterMappings.Single(m => m.SharedParameter.Name == name);

        [Fact]
        public void TheCommandStopsAtTheLicenceRefusal()
        {
            string message = string.Empty;
            Result result = Result.Succeeded;
            List<string> windows = RevitTestSupport.WithWindowsClosed(() => result = new Command().Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal(Result.Failed, result);
            Assert.Equal("Some parts of this add-in are not installed correctly.", message);
            Assert.Contains(windows, w => w.Contains("Create License Manager") && w.Contains("Invalid Function invoked"));
        }

        [Fact]
        public void ProjectDataListsTheFamilySchedules_AndCheckingOneListsItsEditablePlacedFamilies()
        {
            MainForm form = FormBehindTheLicenceCheck();
            CheckedListBox schedules = Field<CheckedListBox>(form, "checkedListBox1");
            CheckedListBox families = Field<CheckedListBox>(form, "checkedListBox2");

            Call(form, "RunAddInRevitCommand", AddInRevitCommand.RefreshProjectData);
            Assert.Empty(schedules.Items);
            session.DoIdle();

            // The wall schedule's category makes no family files; no schedule is checked yet, so no family is offered.
            Assert.Equal(new[] { "Door Schedule" }, schedules.Items.Cast<string>());
            Assert.Empty(families.Items);
            schedules.SelectedIndex = 0;
            schedules.SetItemChecked(0, true);
            session.DoIdle();

            // Door-Double is not placed, Door-System can't be edited.
            Assert.Equal(new[] { "Door-Single" }, families.Items.Cast<string>());
            Assert.Equal("Ready", Field<ToolStripStatusLabel>(form, "toolstriplabelCurrentActivity").Text);
        }

        [Fact]
        public void MappingOffersTheScheduledSharedParameters_MatchingFamilyParametersByNameAndType_AndSkipsTheOnesInPlace()
        {
            RevitFamily family = MapDoorSingle(out List<SharedParameter> sharedParameters);

            // Depth is in no schedule of the family's category.
            Assert.Equal(new[] { "Maker", "Fire Rating", "Code", "Finish" }, sharedParameters.Select(p => p.Name));
            Assert.Equal(new[] { "Code", "Finish", "Maker", "Rating" }, family.FamilyParameters.Select(p => p.Name));
            Assert.Equal(SharedParameter.Mapped, Mapping(family, "Maker").Status);
            Assert.Equal("Maker", Mapping(family, "Maker").ReplacementFamilyParameterName);
            Assert.Equal(SharedParameter.NotMapped, Mapping(family, "Fire Rating").Status);
            Assert.Null(Mapping(family, "Fire Rating").ReplacementFamilyParameterName);
            // Code is already the file's shared parameter: nothing to replace, nothing offered but no choice.
            Assert.False(Mapping(family, "Code").IsReplaceable());
            Assert.Equal(2, Mapping(family, "Code").GetAvailableReplacementNames().Count);
            Assert.Equal(new[] { "", Strings.ReadRevitFamily_SharedParameterNameInConflict, Jammer.LABEL_FLOAT_TO_INSTANCE, Jammer.LABEL_FLOAT_TO_TYPE, "Code", "Finish", "Maker", "Rating" },
                Mapping(family, "Fire Rating").GetAvailableReplacementNames());
        }

        [Fact]
        public void TheGridOffersReplaceableMappingsTheirChoices_AutofillAddsTheChosenKind_AndTheWizardRefusesEmptyOrRepeatedReplacements()
        {
            RevitFamily family = MapDoorSingle(out _);
            MainForm form = FormBehindTheLicenceCheck();
            UltraGrid grid = Field<UltraGrid>(form, "UltraGridSearchResults");
            grid.SetDataBinding(new BindingList<RevitFamily> { family }, "", true);

            UltraGridRow[] rows = grid.Rows[0].ChildBands[0].Rows.ToArray();
            Assert.Equal(Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList, rows[1].Cells[1].Style);
            Assert.Same(Mapping(family, "Fire Rating").GetAvailableReplacementNames(), ((UltraDropDown)rows[1].Cells[1].ValueList).DataSource);
            Assert.Equal(Activation.NoEdit, rows[2].Cells[1].Activation);

            Field<ComboBox>(form, "comboBox1").Items.AddRange(new object[] { Jammer.LABEL_FIT_TO_TYPE, Jammer.LABEL_FLOAT_TO_TYPE });
            Field<ComboBox>(form, "comboBox1").SelectedItem = Jammer.LABEL_FLOAT_TO_TYPE;
            Call(form, "autofillReplacementFamilies_Click", form, EventArgs.Empty);
            Assert.Equal(Jammer.LABEL_FLOAT_TO_TYPE, Mapping(family, "Fire Rating").ReplacementFamilyParameterName);
            Assert.Equal("Maker", Mapping(family, "Maker").ReplacementFamilyParameterName);

            bool Advance()
            {
                typeof(MainForm).GetField("PreviousWizardPageIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 1);
                TabControlCancelEventArgs e = new TabControlCancelEventArgs(null, 2, false, TabControlAction.Selecting);
                Call(form, "wizardControl1_Selecting", form, e);
                return !e.Cancel;
            }
            Assert.True(Advance());
            Mapping(family, "Finish").ReplacementFamilyParameterName = "Maker";
            Assert.False(Advance());
            Call(form, "ClearReplacementFamilies_Click", form, EventArgs.Empty);
            Assert.Null(Mapping(family, "Maker").ReplacementFamilyParameterName);
            Assert.Equal("Code", Mapping(family, "Code").ReplacementFamilyParameterName);
            Assert.False(Advance());
            Assert.Equal(new[] { "Missing replacements: " + Jammer.LABEL_DUPLICATE_PROJECT_PARAMETERS_ISSUE, "Missing replacements: " + Jammer.LABEL_REQUIRED_FIELDS_EMPTY },
                TaskDialog.Shown);
        }

        [Fact]
        public void SwappingReplacesRenamesAndAddsTheFamilysParameters_ReloadsTheFamily_AndKeepsTheChoices()
        {
            RevitFamily family = MapDoorSingle(out _);
            Mapping(family, "Fire Rating").ReplacementFamilyParameterName = "Rating";
            Mapping(family, "Finish").ReplacementFamilyParameterName = Jammer.LABEL_FLOAT_TO_TYPE;
            Jammer.GetMappingTypeOfFamilyParametersFromGrid(family, out List<FamilyParameter> rename, out List<FamilyParameter> reload,
                out List<SharedParameterMapping> added, out List<SharedParameterMapping> replaced);
            Assert.Equal(new[] { "Finish" }, rename.Select(p => p.Name));
            Assert.Empty(reload);
            Assert.Equal(new[] { "Finish" }, added.Select(m => m.SharedParameter.Name));
            Assert.Equal(new[] { "Maker", "Fire Rating" }, replaced.Select(m => m.SharedParameter.Name));

            MainForm form = FormBehindTheLicenceCheck();
            Field<UltraGrid>(form, "UltraGridSearchResults").SetDataBinding(new BindingList<RevitFamily> { family }, "", true);
            Field<TextBox>(form, "serverTextBox").Text = Path.Combine(folder, "SharedParameters.txt");
            TaskDialog.Answers.Enqueue(TaskDialogResult.Yes);
            Call(form, "RunAddInRevitCommand", AddInRevitCommand.ManualSwapParameters);
            RevitTestSupport.WithWindowsClosed(() => session.DoIdle());

            Assert.Contains(TaskDialog.Shown, s => s.StartsWith("Parameter Jammer: " + Strings.ParametersWillBeReset));
            Document edited = document.EditFamily(family.Family);
            Autodesk.Revit.DB.FamilyParameter Parameter(string name) => edited.FamilyManager.get_Parameter(name);
            Assert.Equal(new Guid("11111111-aaaa-4aaa-8aaa-000000000001"), Parameter("Maker").GUID);
            Assert.Null(Parameter("Rating"));
            Assert.Equal(new Guid("11111111-aaaa-4aaa-8aaa-000000000002"), Parameter("Fire Rating").GUID);
            Assert.Equal("60", edited.FamilyManager.CurrentType.AsString(Parameter("Fire Rating")));
            Assert.Equal("Oak", edited.FamilyManager.CurrentType.AsString(Parameter("Finish (old)")));
            Assert.Equal(new Guid("11111111-aaaa-4aaa-8aaa-000000000004"), Parameter("Finish").GUID);
            Assert.False(Parameter("Finish").IsInstance);
            Assert.Equal(new Guid("11111111-aaaa-4aaa-8aaa-000000000003"), Parameter("Code").GUID);
            Assert.Contains("Fire Rating\t1\tRating", File.ReadAllLines(Common.GetParameterMappingFilePath()));
            File.Delete(Common.GetParameterMappingFilePath());
        }
    }
}
