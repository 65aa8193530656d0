using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AECC.Interop.Survey;
using TELBEZO.CIM.SurveyTemplateManager.Classes;

namespace TELBEZO.CIM.SurveyTemplateManager
{
    /// <summary>
    /// Picks the figure prefix database XFPD exports: the grid lists the database names; Export sets
    /// SelectedUserCommand to ExtractDescriptionKeySet, any other close leaves ExitDescriptionKeySet.
    /// </summary>
    internal class FigurePrefixDatabaseExtractorForm : Form
    {
        internal List<AeccSurveyFigurePrefixDatabase> m_AllFigurePrefixDatabase;
        internal UserCommand SelectedUserCommand = UserCommand.None;
        internal DataGridView dataGridView;
        private TELBEZO.Licensing.Client2.LicenseManager m_LicenseManager = null;

        internal FigurePrefixDatabaseExtractorForm()
        {
            InitializeComponent();

            bool initializationOk = false;
            Common.InitializeLicensing(ref m_LicenseManager, ref initializationOk);
            if (!initializationOk)
            {
                throw new Exception("License not found");
            }

            Common.StartSession();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 0)
            {
                MessageBox.Show("Select a Figure Prefix Database to export.", "Figure Prefix Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SelectedUserCommand = UserCommand.ExtractDescriptionKeySet;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SelectedUserCommand = UserCommand.ExitDescriptionKeySet;
            Close();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (SelectedUserCommand == UserCommand.None) SelectedUserCommand = UserCommand.ExitDescriptionKeySet;
            Common.EndSession();
            if (m_LicenseManager != null)
            {
                m_LicenseManager.Dispose();
                m_LicenseManager = null;
            }
        }

        private void InitializeComponent()
        {
            dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dataGridView.Columns.Add("Name", "Name");

            var btnExport = new Button { Text = "Export", Dock = DockStyle.Right, Width = 90 };
            var btnCancel = new Button { Text = "Cancel", Dock = DockStyle.Right, Width = 90 };
            btnExport.Click += btnExport_Click;
            btnCancel.Click += btnCancel_Click;
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            buttons.Controls.Add(btnExport);
            buttons.Controls.Add(btnCancel);

            Controls.Add(dataGridView);
            Controls.Add(buttons);
            AcceptButton = btnExport;
            CancelButton = btnCancel;
            Text = "Export Figure Prefix Database";
            Size = new System.Drawing.Size(400, 360);
            StartPosition = FormStartPosition.CenterScreen;
            FormClosed += Form_FormClosed;
        }
    }
}
