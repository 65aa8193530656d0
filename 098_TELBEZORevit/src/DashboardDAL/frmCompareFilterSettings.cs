/*
 * Shows two GetProjectDataFilters sets for comparison, one in each half of a horizontal split,
 * with a caption above each. The tab pages of the two filter controls are kept on the same index,
 * so matching pages are always shown side by side.
 */
using System;
using System.Windows.Forms;

using Autodesk.Revit.DB;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// Form to display settings for comparison.
	/// </summary>
	public partial class frmCompareFilterSettings : Form
	{
		#region Constructors


		/// <summary>
		/// frmCompareFilterSettings
		/// </summary>
		/// <param name="authorizationKey"></param>
		/// <param name="upperFilters"></param>
		/// <param name="upperFiltersDisplayName"></param>
		/// <param name="lowerFilters"></param>
		/// <param name="lowerFiltersDisplayName"></param>
		public frmCompareFilterSettings( string authorizationKey, GetProjectDataFilters upperFilters, string upperFiltersDisplayName, GetProjectDataFilters lowerFilters, string lowerFiltersDisplayName )
		{
			// Must run first so the filter controls and labels exist before they are initialized
			// and captioned below.
			InitializeComponent();
			Common.AuthorizeInternalInstance( authorizationKey );
			// Both controls get no project document.
			ctlGetProjectDataFiltersUpper.Initialize( authorizationKey, upperFilters, ( Document )null, true );
			ctlGetProjectDataFiltersLower.Initialize( authorizationKey, lowerFilters, ( Document )null, true );
			// Only null falls back to the default caption; an empty string is shown as given.
			if ( upperFiltersDisplayName != null )
			{
				this.lblUpperSettingsName.Text = upperFiltersDisplayName;
			}
			else
			{
				this.lblUpperSettingsName.Text = "Upper Settings";
			}
			if ( lowerFiltersDisplayName != null )
			{
				this.lblLowerSettingsName.Text = lowerFiltersDisplayName;
			}
			else
			{
				this.lblLowerSettingsName.Text = "Lower Settings";
			}
			// Each handler copies its control's selected tab index onto the other control. The
			// mirrored assignment leaves the two indexes equal, so the exchange stops after one
			// round.
			this.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndexChanged += UpperTabMain_SelectedIndexChanged;
			this.ctlGetProjectDataFiltersLower.tabMain.SelectedIndexChanged += LowerTabMain_SelectedIndexChanged;
			// Using the controls' minimum sizes makes a small panel scroll instead of squeezing
			// its filter control.
			this.splitContainer1.Panel1.AutoScrollMinSize = this.ctlGetProjectDataFiltersUpper.MinimumSize;
			this.splitContainer1.Panel2.AutoScrollMinSize = this.ctlGetProjectDataFiltersLower.MinimumSize;
		}
		#endregion Constructors
		#region Events Handlers
		private void UpperTabMain_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.ctlGetProjectDataFiltersLower.tabMain.SelectedIndex = ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex;
		}

		private void LowerTabMain_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.ctlGetProjectDataFiltersUpper.tabMain.SelectedIndex = ctlGetProjectDataFiltersLower.tabMain.SelectedIndex;
		}
		#endregion Events Handlers
	}
}
