/*
 * Supplies fixed product identifiers for analytics, licensing and authentication, plus an
 * extension method that makes the AutoCAD main window the owner of any WPF window.
 */
using System.Windows;
using System.Windows.Interop;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal static partial class Common
    {
        internal static string GetAnalyticsProductId() => "YOUR_ANALYTICS_PRODUCT_ID";
        internal static string GetLicensingProductId() => "YOUR_LICENSING_PRODUCT_ID";
        internal static string GetAuthenticationProductId() => "YOUR_AUTHENTICATION_PRODUCT_ID";
        /// <summary>
        /// Returns the same window so calls can be chained, for example new
        /// MainWindow().WithAutocadAsParent().Show().
        /// </summary>
        internal static T WithAutocadAsParent<T>(this T window) where T : Window
        {
            var windowInteropHelper = new WindowInteropHelper(window);
            windowInteropHelper.Owner = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle;
            return window;
        }
    }
}
