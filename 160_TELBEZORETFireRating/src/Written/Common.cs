using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Util.CommonDialogs;

namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// What the fire-rating jobs share: error and support dialogs, the fire rating parameter test, and
    /// small geometry helpers.
    /// </summary>
    internal static class Common
    {
        internal const string ProductName = "Fire Rating";

        /// <summary>The family file of the default wall tag, beside this assembly.</summary>
        internal const string DefaultWallTagFamilyFile = "TELBEZO Fire Rating Wall Tag.rfa";

        internal static string TransactionErrorMessage => "The Revit transaction could not be started. Close any open editing mode in Revit and try again.";

        internal static string RevitVersionNumber = string.Empty;

        internal static void ReportException(Exception ex, string message, IWin32Window owner)
        {
            ShowErrorDialog(ex, message, owner);
        }

        internal static void ShowErrorDialog(Exception ex, string message, IWin32Window owner)
        {
            ExceptionDialog.ShowDialog(new Exception(message + Environment.NewLine + ex.Message, ex), ProductName, owner);
        }

        internal static void ShowSupportDialog(TELBEZOSupportType supportType, IWin32Window owner)
        {
            try
            {
                TELBEZOSupport.ContactSupport(supportType, RevitVersionNumber, ProductName, Assembly.GetExecutingAssembly());
            }
            catch (Exception ex)
            {
                ShowErrorDialog(ex, Messages.ErrorOccurredTelbezoSupport, owner);
            }
        }

        /// <summary>Whether the parameter is the chosen fire rating parameter (parameters are matched by name).</summary>
        internal static bool IsFireRating(Parameter parameter, RevitParameter fireRatingParameter)
        {
            return fireRatingParameter != null && string.Equals(parameter.Definition.Name, fireRatingParameter.ParameterName);
        }

        internal static void DeleteElement(Document doc, Element element)
        {
            doc.Delete(element.Id);
        }

        internal static Transform CreateTranslation(XYZ translation)
        {
            return Transform.CreateTranslation(translation);
        }

        internal static double GetCurveElevation(Curve curve)
        {
            return curve.GetEndPoint(0).Z;
        }

        internal static Curve TransformCurve(Curve curve, Transform transform)
        {
            return curve.CreateTransformed(transform);
        }

        internal static string GetAppDataFolder()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO Software", ProductName);
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
