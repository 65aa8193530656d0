/*
 * Wraps WinForms message boxes titled "Pipe Planner". One shows a message with only an OK button
 * and the given icon; the other asks a Yes/No question.
 */
#region Imports


using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using TELBEZO.C3D.Shared;

using AcadDocumentManager = Autodesk.AutoCAD.ApplicationServices.DocumentManager;

#endregion Imports

#region MessageHandler

namespace TELBEZO.CIM.PipePlanner.Classes
{
    internal static class MessageHandler
    {
        internal static void ShowMessage(string message, MessageBoxIcon messageBoxIcon)
        {
            MessageBox.Show(message, "Pipe Planner", MessageBoxButtons.OK, messageBoxIcon);
        }

        /// <summary>
        /// Returns true only when Yes is chosen; any other result gives false.
        /// </summary>
        internal static bool ConfirmDialog(string message, MessageBoxIcon messageBoxIcon)
        {
            var result = MessageBox.Show(message, "Pipe Planner", MessageBoxButtons.YesNo, messageBoxIcon);

            if (result == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }
    }
}

#endregion MessageHandler
