/*
 * Wires the form's licensing and support buttons to their actions and handles cleanup when the
 * form closes. Each click handler calls one action method and catches any exception, showing an
 * error dialog with a localized message owned by this form. Closing the form ends the analytics
 * session and disposes the license manager. Dispose releases the designer components.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.Licensing.Client2;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.CIM.SurveyTemplateManager.Forms
{
    public partial class DescriptionKeySetReportForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleChangeLicensingClick(object sender, EventArgs e)
        {
            // Catching here keeps a failed licensing change from escaping the click event; the
            // user sees a dialog instead.
            try
            {
                licenseManager.ChangeLicensing();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetString(5456), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSecondActionClick(object sender, EventArgs e)
        {
            try
            {
                OnContactSupportClick();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetString(5542), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnThirdActionClick(object sender, EventArgs e)
        {
            try
            {
                OnRequestSupportClick();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetString(5586), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFourthActionClick(object sender, EventArgs e)
        {
            try
            {
                PerformFourthAction();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, StringResources.StringLookup.GetString(5620), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            // The analytics session ends first, whether or not a license manager is still held.
            Common.EndAnalyticsSession();

            // dispose licensing
            if (licenseManager != null)
            {
                licenseManager.Dispose();
                // Clearing the field means a repeated close event skips this block, so the manager
                // is never disposed twice.
                licenseManager = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs in both cases so the Form's own resources are still released.
            base.Dispose(disposing);
        }
    }
}
