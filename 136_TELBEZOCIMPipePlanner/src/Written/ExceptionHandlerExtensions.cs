using System;
using TELBEZO.Wpf.Shared.Exceptions;

namespace TELBEZO.CIM.PipePlanner
{
    internal static class ExceptionHandlerExtensions
    {
        /// <summary>Shows the exception under the add-in's name, with no owner window.</summary>
        internal static void Show(this IExceptionHandler handler, Exception exception) =>
            handler.Show(exception, Strings.ApplicationDisplayName, null);
    }
}
