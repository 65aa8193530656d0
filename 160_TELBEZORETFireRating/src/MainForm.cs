/*
 * Handles the main window's button and menu clicks: two handlers run
 * ChooseAvailableParametersControl and report any exception in an error dialog owned by this form,
 * the other three open a General or Feature support dialog, and Dispose releases the component
 * container.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.ApplicationServices;

using TELBEZO.Util.CommonDialogs;
using TELBEZO.Authentication;

namespace TELBEZO.RET.FireRating

{
    partial class MainForm : Form
    {
        private System.ComponentModel.IContainer components;

        void ExportButton_Click(object sender, EventArgs e)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.General, this);
        }

        void chooseParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Catching here keeps an exception from leaving the click handler; the user sees it in
            // a dialog owned by this form instead.
            try
            {
                ChooseAvailableParametersControl();
            }

            catch (Exception exc)
            {
                Common.ShowErrorDialog(exc, Messages.ErrorOccurredTelbezoSupport, this);
            }
        }

        void ChooseAvailableParametersToolStripButton_Click(object sender, EventArgs e)
        {
            // Same path as the menu item handler, so both entry points report errors alike.
            try
            {
                ChooseAvailableParametersControl();
            }

            catch (Exception exc)
            {
                Common.ShowErrorDialog(exc, Messages.ErrorOccurredTelbezoSupport, this);
            }
        }

        void SettingsButton_Click(object sender, EventArgs e)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.Feature, this);
        }

        void chooseParamsToolStripButton_Click(object sender, EventArgs e)
        {
            Common.ShowSupportDialog(TELBEZOSupportType.Feature, this);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, before the base Form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    } // Class

}
