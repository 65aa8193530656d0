using System;
using System.Windows;
using TELBEZO.Analytics.Client;

namespace TELBEZO.Util.WPF
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Tells the user of an exception a window ran into, in a message over that window (written from its callers,
        /// EarthworkProcessor's dialogs, which publish exceptions the user handles).
        /// </summary>
        public static void PublishException(this Exception exception, ExceptionType exceptionType, Window owner)
        {
            MessageBox.Show(owner, exception.Message, owner?.Title ?? string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
