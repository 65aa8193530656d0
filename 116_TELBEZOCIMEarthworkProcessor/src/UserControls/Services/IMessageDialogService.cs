/*
 * Contract for modal prompts owned by a WPF window: a save-or-delete choice, and a yes/no question
 * that can carry a list of details.
 */
using System.Collections.Generic;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.UserControls.Services
{
    internal interface IMessageDialogService
    {
        MessageDialogResult ShowSaveDeleteDialog(Window owner, string title, string message, MessageDialogResult defaultResult = MessageDialogResult.Save);

        /// <summary>
        /// Details defaults to null and the preselected answer to Yes.
        /// </summary>
        MessageDialogResult ShowYesNoDialog(Window owner, string title, string message, List<string> details = null, MessageDialogResult defaultResult = MessageDialogResult.Yes);
    }
}
