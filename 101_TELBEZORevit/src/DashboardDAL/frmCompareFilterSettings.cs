/*
 * Shows two project filter settings editors stacked in a horizontal split, each with a caption,
 * and keeps their selected tabs in step so the same page of both can be compared. The constructor
 * builds the controls, checks the authorization key, loads each editor with its filters and then
 * wires the tab handlers.
 */
using TELBEZO.Revit.DashboardData;
using System;
using System.Windows.Forms;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Displays a form to allow input of the two projects and settings used for comparing projects.
    /// </summary>
    public partial class frmCompareFilterSettings : Form
    {
        public frmCompareFilterSettings(
                string authorizationKey
            ,   GetProjectDataFilters upperFilters
            ,   string upperFiltersDisplayName
            ,   GetProjectDataFilters lowerFilters
            ,   string lowerFiltersDisplayName
        ) : base()
        {
            // Must run first, because every control touched below is created here.
            InitializeComponent();

            Common.ValidateAuthorizationKey(authorizationKey);

            this.ctlGetProjectDataFiltersUpper.Initialize(authorizationKey, upperFilters, null, true);
            this.ctlGetProjectDataFiltersLower.Initialize(authorizationKey, lowerFilters, null, true);

            // Only null falls back to the default caption; an empty string is shown as given.
            if (upperFiltersDisplayName != null)
            {
                this.lblUpperSettingsName.Text = upperFiltersDisplayName;
            }
            else
            {
                this.lblUpperSettingsName.Text = "Upper project filter";
            }
            if (lowerFiltersDisplayName != null)
            {
                this.lblLowerSettingsName.Text = lowerFiltersDisplayName;
            }
            else
            {
                this.lblLowerSettingsName.Text = "Lower project filter";
            }

            // Each handler copies its control's tab index into the other, so changing the tab in
            // either editor moves both.
            this.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndexChanged += new EventHandler(upperControl_TabPageChange);
            this.ctlGetProjectDataFiltersLower.tabMain.SelectedIndexChanged += new EventHandler(lowerControl_TabPageChange);

            // A panel made smaller than its editor's minimum size of 880 by 300 scrolls to reach
            // the rest.
            this.splitContainer1.Panel1.AutoScrollMinSize = this.ctlGetProjectDataFiltersUpper.MinimumSize;
            this.splitContainer1.Panel2.AutoScrollMinSize = this.ctlGetProjectDataFiltersLower.MinimumSize;
        }
        private void upperControl_TabPageChange(Object sender, EventArgs e)
        {
            this.ctlGetProjectDataFiltersLower.tabMain.SelectedIndex = this.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex;
        }
        private void lowerControl_TabPageChange(Object sender, EventArgs e)
        {
            this.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex = this.ctlGetProjectDataFiltersLower.tabMain.SelectedIndex;
        }
    }
}
