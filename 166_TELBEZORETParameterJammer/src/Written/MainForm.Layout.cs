// MainForm's layout, written in its plainest form: MainForm.Designer.cs lays out another version's controls and wires
// handlers no piece has, so it is not built. These are MainForm.cs's controls that it and pieces .ParameterMapping, .WizardHandlers and .RunAndLayout use: a toolbar
// and menu for the handlers of .WizardHandlers and .RunAndLayout, the three wizard pages (the shared parameter file with the schedules and
// families to map; the mapping grid; the parameters kept), the wizard's buttons and the status strip. The first page's
// controls are placed by LayoutControls (.RunAndLayout) whenever the form or the page is resized.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TELBEZO.RET.ParameterJammer.UserControls;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MainToolStrip = new ToolStrip();
            toolStripDropDownButton1 = new ToolStripDropDownButton("File");
            toolStripMenuItem1 = new ToolStripMenuItem("Options...", null, optionsToolStripMenuItem_Click);
            toolStripMenuItem2 = new ToolStripMenuItem("Change licensing...", null, changeLicensingToolStripMenuItem_Click);
            toolStripMenuItem3 = new ToolStripMenuItem("User guide", null, (s, e) => lnkManual_LinkClicked());
            toolStripMenuItem4 = new ToolStripMenuItem("Videos", null, (s, e) => onLinkVideosclick());
            TELBEZOSupportTicket_ToolStripMenuItem = new ToolStripMenuItem("Support ticket...", null, SupportRevit_Click);
            toolStripMenuItem5 = new ToolStripMenuItem("Website", null, SupportWebsite_Click);
            toolStripMenuItem6 = new ToolStripMenuItem("Sales", null, SupportSalesMenuItem_Click);
            Developer_ToolStripMenuItem = new ToolStripMenuItem("Developer");
            toolStripMenuItem7 = new ToolStripMenuItem("Run", null, RunMenuItem_Click);
            toolStripMenuItem8 = new ToolStripMenuItem("About", null, aboutToolStripMenuItem_Click);
            toolStripButton1 = new ToolStripButton("Run", null, RunButton_Click);
            toolStripButton4 = new ToolStripButton("Autofill", null, autofillReplacementFamilies_Click);
            toolStripButton5 = new ToolStripButton("Clear", null, ClearReplacementFamilies_Click);
            toolStripButton3 = new ToolStripButton("Options", null, helpButton_Click);
            TELBEZOSupport_ToolStripButton = new ToolStripButton("Support", null, SupportRevit_Click);
            toolStripButton6 = new ToolStripButton("Sales", null, SupportSales_Click);
            toolStripButton2 = new ToolStripButton("About", null, aboutButton_Click);
            StatusStrip = new StatusStrip();
            AutomapParameters_ToolStripSplitButton = new ToolStripSplitButton("Automap") { Visible = false };
            progressbarCurrentActivity = new ToolStripProgressBar { Visible = false };
            toolstriplabelCurrentActivity = new ToolStripStatusLabel();
            AssistantWizard = new WizardControl();
            tabPage1 = new TabPage("Schedules and families");
            tabPage2 = new TabPage("Parameter map");
            tabPage3 = new TabPage("Results");
            label1 = new Label { Text = "Shared parameter file:", AutoSize = true };
            LicenseDuration_Label = new Label { AutoSize = true, Visible = false };
            serverTextBox = new TextBox();
            ConnectToDb3Button = new Button { Text = "Browse..." };
            label2 = new Label { AutoSize = true, ForeColor = Color.Red, Visible = false, Location = new Point(6, 60) };
            panel1 = new Panel { BorderStyle = BorderStyle.FixedSingle };
            label3 = new Label { Text = "Schedules", AutoSize = true };
            button2 = new Button { Text = "Check all" };
            button3 = new Button { Text = "Clear all" };
            checkedListBox1 = new CheckedListBox { CheckOnClick = true };
            panel2 = new Panel { BorderStyle = BorderStyle.FixedSingle };
            label4 = new Label { Text = "Families", AutoSize = true };
            button4 = new Button { Text = "Check all" };
            button5 = new Button { Text = "Clear all" };
            button6 = new Button { Text = "Pick..." };
            checkedListBox2 = new CheckedListBox { CheckOnClick = true };
            panel3 = new Panel { Dock = DockStyle.Top, Height = 34, Visible = false };
            label5 = new Label { Text = "New parameters:", AutoSize = true, Location = new Point(6, 10) };
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 6), Width = 200 };
            UltraGridSearchResults = new UltraGrid { Dock = DockStyle.Fill };
            label6 = new Label { Dock = DockStyle.Top, Height = 24 };
            listBox1 = new ListBox { Dock = DockStyle.Fill };
            panel4 = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            DataRefreshOptions_Button = new Button { Text = "Refresh", Location = new Point(6, 6) };
            button1 = new Button { Text = "<< Back", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(556, 6) };
            NextWizardPage_Button = new Button { Text = "Next >>", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(636, 6) };
            button7 = new Button { Text = "Cancel", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(716, 6) };

            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, toolStripMenuItem4,
                TELBEZOSupportTicket_ToolStripMenuItem, toolStripMenuItem5, toolStripMenuItem6, Developer_ToolStripMenuItem, toolStripMenuItem7, toolStripMenuItem8 });
            MainToolStrip.Items.AddRange(new ToolStripItem[] { toolStripDropDownButton1, toolStripButton1, toolStripButton4, toolStripButton5, toolStripButton3,
                TELBEZOSupport_ToolStripButton, toolStripButton6, toolStripButton2 });
            StatusStrip.Items.AddRange(new ToolStripItem[] { AutomapParameters_ToolStripSplitButton, progressbarCurrentActivity, toolstriplabelCurrentActivity });

            ConnectToDb3Button.Click += openFileExplorerButton_Click;
            button2.Click += checkAllConfigButton_Click;
            button3.Click += onClickClearAllConfigButton;
            checkedListBox1.ItemCheck += AvailableFamilies_ItemCheck;
            button4.Click += checkAllTargetCategories_Click;
            button5.Click += clearAllTargetCategories_Click;
            button6.Click += pickByFamilyButton_Click;
            DataRefreshOptions_Button.Click += refreshProjectDataButton_Click;
            button1.Click += BackButton_Click;
            NextWizardPage_Button.Click += NextButton_Click;
            button7.Click += CancelButton_Click;
            AssistantWizard.Selecting += wizardControl1_Selecting;
            AssistantWizard.SelectedIndexChanged += wizardControl1_SelectedIndexChanged;
            tabPage1.Resize += MainForm_Resize;

            panel1.Controls.AddRange(new Control[] { label3, button2, button3, checkedListBox1 });
            panel2.Controls.AddRange(new Control[] { label4, button4, button5, button6, checkedListBox2 });
            tabPage1.Controls.AddRange(new Control[] { label1, LicenseDuration_Label, serverTextBox, ConnectToDb3Button, label2, panel1, panel2 });
            panel3.Controls.AddRange(new Control[] { label5, comboBox1 });
            tabPage2.Controls.AddRange(new Control[] { UltraGridSearchResults, panel3 });
            tabPage3.Controls.AddRange(new Control[] { listBox1, label6 });
            AssistantWizard.Dock = DockStyle.Fill;
            AssistantWizard.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3 });
            panel4.Controls.AddRange(new Control[] { DataRefreshOptions_Button, button1, NextWizardPage_Button, button7 });

            Text = "Parameter Jammer";
            ClientSize = new Size(800, 600);
            Controls.AddRange(new Control[] { AssistantWizard, panel4, MainToolStrip, StatusStrip });
            Load += MainForm_Load;
            Load += (s, e) => MainForm_Load();
            Shown += MainForm_Shown;
            Activated += MainForm_Activated;
            FormClosing += MainForm_FormClosing;
            FormClosed += MainForm_FormClosed;
            Resize += MainForm_Resize;
        }
    }
}
