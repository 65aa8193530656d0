// ProfileViewShapesForm's layout, written in its plainest form: 140's ProfileViewShapesForm.Wizard.Designer.cs lays out
// another window (accounts, models, borders) and wires handlers no piece holds, so it is not built. This lays out the
// controls the .Wizard piece and the written settings members use, on two wizard pages (the profile views and settings;
// the viewport scale), and wires the piece's handlers: load, closing, closed and activation, the wizard's page check,
// Next/Finish and Cancel, the picks, the new layer, the profile view selection, the reset and the menu entries.
using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ProfileViewShapesForm
    {
        private void InitializeComponent()
        {
            MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL = new ComboBox();
            cmbPlanPrintAreaBlockName = new ComboBox();
            EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK = new ComboBox();
            HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF = new ComboBox();
            cmbPlanViewshapeLayer = new ComboBox();
            KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO = new ComboBox();
            cmbProfilePrintAreaBlockLayer = new ComboBox();
            cmbMaskingBlockLayer = new ComboBox();
            HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM = new TextBox();
            lblAnnotationScale = new Label { AutoSize = true };
            rdiAlignWithPlanMatchline = new RadioButton { Text = "Align with plan matchline", AutoSize = true };
            rdiCentered = new RadioButton { Text = "Centered", AutoSize = true };
            rdiOffsetFromInsertionPoint = new RadioButton { Text = "Offset from profile view insertion point", AutoSize = true };
            tbxDistanceToAlign = new TextBox();
            tbxXOffset = new TextBox();
            tbxYOffset = new TextBox();
            cbxMaskingOverBufferArea = new CheckBox { Text = "Masking over buffer area", AutoSize = true };
            tbxMaskingHorizontalOffset = new TextBox();
            tabControl = new WizardControl { Dock = DockStyle.Fill };
            tabSettings = new TabPage("Settings") { AutoScroll = true };
            tabScale = new TabPage("Scale");
            buttonBack = new Button { Text = "< Back", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(194, 6) };
            buttonNext = new Button { Text = "Next", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(274, 6) };
            buttonCancel = new Button { Text = "Cancel", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(354, 6) };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            toolStrip1 = new ToolStrip();
            toolStripDropDownButtonMenu = new ToolStripDropDownButton("Menu");

            // One row: a caption, the field and, where the piece has one, its pick button.
            int y = 8;
            void Row(string caption, Control field, System.EventHandler pick)
            {
                tabSettings.Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(8, y + 4) });
                field.Location = new Point(190, y);
                field.Width = 180;
                tabSettings.Controls.Add(field);
                if (pick != null)
                {
                    var button = new Button { Text = "Pick", Location = new Point(376, y - 1), Width = 44 };
                    button.Click += pick;
                    tabSettings.Controls.Add(button);
                }
                y += 28;
            }
            Button Add(string text, System.EventHandler click)
            {
                var button = new Button { Text = text, AutoSize = true, Location = new Point(8, y) };
                button.Click += click;
                tabSettings.Controls.Add(button);
                y += 32;
                return button;
            }
            void Check(Control control)
            {
                control.Location = new Point(8, y);
                tabSettings.Controls.Add(control);
                y += 24;
            }

            Add("Profile views...", SelectAlignmentsButton_Click);
            Row("Alignment to match:", MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, PickAlignmentButton_Click);
            Row("Plan print area block:", cmbPlanPrintAreaBlockName, PickBlockButton_Click);
            Row("Plan viewshape layer:", cmbPlanViewshapeLayer, PickNamedObjectButton_Click);
            Row("Profile print area block:", EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK, PickDirectBlock2Button_Click);
            Row("Profile print area block layer:", cmbProfilePrintAreaBlockLayer, PickDirectNamedObject2Button_Click);
            Row("Profile viewshape layer:", KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, PickDirectNamedObjectButton_Click);
            Check(rdiAlignWithPlanMatchline);
            Row("Distance from view start to align:", tbxDistanceToAlign, null);
            Check(rdiCentered);
            Check(rdiOffsetFromInsertionPoint);
            Row("X offset:", tbxXOffset, null);
            Row("Y offset:", tbxYOffset, null);
            Check(cbxMaskingOverBufferArea);
            Row("Masking block:", HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, PickDirectBlockButton_Click);
            Row("Masking block layer:", cmbMaskingBlockLayer, null);
            Row("Masking horizontal offset:", tbxMaskingHorizontalOffset, null);
            Add("New layer...", NewNamedObjectButton_Click);
            Add("Reset settings", ResetSettingsButton_Click);

            tabScale.Controls.Add(new Label { Text = "Viewport scale:", AutoSize = true, Location = new Point(8, 12) });
            HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM.Location = new Point(190, 8);
            tabScale.Controls.Add(HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM);
            tabScale.Controls.Add(new Label { Text = "Current annotation scale:", AutoSize = true, Location = new Point(8, 40) });
            lblAnnotationScale.Location = new Point(190, 40);
            tabScale.Controls.Add(lblAnnotationScale);

            toolStripDropDownButtonMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("Options...", null, OptionsMenuItem_Click),
                new ToolStripMenuItem("Help", null, HelpMenuItem_Click),
                new ToolStripMenuItem("Website", null, WebsiteMenuItem_Click),
                new ToolStripMenuItem("Support...", null, SupportMenuItem_Click),
                new ToolStripMenuItem("Change licensing...", null, ChangeLicensingMenuItem_Click),
                new ToolStripMenuItem("About", null, AboutMenuItem_Click),
                new ToolStripMenuItem("Exit", null, ExitMenuItem_Click)
            });
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripDropDownButtonMenu, new ToolStripButton("Options", null, OptionsButton_Click) });

            tabControl.TabPages.AddRange(new[] { tabSettings, tabScale });
            tabControl.BackButton = buttonBack;
            tabControl.ForwardButton = buttonNext;
            tabControl.Selecting += WizardControl_Selecting;
            buttonNext.Click += WizardNextButton_Click;
            buttonCancel.Click += CancelButton_Click;
            buttons.Controls.AddRange(new Control[] { buttonBack, buttonNext, buttonCancel });

            Text = "Profile View Shapes";
            ClientSize = new Size(444, 600);
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { tabControl, buttons, toolStrip1 });
            Load += ProfileViewShapesForm_Load;
            Activated += ProfileViewShapesForm_Activated;
            FormClosing += ProfileViewShapesForm_FormClosing;
            FormClosed += ProfileViewShapesForm_FormClosed;
        }
    }
}
