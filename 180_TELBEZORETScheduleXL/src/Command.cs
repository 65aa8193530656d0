/*
 * Entry command that stores Revit session details in Common and then opens ScheduleXL. On a
 * supported Revit version it shows the shared modeless form through App; otherwise it shows a
 * separate modal MainForm.
 */
using System;
using Autodesk;
using Autodesk.Revit.Attributes;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Exceptions;
using TELBEZO.Licensing.Client;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// In Manual mode Revit opens no transaction for this command, so any model change must start
    /// its own.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData,ref String message,ElementSet elements)
        {
            try
            {
                // These session values are stored before SetIsSupportedRevitVersion runs and
                // IsSupportedRevitVersion is read.
                Common.SetRevitCommandData(commandData);
                Common.SetRevitVersionBuild(commandData.Application.Application.VersionBuild);
                Common.SetRevitVersionNumber(commandData.Application.Application.VersionNumber);
                Common.SetRevitLanguageCode(commandData.Application.Application.Language.ToString());
                Common.SetRevitSubVersionNumber(commandData.Application.Application.SubVersionNumber);
                Common.SetIsSupportedRevitVersion();
                if (Common.IsSupportedRevitVersion)
                {
                    App.CurrentApp.ShowTheScheduleXLForm(commandData.Application);
                }
                else
                {
                    if(App.RevitWindow == null)
                    {
                        App.RevitWindow = new RevitWindowHandle(commandData.Application);
                    }
                    // This form is not linked to the command handler, and ShowDialog blocks until
                    // the user closes it.
                    var scheduleXL = new MainForm();
                    scheduleXL.Text = Common.ProductName;
                    scheduleXL.ShowDialog(App.RevitWindow);
                }

                return Result.Succeeded;
            }
            catch(System.Exception ex)
            {
                // Any exception is shown to the user and reported to Revit as Failed instead of
                // propagating.
                Common.HandleAndDisplayException(ex, Common.ProductName, null);
                return Result.Failed;
            }
        }
    }
}
