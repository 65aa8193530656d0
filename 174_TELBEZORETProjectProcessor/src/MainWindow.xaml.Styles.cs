/*
 * Partial MainWindow code for the insert-property dropdown that writes import property names into
 * a combo box's text, plus the Help command handler. ToolStripDropDownButton_Click builds one
 * shared context menu and anchors it to the clicked button. ContextMenu_Click then uses that
 * anchor to find the combo box to edit.
 */
namespace TELBEZO.RET.ProjectProcessor
{
    using TELBEZO.RET.ProjectProcessor;
    public partial class MainWindow : System.Windows.Window, TELBEZO.Wpf.Shared.IAddinWindow
    {
        /// <summary>
        /// The sender must be a Button whose Tag holds the target ComboBox, because
        /// ContextMenu_Click reads it back through PlacementTarget.
        /// </summary>
        void ToolStripDropDownButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                // The menu is built once and reused by every button, so property names added to
                // the model later never appear in it.
                if (cxMenu == null) {
                    this.cxMenu = new System.Windows.Controls.ContextMenu();

                    foreach (string name in Model.GetImportPropertiesNames()) {
                        System.Windows.Controls.MenuItem mi = new System.Windows.Controls.MenuItem();
                        mi.Header = name;
                        mi.Click += new System.Windows.RoutedEventHandler(ContextMenu_Click);
                        this.cxMenu.Items.Add(mi);
                    }
                }

                this.cxMenu.IsEnabled = true;
                // Retargeting on every open is what lets one menu serve several buttons.
                this.cxMenu.PlacementTarget = (System.Windows.Controls.Button)sender;
                this.cxMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                this.cxMenu.IsOpen = true;
            } catch (System.Exception ex) {
                Common.SendBugReport(ex, "Failed to open the property list. ", this);
            }
        }

        /// <summary>
        /// Any failure, such as a missing TextBox in the combo box template, is swallowed and
        /// leaves the text unchanged.
        /// </summary>
        void ContextMenu_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                System.Windows.Controls.MenuItem menuItem = sender as System.Windows.Controls.MenuItem;
                System.Windows.Controls.ContextMenu menu = menuItem.Parent as System.Windows.Controls.ContextMenu;
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)menu.PlacementTarget;
                System.Windows.Controls.ComboBox box = (System.Windows.Controls.ComboBox)button.Tag;

                // An editable ComboBox exposes its text through a TextBox inside its template, so
                // the caret and selection come from there.
                System.Windows.Controls.TextBox textBox = TELBEZO.Wpf.Shared.UiHelpers.FindVisualChild<System.Windows.Controls.TextBox>(box);
                int newCaret = textBox.CaretIndex;

                if (textBox.SelectionLength > 0) {
                    newCaret = textBox.SelectionStart + textBox.SelectionLength;
                    textBox.Text = textBox.Text.Substring(0, textBox.SelectionStart) +
                                   menuItem.Header?.ToString() +
                                   textBox.Text.Substring(textBox.SelectionStart + textBox.SelectionLength);
                } else {
                    // With no selection the name is inserted at the caret. For "ab|cd" with header
                    // "Name", the caret goes from 2 to 6 and the text becomes "abNamecd".
                    newCaret += menuItem.Header.ToString().Length;
                    textBox.Text = textBox.Text.Substring(0, textBox.CaretIndex) +
                                   menuItem.Header?.ToString() +
                                   textBox.Text.Substring(textBox.CaretIndex);
                    textBox.CaretIndex = newCaret;
                }

                textBox.CaretIndex = newCaret;
            } catch { }
        }

        void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e) {
            Help();
        }
     }
}
