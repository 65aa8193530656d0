/*
 * Helpers shared by the wizard windows: they fill and reselect combo boxes and list boxes, pick
 * files, add unique list entries and run drawing actions. ExecuteInAcad hands control to AutoCAD.
 * It marks the window not ready, starts a user interaction, locks the document and minimizes the
 * window. Afterwards it always restores readiness, visibility and the earlier window state. Errors
 * in the action are shown through Commands.AddIn's exception handler and are not rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;

using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Civil.DatabaseServices;



using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using System.Windows.Interop;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Controls;
using TELBEZO.Wpf.Shared.Utilities;
using TELBEZO.AutoCAD.Map;
using Microsoft.Win32;
using TELBEZO.C3D.Shared;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.AutoCAD.Shared.ObjectData;

namespace TELBEZO.CIM.DataWizard {
    internal static class ControlsHelpers {

        /// <summary>
        /// Refreshes a combobox with desired witheditnew
        /// </summary>
        internal static void Refresh(ComboBox comboBox, string text) {
            // IndexOf compares items with Equals, so string matches are exact and case-sensitive.
            // With items A and B, text B selects index 1. Text C in an empty box selects index 0.
            // Text C while the box shows typed text leaves it unchanged.
            int idx = comboBox.Items.IndexOf(text);
            if (idx >= 0) {
                comboBox.SelectedIndex = idx;
            } else {
                if (String.IsNullOrEmpty(comboBox.Text)) {
                    if (comboBox.Items.Count > 0) {
                        comboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the combo box item containing the ObjectName of a given NamedDBObject
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="dbObject"></param>
        private static void SetSelectedDbObject(ComboBox comboBox, NamedDBObject dbObject) {
            if (dbObject != null) {
                Refresh(comboBox, dbObject.GetName());
            }
        }

        /// <summary>
        /// Refreshes a list box with desired text
        /// </summary>
        internal static void RefreshListBox(ListBox listbox, string text) {
            // Unlike the combo box version, a missing text always falls back to the first item
            // when one exists.
            int idx = listbox.Items.IndexOf(text);
            if (idx >= 0) {
                listbox.SelectedIndex = idx;
            } else {
                if (listbox.Items.Count > 0) {
                    listbox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Refreshes a combobox with desired witheditnew
        /// </summary>
        internal static void RefreshElements(ComboBox comboBox, IList<string> elements, bool withNone = false) {
            // The text is read before Clear, because clearing drops it. Refresh then reselects
            // that text, or picks the first item when the text is gone and the box is empty. With
            // withNone, the None entry is at index 0 and becomes that fallback.
            string comboBoxText = comboBox.Text;
            comboBox.Items.Clear();
            if (withNone) {
                comboBox.Items.Add(Strings.DataWizard.ControlNone);
            }
            foreach (string element in elements) {
                comboBox.Items.Add(element);
            }

            Refresh(comboBox, comboBoxText);
        }

        /// <summary>
        /// Refreshes a list box with desired elements
        /// </summary>
        internal static void RefreshElements(ListBox listBox, List<string> elements, bool withNone = false) {
            // No selection is restored here, so callers must reselect, for example with
            // RefreshListBox.
            listBox.Items.Clear();
            if (withNone) {
                listBox.Items.Add(Strings.DataWizard.ControlNone);
            }
            elements.ForEach(item => listBox.Items.Add(item));
        }

        /// <summary>
        /// Executes on window to ensure that the Acad window does not interact by
        /// locking the document and minimizing the add-in window
        /// </summary>
        /// <param name="action"></param>
        internal static void ExecuteInAcad(IAutoCADAddinWindow window, Action action) {
            // Captured before minimizing so the finally block can restore it.
            WindowState windowState = window.WindowState;
            try {
                window.Ready = false;
                // Locking is needed to change the drawing from a window that is not running inside
                // a command.
                using (Autodesk.AutoCAD.EditorInput.EditorUserInteraction interaction = window.Document.Editor.StartUserInteraction((System.Windows.Window)window)) {
                    using (window.Document.LockDocument()) {
                        Utils.SetFocusToDwgView();
                        window.WindowState = WindowState.Minimized;
                        action();
                    }
                    interaction.End();
                }
            } catch (System.Exception ex) {
                Commands.AddIn.ExceptionHandler.Show(ex, Strings.DataWizard.ErrorNotExecutedInAutoCAD);
            } finally {
                if (window != null) {
                    window.Ready = true;
                    window.Show();
                    window.WindowState = windowState;
                }
            }
        }

        /// <summary>
        /// Finds and open filenames
        /// </summary>
        internal static bool OpenDialog(string filter, bool multiselect, out string[] filenames) {
            OpenFileDialog dlg = new OpenFileDialog {
                Filter = filter,
                Multiselect = multiselect
            };

            // ShowDialog returns a nullable bool, and only true counts as success.
            bool? result = dlg.ShowDialog();

            if (result == true) {
                filenames = dlg.FileNames;
                return true;
            }

            // When nothing is chosen, the out array is empty and never null.
            filenames = new string[0];
            return false;
        }

        /// <summary>
        /// Adds item to listbox and returns true if not already added
        /// </summary>
        internal static bool AddItemToList(ListBox listBox, string text) {
            // Each item is cast to string, so the list must hold only strings. The check ignores
            // case: with Pipes present, adding PIPES returns false.
            foreach (object obj in listBox.Items) {
                if (String.Equals((string)obj, text, StringComparison.InvariantCultureIgnoreCase)) {
                    return false;
                }
            }

            listBox.Items.Add(text);
            return true;
        }
    }
}
