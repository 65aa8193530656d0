/*
 * Runs the add-in's Revit command. It stores the command data and the Revit version and language
 * in shared Common state, and stops while the active project is unsaved or modified. It then opens
 * the main form, either modeless through App or as a modal dialog over the Revit window.
 * Exceptions are shown to the user and reported to Revit as a failed command.
 */
using TELBEZO.Util.EncryptionTools;
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace TELBEZO.RET.ProjectFileUpgrader
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        // https://www.revitapidocs.com/2019/355d61c2-57ea-40e2-3211-1ad09755a175.htm
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                // This "trick" allows us access to the ExternalCommandData object from code contained in the TELBEZO.RET.Common library
                Common.ExternalCommandDataHack = commandData;
                // Overwritten on every run, so Common holds the values from the latest invocation.
                Common.RevitBuildVersion = commandData.Application.Application.VersionBuild;
                Common.RevitVersionNumber = commandData.Application.Application.VersionNumber;
                Common.RevitSubVersionNumber = commandData.Application.Application.SubVersionNumber;
                Common.CurrentRevitLanguage = commandData.Application.Application.Language.ToString();

                // According to the application documentation, ensure that the open document is saved:
                Autodesk.Revit.DB.Document doc = Common.GetCurrentDocument(doShowErrorIfNull: false);
                if (doc != null)
                {
                    // A never-saved project has an empty path; either case ends the command before
                    // any form opens.
                    if (doc.IsModified || String.IsNullOrWhiteSpace(doc.PathName))
                    {
                        TaskDialog.Show("Must Save Model".i(), "Please save this Revit Project in an empty folder (its own folder is a good idea).  Then run the Command".i());
                        return Result.Failed;
                    }
                }

                Common.UnloadTELBEZOSettings();

                if (Common.DisplayAsDockablePane)
                {
                    // ActivateMainForm does nothing while an undisposed form exists, so repeated
                    // runs create no second form.
                    App.ThisApplication.ActivateMainForm(commandData.Application);
                }
                else
                {
                    if (App.RevitWindow == null)
                    {
                        // Created once and cached in App, where the modeless path also uses it.
                        App.RevitWindow = new TELBEZO.Util.CommonDialogs.RevitWindowHandle(commandData.Application);
                    }
                    MainForm mainForm = new MainForm();

                    mainForm.Text = Common.GetIntegratedSuiteName();
                    // ShowDialog blocks until the form closes, so Succeeded is returned only after
                    // that.
                    mainForm.ShowDialog(App.RevitWindow);
                }
            }
            catch (Exception ex)
            {
                Common.ShowError(ex);
                return Result.Failed;
            }
            return Result.Succeeded;
        }   // method Execute
    }   // Class Command
}   // Namespace TELBEZO.RET.ProjectFileUpgrader
