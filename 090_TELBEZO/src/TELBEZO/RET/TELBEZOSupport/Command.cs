using System;
using System.Reflection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.TELBEZOSupport
{
    /// <summary>
    /// The support button's command (the folder holds its helpers but not the command itself; written
    /// from them): checks the document context, then opens contact support for this Revit version.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Common.SetCommandData(commandData);
                Common.SetUiApplication(commandData.Application);
                Common.SetDialogCaption(Common.GetProductTitle());
                Common.SetApplicationTitle(commandData.Application.Application.VersionName);
                Common.SetApplicationVersion(commandData.Application.Application.VersionNumber);
                Common.ValidateDocumentContext();
                TELBEZO.Util.CommonDialogs.TELBEZOSupport.ContactSupport(TELBEZOSupportType.Support, Common.GetApplicationVersion(), Common.GetProductTitle(), Assembly.GetExecutingAssembly());
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, Common.GetHelpText(), new RevitWindowHandle(commandData.Application));
                return Result.Failed;
            }
        }
    }
}
