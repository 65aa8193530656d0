using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardDAL;
using Xunit;

namespace TELBEZO.Tests.Dashboard
{
    /// <summary>frmCompareFilterSettings (opened by ModelCompare) showing two projects' filters side by side.</summary>
    public class CompareFilterSettingsTests
    {
        private const string Key = "AUTHORIZATION-KEY-PLACEHOLDER";

        [Fact]
        public void TheFormShowsBothFiltersKeepsTheirTabsInStepAndReadsThemBack()
        {
            GetProjectDataFilters upper = new GetProjectDataFilters { IncludeProjectViews = false, FilterProjectFamiliesByPhaseCreatedName = "New Construction" };
            upper.FilterProjectFamiliesByBuiltInCategories.Add(BuiltInCategory.OST_Doors);
            upper.FilterProjectFamiliesByLevelNames.Add("Level 2");
            upper.FilterParametersByName.Add("Mark");

            using (frmCompareFilterSettings form = new frmCompareFilterSettings(Key, upper, "Upper Filter", new GetProjectDataFilters(), null))
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal(new[] { "Upper Filter", "Lower project filter" }, new[] { "lblUpperSettingsName", "lblLowerSettingsName" }.Select(n => form.Controls.Find(n, true).Single().Text).ToArray());
                Assert.True(form.ctlGetProjectDataFiltersUpper.IsForComparison);
                form.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex = 2;
                Assert.Equal(2, form.ctlGetProjectDataFiltersLower.tabMain.SelectedIndex);
                form.ctlGetProjectDataFiltersLower.tabMain.SelectedIndex = 1;
                Assert.Equal(1, form.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex);

                GetProjectDataFilters shown = form.ctlGetProjectDataFiltersUpper.GetProjectDataFilters();
                Assert.Equal(upper.ToXML(), shown.ToXML());
                Assert.Equal(new GetProjectDataFilters().ToXML(), form.ctlGetProjectDataFiltersLower.GetProjectDataFilters().ToXML());

                // What is checked on the panel is what it reads back.
                ((CheckBox)form.ctlGetProjectDataFiltersLower.Controls.Find("chkIncludeProjectWarnings", true).Single()).Checked = false;
                Assert.False(form.ctlGetProjectDataFiltersLower.GetProjectDataFilters().IncludeProjectWarnings);
                form.Close();
            }
        }

        [Fact]
        public void TheFormIsRefusedAWrongKey()
        {
            Assert.Throws<UnauthorizedAccessException>(() => new frmCompareFilterSettings("WRONG-KEY", new GetProjectDataFilters(), null, new GetProjectDataFilters(), null));
        }
    }
}
