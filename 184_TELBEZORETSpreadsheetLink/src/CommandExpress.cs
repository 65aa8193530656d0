using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command; any model changes
    /// must open their own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CommandExpress : IExternalCommand
    {
        #region IExternalCommand Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            //initialize variables
            {
                // Set before the try so the finally block always puts the default cursor back,
                // even on failure.
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
            }

            /* Steps
             * 1) collect the logging information the program will need along the way
             * 2) load the settings
             * 3) collect the category information info and the saved element information from the revit model
             * 4) create the dashboard ui and show it until the user closes it
             */
            try
            {
                #region 1) logging
                {
                    //used to obtain all the objects necessary to do the work in the popups like
                    //filterselectionmanager object
                    Common.SetStaticVariablesFromRevit(commandData);

                    //used for error message handling
                    Common.UpdateErrorDataSetFromLogFile();
                }
                #endregion


                #region 2) load the settings
                {
                    // Errors from the settings table propagate to the outer catch and fail the
                    // command, while user-settings errors below are only shown and loading
                    // continues.
                    SettingsInfoTableFunctions.LoadSettingsInfoTable(Common.GetProductName(), Common.UserSettings2DS);
                    try
                    {
                        SettingsFunctions.LoadUserSettings(Common.GetProductName());
                    }
                    catch (Exception ex)
                    {
                        Common.ShowErrorMessage(ex, "Couldn't load the user settings database.", null);
                    }
                }
                #endregion


                #region 3) collect the category information info, the saved element information, etc. into datatables from the revit model and store these for access throughout the program
                {
                    // Must run before the dashboard is built, since the form reads the prepared
                    // data.
                    Common.PrepareModelData(true); //prepares the list for the other steps below
                }
                #endregion


                #region 4) show the dashboard
                {
                    // Disposing the form after ShowDialog returns frees it once the user closes
                    // the dashboard.
                    using (var anSSLinkDashBoardObj = new FormMain(commandData.Application))
                    {
                        Common.SetDashboardForm(anSSLinkDashBoardObj);
                        // Hidden with zero opacity before showing so the form is not displayed
                        // before it is ready; it is modal and owned by the Revit window.
                        Common.GetDashboardForm().Hide();
                        Common.GetDashboardForm().Opacity = 0.0;
                        Common.GetDashboardForm().ShowDialog(Common.GetRevitWindow(commandData.Application));
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Revit shows the message text for a failed command result.
                message = ex.Message;
                return Result.Failed;
            }
            finally
            {
                //restore program defaults
                Cursor.Current = Cursors.Default;
                Cursor.Show();
            }

            return Result.Succeeded;
        }
        #endregion
    }
}
