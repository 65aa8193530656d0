using System;
using System.Windows.Forms;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.FeatureLine2Alignment
{
    /// <summary>
    /// The design check set editor FL2A opens for a new, copied or current set (written from its caller, after
    /// NewLabelSetForm): the set's name and description, and its design checks. OK writes the name and description to
    /// the set; Cancel leaves it, and FL2A then drops its changes.
    /// </summary>
    internal class NewDesignCriteriaSet : Form
    {
        private readonly AlignmentDesignCheckSet mySelectedSet;
        private readonly TextBox txtSetName = new TextBox { Left = 12, Top = 28, Width = 360 };
        private readonly RichTextBox txtDescription = new RichTextBox { Left = 12, Top = 76, Width = 360, Height = 60 };
        private readonly ListBox lstChecks = new ListBox { Left = 12, Top = 164, Width = 360, Height = 120 };

        public NewDesignCriteriaSet(CivilDocument o, AlignmentDesignCheckSet p)
        {
            mySelectedSet = p;
            var btnOK = new Button { Text = "OK", Left = 216, Top = 296, DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", Left = 297, Top = 296, DialogResult = DialogResult.Cancel };
            btnOK.Click += OnBtnOKClick;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Name", Left = 12, Top = 10, AutoSize = true }, txtSetName,
                new Label { Text = "Description", Left = 12, Top = 58, AutoSize = true }, txtDescription,
                new Label { Text = "Design checks", Left = 12, Top = 146, AutoSize = true }, lstChecks, btnOK, btnCancel
            });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(384, 330);
            Text = "Design Check Set - " + p.Name;
            txtSetName.Text = p.Name;
            txtDescription.Text = p.Description;
            foreach (var check in p.GetAllDesignChecks())
            {
                lstChecks.Items.Add(check.DesignCheckType + ": " + check.Name);
            }
        }

        private void OnBtnOKClick(object o, EventArgs p)
        {
            if (mySelectedSet.Name.CompareTo(txtSetName.Text) != 0)
            {
                mySelectedSet.Name = txtSetName.Text;
            }
            mySelectedSet.Description = txtDescription.Text;
        }
    }
}
