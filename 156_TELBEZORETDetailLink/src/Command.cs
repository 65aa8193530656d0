/*
 * Runs as a Revit external command. It stores the command data and host version details in
 * Common's static state, checks the Revit context, then shows the form modally. Any exception
 * along the way is shown in the error dialog and the command returns Cancelled.
 */
using Autodesk.Revit.UI;
using TELBEZO.Util.CommonDialogs;
using System;
using System.Windows.Forms;

namespace TELBEZO.RET.DetailLink
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData o, ref string ad, Autodesk.Revit.DB.ElementSet ae)
        {
            try
            {
                // These setters must run before ValidateRevitContext, because it reads the stored
                // command data and version number, which stay null until set here.
                Common.SetCommandData(o);
                Common.SetRevitVersionBuild(o.Application.Application.VersionBuild);
                Common.SetRevitVersionNumber(o.Application.Application.VersionNumber);
                Common.SetRevitLanguage(o.Application.Application.Language.ToString());
                Common.SetRevitSubVersionNumber(o.Application.Application.SubVersionNumber);

                Common.ValidateRevitContext();

                using (var x = new FormDetailLink(o))
                {
                    x.ShowDialog();
                }
                return Result.Succeeded;
            }
            catch (Exception xx)
            {
                Common.ShowErrorDialog(xx, "running DetailLink", null);
                return Result.Cancelled;
            }
        }
    }
}
