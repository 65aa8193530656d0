using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Form = System.Windows.Forms.Form;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Asks which of a sheet's several title blocks takes the chosen type, or whether all of them do (written from its
    /// caller).
    /// </summary>
    internal class TitleBlockSelectorForm : Form
    {
        private readonly ListBox list;
        private readonly CheckBox applyToAll;

        internal TitleBlockSelectorForm(string sheetNumber, List<FamilyInstance> titleBlocks, FamilySymbol newType)
        {
            Text = $"Sheet {sheetNumber}: title block to change to {newType?.Name}";
            Width = 420;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
            foreach (FamilyInstance titleBlock in titleBlocks)
            {
                list.Items.Add(titleBlock);
            }

            applyToAll = new CheckBox { Text = "Change all title blocks of the sheet", Dock = DockStyle.Bottom };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(list);
            Controls.Add(applyToAll);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        internal bool ApplyToAllTitleBlocks() => applyToAll.Checked;

        /// <summary>The title block chosen to change, or null.</summary>
        internal FamilyInstance SelectedExtraneousTitleBlock() => list.SelectedItem as FamilyInstance;
    }
}
