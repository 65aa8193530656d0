using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    /// <summary>
    /// The profile label set editor FL2A opens for a new, copied or current set (written from its caller, after
    /// NewLabelSetForm): the set's name and description, and its labels. OK writes the name and description to the
    /// set; Cancel leaves it, and FL2A then drops its changes.
    /// </summary>
    internal class NewProfileLabelSetForm : Form
    {
        private readonly ProfileLabelSetStyle mySelectedPrSet;
        private readonly TextBox txtLabelSetName = new TextBox { Left = 12, Top = 28, Width = 360 };
        private readonly RichTextBox txtDescription = new RichTextBox { Left = 12, Top = 76, Width = 360, Height = 60 };
        private readonly ListBox lstLabels = new ListBox { Left = 12, Top = 164, Width = 360, Height = 120 };

        public NewProfileLabelSetForm(CivilDocument o, ProfileLabelSetStyle p)
        {
            mySelectedPrSet = p;
            var btnOK = new Button { Text = "OK", Left = 216, Top = 296, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Left = 297, Top = 296, DialogResult = DialogResult.Cancel };
            btnOK.Click += OnBtnOKClick;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Name", Left = 12, Top = 10, AutoSize = true }, txtLabelSetName,
                new Label { Text = "Description", Left = 12, Top = 58, AutoSize = true }, txtDescription,
                new Label { Text = "Labels", Left = 12, Top = 146, AutoSize = true }, lstLabels, btnOK, btnCancel
            });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(384, 330);
            Text = "Profile Label Set - " + p.Name;
            txtLabelSetName.Text = p.Name;
            txtDescription.Text = p.Description;
            foreach (ProfileLabelSetItem item in p)
            {
                var style = item.LabelStyleId.GetObject(OpenMode.ForRead) as StyleBase;
                lstLabels.Items.Add(item.LabelStyleType + ": " + style?.Name);
            }
        }

        private void OnBtnOKClick(object o, EventArgs p)
        {
            if (mySelectedPrSet.Name.CompareTo(txtLabelSetName.Text) != 0)
            {
                mySelectedPrSet.Name = txtLabelSetName.Text;
            }
            mySelectedPrSet.Description = txtDescription.Text;
        }
    }
}
