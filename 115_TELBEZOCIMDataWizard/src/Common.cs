/*
 * Gathers add-in-wide helpers: lazily loaded product deployment data, help and guide locations,
 * and modal message boxes. PDD is read from the add-in descriptor beside the running assembly and
 * cached for later calls, and HelpURL reads through it.
 */
using System;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using System.IO;
using System.Windows;
using System.Reflection;
using TELBEZO.Products.Data;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.DataWizard
{
    internal static class Common
    {
        #region Camera Wizard Specifics

        private static ProductDeploymentData pdd;
        internal static ProductDeploymentData PDD
        {
            get
            {
                if (pdd == null)
                {
                    // The descriptor is looked up in the folder holding the executing assembly; a
                    // null result leaves the cache empty, so the next access tries again.
                    pdd = ProductDeploymentData.LoadFromProductFolder($"TELBEZO.CIM.DataWizard.addin", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                }
                return pdd;
            }
        }
        internal static string HelpURL
        {
            get
            {
                // Any failure, including one raised while loading PDD, yields an empty string
                // instead of an exception.
                try
                {
                    return PDD.GetUserGuideLocation();

                }
                catch
                {
                    return string.Empty;
                }

            }
        }

        /// <summary>
        /// This property and the three below forward fixed values from AnalyticsConstants without
        /// touching PDD.
        /// </summary>
        internal static string HelpURLAnalytics { get { return AnalyticsConstants.UserGuideLocation; } }

        internal static string ProductPdfGuideLocation { get { return AnalyticsConstants.PdfUserGuideLocation; } }

        internal static string HelpWebVideoSplitButton { get { return AnalyticsConstants.SplitButtonDemo; } }

        internal static string SpecificationsPdfLocation { get { return AnalyticsConstants.SpecificationsLocation; } }
        #endregion

        #region Message Box
        /// <summary>
        /// Strictly to show support messages to the user.
        /// </summary>
        /// <param name="message">String message to dispay.</param>
        internal static void ShowSupportMessage(string message, bool showMessage = true)
        {
            // With showMessage false nothing is shown, which lets callers silence the message
            // through a flag.
            if(showMessage)
            ShowMessage(message, "Needs Support", System.Windows.MessageBoxImage.Hand);
        }

        internal static void ShowMessage(string message, string title, MessageBoxImage messageBoxImage)
        {
            // Blocks until the user closes the box, which offers only an OK button.
            System.Windows.MessageBox.Show(message, title, MessageBoxButton.OK, messageBoxImage);
        }
        #endregion
    }
}
