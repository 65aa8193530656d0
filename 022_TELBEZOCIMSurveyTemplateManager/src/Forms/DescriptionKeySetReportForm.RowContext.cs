/*
 * Wraps an UltraGrid row so DataRow entries can be matched against it by their first column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TELBEZO.Analytics.Shared;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
	public partial class DescriptionKeySetReportForm : Form
	{
		private sealed class RowContext
		{
			public UltraGridRow row;

			/// <summary>
			/// Exact, case-sensitive string comparison; row must be set before calling, or this
			/// throws.
			/// </summary>
			internal bool MatchesKey(DataRow r)
			{
				return r[0].ToString().Equals(row.Cells[0].Text.ToString());
			}
		}
	}
}
