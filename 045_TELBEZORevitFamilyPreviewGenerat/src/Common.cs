/*
 * Shared static helpers for the preview generator UI. They supply the database connection string
 * and lazily build and cache one Dashboard data set from it. They show errors in a common
 * exception dialog titled by GetDialogTitle, and list the view angles a user can pick from.
 * GetDashboardData reads the connection string and fills the cached static field, so the factory
 * runs again only while no load has yet succeeded.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Revit.DashboardDataFactory;
using TELBEZO.Revit.DashboardData;
using System.Data.SqlTypes;
using TELBEZO.Revit.FamilyPreviewGeneratorData;
using System.Reflection;
using System.CodeDom;
using System.Windows;
using System.Resources;
using Microsoft.Win32;
using System.Windows.Controls;
using TELBEZO.Util.CommonDialogs;
using Infragistics.Windows.DataPresenter;
using System.Windows.Forms;
using TELBEZO.Util.WPF;
using System.ComponentModel.Design.Serialization;

namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    internal class Common
    {
        #region Static Methods
        internal static string GetConnectionString()
        {
            return @"Data Source=db-server.example\INSTANCE;Initial Catalog=DashboardDev3;Persist Security Info=True;User ID=<user>;Password=<password>";
        }
        /// <summary>
        /// Get the Dashboard data set
        /// </summary>
        /// <returns></returns>
        internal static DashboardDS GetDashboardData()
        {
            // The data set is built on first use and kept in the static field. If the factory
            // throws, the field stays null and the next call tries again.
            if (Common.DashboardDS == null)
            {
                DashboardDSFactory factory = new DashboardDSFactory(GetConnectionString());
                DashboardDS dashboards = factory.CreateAndPrePopulateDashboardDS();
                Common.DashboardDS = dashboards;
            }
            return Common.DashboardDS;
        }
        internal static void ShowError(Exception ex, string message, Window window)
        {
            Exception exToThrow = null;
            // A null, empty or whitespace-only message leaves the exception as it is, and the
            // short-circuit keeps Trim from running on null. Otherwise the exception is wrapped:
            // message "Save failed" with ex.Message "Timeout" gives "Save failed\r\nOriginal
            // Error: Timeout", with ex kept as the inner exception.
            if (string.IsNullOrEmpty(message) || string.IsNullOrEmpty(message.Trim()))
                exToThrow = ex;
            else
                exToThrow = new Exception(String.Format("{0}\r\nOriginal Error: {1}", message, ex.Message), ex);

            // The window is wrapped as the dialog owner only when one is given; a null window
            // passes null instead.
            TELBEZO.Util.CommonDialogs.ExceptionDialog.ShowDialog(exToThrow, GetDialogTitle(), Assembly.GetExecutingAssembly(), null, null, null, window == null ? null : new WindowWrapper(window));
        }
        internal static string GetDialogTitle()
        {
            return "http://203.0.113.10:8081/svn/Revit/trunk/Automation/Projects/TELBEZORevitSatelliteApps/BIMAuthoringApps/FamilyPreviewGenerator";
        }
        internal static string GetDialogTitleTrimmed()
        {
            // Returns the same title string with its host part removed.
            return GetDialogTitle().Replace("203.0.113.10", string.Empty);
        }
        public static List<FamilyPreviewGeneratorViewAngle> GetViewAngles()
        {
            // A new list is built on every call, in this display order, so changes a caller makes
            // do not carry over to later calls. The ViewAngle values 1 to 14 each appear once, but
            // the names are not unique: 1 and 2 share one, as do 5 and 6.
            return new List<FamilyPreviewGeneratorViewAngle>()
            {
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 12, Name= "Left, Front, Bottom, Right Back, Top"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 11, Name= "Right, Top, Front, Bottom, Left, Back"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 9, Name= "Left, Front, Top, Right, Back, Bottom"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 10, Name= "Right, Front, Top, Left, Back, Bottom"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 13, Name= "Back, Left, Bottom, Front, Top, Right"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 14, Name= "Back, Right, Bottom, Front, Top, Left"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 7, Name= "Right, Back, Top, Left, Front, Bottom"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 3, Name= "Left, Back, Bottom, Front, Top, Right"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 5, Name= "Right, Bottom, Back, Left, Top, Front"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 1, Name= "Left, Bottom, Back, Front, Top, Right"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 8, Name= "Right, Front, Bottom, Left, Back, Top"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 4, Name= "Left, Front, Bottom, Right, Back, Top"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 6, Name= "Right, Bottom, Back, Left, Top, Front"},
              new FamilyPreviewGeneratorViewAngle(){ViewAngle = 2, Name= "Left, Bottom, Back, Front, Top, Right"},
            };
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Cache behind GetDashboardData; it stays null until the first successful load.
        /// </summary>
        private static DashboardDS DashboardDS;
        internal static bool IsDashboardLoaded;
        #endregion
    }
}
