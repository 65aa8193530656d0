/*
 * Routes the main window's clicks and double-clicks to shared actions. The activate button and its
 * menu item both call ActivateModelCompare, and the compare button and its menu item both call
 * GetComparisonCategoryValues. Double-clicking the form picture or title calls the help handler.
 * Each of these routes catches any exception and passes it to Common.HandleException with a
 * context name and this form, so the failure is reported there instead of leaving the event
 * handler. The support and about buttons open the support site directly, and Dispose releases the
 * designer's component container.
 */
using System;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.ModelCompare
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// The picture and the title share one help routine, so a change to help behaviour there
        /// applies to both.
        /// </summary>
        void pictureBox_form_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                _help_HandleMouseDoubleClick();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "pictureBox_form_MouseDoubleClick", this);
            }
        }

        void label_form_title_MouseDoubleClick(object sender, EventArgs e)
        {
            try
            {
                _help_HandleMouseDoubleClick();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "pictureBox_form_MouseDoubleClick", this);
            }
        }

        void button_Activate_Click(object sender, EventArgs e)
        {
            try
            {
                ActivateModelCompare();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "button_Activate_Click", this);
            }
        }

        void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ActivateModelCompare();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "button_Activate_Click", this);
            }
        }

        void button_Compare_Click(object sender, EventArgs e)
        {
            try
            {
                GetComparisonCategoryValues();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "button_Compare_Click", this);
            }
        }

        void compareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                GetComparisonCategoryValues();
            }
            catch (Exception commonException)
            {
                Common.HandleException(commonException, "button_Compare_Click", this);
            }
        }

        /// <summary>
        /// This call runs outside any try block, so an exception from LaunchSupportSite is not
        /// routed through Common.HandleException.
        /// </summary>
        void button_Need_Support_Click(object sender, EventArgs e)
        {
            Common.LaunchSupportSite(TELBEZOSupportType.NoCompabilityGridView, this);
        }

        void button_About_Click(object sender, EventArgs e)
        {
            Common.LaunchSupportSite(TELBEZOSupportType.NoCompabilityGridView, this);
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer added no container-managed components, hence
            // the check; base.Dispose runs either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
