/*
 * Runs an action against the drawing while an add-in window is minimized and marked not ready,
 * then restores the window. The action runs inside an editor user interaction and a document lock,
 * after focus moves to the drawing view. Exceptions are reported through the command exception
 * handler rather than propagated. The finally block restores Ready, shows the window and restores
 * its earlier state even when the action fails.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using System;
using System.Windows;

namespace TELBEZO.CIM.EarthworkProcessor.Classes
{
    static class ControlsHelpers
    {
        internal static void RunWithWindowHidden(IAutoCADAddinWindow window, Action actionToDo) => UseWindowButPreventEsc(window, actionToDo);

        internal static void UseWindowButPreventEsc(IAutoCADAddinWindow window, Action actionToDo)
        {
            // Captured before minimizing so the finally block can put the window back as it was.
            var beforeState = window.WindowState;
            try
            {
                window.Ready = false;
                // The cast needs the window object to be a WPF Window; otherwise it throws, and
                // the catch below reports the error.
                using (EditorUserInteraction editorUI = EarthworkProcessor.ActiveDB.Editor.StartUserInteraction((Window)window))
                {
                    using (EarthworkProcessor.ActiveDB.LockDocument())
                    {
                        Utils.SetFocusToDwgView();
                        window.WindowState = WindowState.Minimized;
                        actionToDo();
                    }
                    editorUI.End();
                }
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, Constants.Commands.Send, null);
            }
            finally
            {
                if (window != null)
                {
                    window.Ready = true;
                    window.Show();
                    window.WindowState = beforeState;
                }
            }
        }
    }
}
