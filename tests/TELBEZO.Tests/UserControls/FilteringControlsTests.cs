using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.UserControls;
using TELBEZO.Util.LoggingTools;
using Xunit;

namespace TELBEZO.Tests.UserControls
{
    /// <summary>
    /// The four-filter controls (4Vert, 4Horiz) shown with saved filter settings over the DashboardDS that GetProjectData
    /// reads from the stand-in project of the dashboard tests, edited, and read back.
    /// </summary>
    [Collection("WinForms")]
    public class FilteringControlsTests
    {
        private readonly Document document;
        private readonly DashboardDS data;
        private readonly ParameterFilteringSettingsForProjectsDS saved = new ParameterFilteringSettingsForProjectsDS();

        public FilteringControlsTests()
        {
            document = Document.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Project.json"),
                                     new Autodesk.Revit.ApplicationServices.Application("2021"));
            Authorization.Authorize("AUTHORIZATION-KEY-PLACEHOLDER", document);
            data = new ProjectDataAccessor(null, document).GetProjectData(document, new GetProjectDataFilters { IncludeAllVirtualParameterValues = false }, "Filter", false, false, string.Empty, null);
            // As in ParameterFilteringControlTests: the parameter types the stand-in's parameters do not carry.
            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow definition in data.ProjectFamilyParameterDefinition)
            {
                definition.ParameterTypeID = (int)(definition.Name == "Width" ? ParameterType.Number : ParameterType.Text);
                definition.IsFamily = false;
            }
            saved.Initialize();
            saved.ApplicationLevel[0].AllActiveFiltersRequired = true;
            saved.FilterForCategories.AddFilterForCategoriesRow((int)BuiltInCategory.OST_Doors);
            saved.ParameterFilter.AddParameterFilterRow(true, "Width", (int)ParameterType.Number, (int)ParameterFilterOperator.GreaterThan, "2.8", 0, string.Empty, string.Empty);
            saved.AcceptChanges();
        }

        [Fact]
        public void Vertical_ShowsTheSavedFilter_AndReadsBackAnAddedOne()
        {
            using (var control = new ctlProjectParameterFiltering4Vert())
            {
                control.Initialize("Doors", document, data, saved, false, false, string.Empty, null, null, null);
                Assert.True(control.chParameterFilter1.Checked);
                Assert.Equal("Width <Number>", control.cbParameterNameFilter1.Text);
                Assert.Equal("is greater than", control.cbParameterComparisonOperator1.Text);
                Assert.Equal("2.8", control.cbParameterValueFilter1.Text);
                Assert.Equal("All", control.cbLogicalFilter.Text);

                control.chParameterFilter2.Checked = true;
                control.cbParameterNameFilter2.Text = "Mark <Text>";
                Assert.Equal(new[] { "1", "2" }, control.cbParameterValueFilter2.Items.Cast<object>().Select(v => v.ToString()));
                control.cbParameterComparisonOperator2.Text = "equals";
                control.cbParameterValueFilter2.Text = "2";
                control.cbLogicalFilter.SelectedIndex = 1;

                // Validation errors block the vertical control's settings only when shown and cancelled.
                ParameterFilteringSettingsForProjectsDS settings = control.GetSettingsFromUI(out EventLoggingDS log, false);
                Assert.False(settings.ApplicationLevel.Single().AllActiveFiltersRequired);
                Assert.Equal(new[] { "True Width GreaterThan 2.8", "True Mark Equals 2", "False  Unknown ", "False  Unknown " },
                             settings.ParameterFilter.Select(f => f.Include + " " + f.ParameterName + " " + (ParameterFilterOperator)f.OperatorID + " " + f.ComparisonValueAsString));
                Assert.Equal((int)BuiltInCategory.OST_Doors, settings.FilterForCategories.Single().CategoryID);
            }
        }

        [Fact]
        public void Horizontal_RefusesAnActiveFilterWithoutParameter()
        {
            using (var control = new ctlProjectParameterFiltering4Horiz())
            {
                control.Initialize("Doors", document, data, saved, false, false, string.Empty, null, null, null);
                Assert.Equal("Width <Number>", control.cbParameterNameFilter1.Text);
                control.chParameterFilter1.Checked = false;
                Assert.NotNull(control.GetSettingsFromUI(out EventLoggingDS log, false));

                control.chParameterFilter3.Checked = true;
                Assert.Null(control.GetSettingsFromUI(out log, false));
                Assert.True(log.GetEventCount(SeverityLevel.Error) >= 2);
            }
        }
    }
}
