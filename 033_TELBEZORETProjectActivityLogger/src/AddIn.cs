/*
 * Holds the add-in's fixed identity values and loads its deployment data on demand, caching it in
 * a static field for later calls.
 */
using Autodesk.Revit.UI;
using TELBEZO.Products.Data;
using System;

namespace TELBEZO.RET.ProjectActivityLogger
{
    static class AddIn
    {
        static ProductDeploymentData _deploymentData;
        internal static Guid AddInID = new Guid("C6B4239A-7B37-449A-8B74-27FD192632B7");
        internal static string CompanyName = "TELBEZO";
        internal static string ProductName = "RET";
        internal static string AddinDisplayName = "Project Activity Logger";

        static string LogName = "PAL";        
        internal static ProductDeploymentData GetDeploymentData()
        {
            if (_deploymentData == null)
            {
                // The data is read from the folder holding the running assembly under the LogName
                // key; a null result is not cached, so the next call loads again.
                _deploymentData = ProductDeploymentData.LoadFromProductFolder(LogName, System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            }
            return _deploymentData;
        }
    }
}
