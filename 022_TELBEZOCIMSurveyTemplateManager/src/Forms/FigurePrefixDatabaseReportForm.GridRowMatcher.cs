/*
 * A nested helper that tests whether a DataRow's first column, as text, equals the first cell text
 * of one grid row.
 */
using System;
using System.Windows.Forms;

using TELBEZO.Products.Data;
using System.Data;
using TELBEZO.CIM.SurveyTemplateManager.Controls;
using TELBEZO.CIM.SurveyTemplateManager.Classes;
using Infragistics.Win.UltraWinGrid;
using Resources = TELBEZO.CIM.SurveyTemplateManager.Properties.Resources;
using DebugTools = TELBEZO.Util.DebugTools.DebugUtilities;
using AnalyticClient = TELBEZO.Analytics.Client;
using CommonDialog = TELBEZO.Util.CommonDialog;
using Survey = TELBEZO.CIM.SurveyTemplateManager.Classes;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class FigurePrefixDatabaseReportForm : Form
    {
        private sealed class GridRowMatcher
        {
            /// <summary>
            /// Must be set before MatchesRow is called, or that call throws.
            /// </summary>
            public UltraGridRow row;

            internal bool MatchesRow(DataRow r)
            {
                // Ordinal, case-sensitive comparison: "A1" matches "A1" but not "a1", and a DBNull
                // value becomes an empty string.
                return r[0].ToString().Equals(row.Cells[0].Text.ToString());
            }
        }
    }
}
