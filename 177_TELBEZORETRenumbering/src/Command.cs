/*
 * Entry point of the external command. It records the command data and Revit version details in
 * Common's static fields and runs the suite version check. It then opens the main form either
 * modeless through App, which routes later Revit calls through an external event, or as a modal
 * dialog. Any exception is reported and becomes a Failed result.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// In manual mode Revit opens no transaction for the command, so code that edits the model,
    /// such as the area numbering, starts its own.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class Command : IExternalCommand
    {

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {

                // Kept in a static field because the area picking reads the active UI document
                // from it.
                Common.CommandData = commandData;

                Common.VersionBuild = commandData.Application.Application.VersionBuild;
                Common.RevitVersionNumber = commandData.Application.Application.VersionNumber;
                Common.LANGUAGE = commandData.Application.Application.Language.ToString();
                Common.SUBVERSIONNUMBER = commandData.Application.Application.SubVersionNumber;
                Common.CheckSUITEVersionSWITCH();

                if (Common.ExecAsAddIn)//run modeless as an AddIn
                {
                    App.AppInstance.ShowWPFApp(commandData.Application);

                }
                else// run modal
                {

                    // The handle is created once and shared with the modeless path, so both kinds
                    // of form are parented to the Revit window.
                    if (App.LAUNCHER_HANDLE == null) {
                        App.LAUNCHER_HANDLE = new RevitWindowHandle(commandData.Application);
                    }

                    //run Modal
                    MainForm mf = new MainForm{Text = Common.ProductName};                    
                    mf.ShowDialog(App.LAUNCHER_HANDLE);

                }

                return Autodesk.Revit.UI.Result.Succeeded;
            }

            catch (Exception e)
            {
                Common.ManageGeneralException(e, "Execute", null);              
                return Autodesk.Revit.UI.Result.Failed;
            }
        }



    }
}
