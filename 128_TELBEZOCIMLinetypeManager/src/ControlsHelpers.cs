/*
 * Runs an action while the add-in window steps aside so the user can work in the drawing. The
 * window is marked not ready and minimized, and the current document is locked with its view
 * focused. Afterwards the window is shown again with its earlier state restored. Exceptions from
 * the action are logged, not rethrown.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using System;
using System.Windows;

namespace TELBEZO.CIM.LinetypeManager
{
    static class ControlsHelpers
    {
        static internal void RunCommand(IAutoCADAddinWindow window, Action action)
        {
            // Saved so the finally block can put back whatever state the window had before it was
            // minimized.
            var tempState = window.WindowState;
            try
            {
                window.Ready = false;
                var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument;
                using (EditorUserInteraction tempInteraction = doc.Editor.StartUserInteraction((Window)window))
                {
                    using (doc.LockDocument())
                    {
                        Utils.SetFocusToDwgView();

                        window.WindowState = System.Windows.WindowState.Minimized;
                        action();
                    }
                    tempInteraction.End();
                }
            }
            catch (Exception e)
            {
                Common.LogException(e);
            }
            finally
            {
                if (null != window)
                {
                    window.Ready = true;
                    window.Show();
                    window.WindowState = tempState;
                }
            }

        }
    }
}
