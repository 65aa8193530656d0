/*
 * Reports where Revit's shared parameters file is set and whether that file is present on disk.
 * GetSharedParametersFileName reads the path from the running Revit application held in
 * Common.CommandData, and SharedParametersFileExists builds on it, so Common.CommandData must be
 * set before either is called.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using DSLib = TELBEZO.Revit.DashboardData.DashboardDS;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using System;
using System.Data.OleDb;
using System.IO;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Licensing;
using TELBEZO.Revit.SharedParametersFileTools;
using System.Windows.Forms;
using TELBEZO.Client.Shared;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Analytics.Client;
using TELBEZO.Authentication.AddIns;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class SharedParameterFunctions
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetSharedParametersFileName()
        {
            return Common.CommandData.Application.Application.SharedParametersFilename;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Boolean SharedParametersFileExists()
        {
            string sharedParametersFileName = TELBEZO.RET.SpreadsheetLink.SharedParameterFunctions.GetSharedParametersFileName();

            // An empty or whitespace path means no file is configured, and File.Exists also gives
            // false for a directory or a path the process cannot check, so each of these counts as
            // missing.
            if (string.IsNullOrWhiteSpace(sharedParametersFileName) || !System.IO.File.Exists(sharedParametersFileName)) { return false; }

            return true;
        }
    }
}
