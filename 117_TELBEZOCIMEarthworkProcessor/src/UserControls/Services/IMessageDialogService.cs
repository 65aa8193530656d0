/*
 * Contract for modal prompts owned by a WPF Window, each returning the chosen button as a
 * MessageDialogResult.
 */
using System.Collections.Generic;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.UserControls.Services
{
    internal interface IMessageDialogService
    {
        MessageDialogResult ShowSaveDeleteCancelDialog(Window owner, string title, string message, MessageDialogResult defaultResult = MessageDialogResult.Save);

        /// <summary>
        /// details defaults to null and defaultResult defaults to Yes.
        /// </summary>
        MessageDialogResult ShowYesNoDialog(Window owner, string title, string message, List<string> details = null, MessageDialogResult defaultResult = MessageDialogResult.Yes);
    }

    /// <summary>
    /// Shared by both dialog methods, so each one returns a value from the same set.
    /// </summary>
    internal enum MessageDialogResult
    {
        Save,
        Delete,
        Cancel,
        Yes,
        No,
        OK
    }
}
