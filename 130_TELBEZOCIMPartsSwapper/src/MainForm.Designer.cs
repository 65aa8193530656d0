using System.Drawing;
using System.Windows.Forms;

namespace TELBEZO.CIM.PartsSwapper
{
    /// <summary>
    /// What MainForm's pieces use and none holds: the parameterless constructor AutoCAD creates the class of the
    /// instance command TELBEZO_PartsSwapper with (no layout; the window itself is made by the other constructor),
    /// the drawing units GetUnitScaleFactor compares with, and a plain InitializeComponent over MainForm.cs's fields.
    /// </summary>
    internal partial class MainForm
    {
        /// <summary>The drawing's units as LoadDrawingUnits reads them.</summary>
        private static string drawingUnits;

        public MainForm()
        {
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainToolStrip = new ToolStrip();
            statusStrip = new StatusStrip();
            toolStripDropDownButton1 = new ToolStripDropDownButton();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripMenuItem();
            toolStripMenuItem7 = new ToolStripMenuItem();
            toolStripMenuItem8 = new ToolStripMenuItem();
            toolStripMenuItem9 = new ToolStripMenuItem();
            toolStripMenuItem10 = new ToolStripMenuItem();
            toolStripMenuItem11 = new ToolStripMenuItem();
            toolStripMenuItem12 = new ToolStripMenuItem();
            toolStripMenuItem13 = new ToolStripMenuItem();
            toolStripMenuItem14 = new ToolStripMenuItem();
            toolStripMenuItem15 = new ToolStripMenuItem();
            toolStripMenuItem16 = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripSeparator4 = new ToolStripSeparator();
            toolStripSeparator5 = new ToolStripSeparator();
            toolStripSeparator6 = new ToolStripSeparator();
            toolStripSeparator7 = new ToolStripSeparator();
            toolStripButton1 = new ToolStripButton();
            toolStripButton2 = new ToolStripButton();
            toolStripButton3 = new ToolStripButton();
            toolStripButton4 = new ToolStripButton();
            toolStripButton5 = new ToolStripButton();
            toolStripButton6 = new ToolStripButton();
            toolStripButton7 = new ToolStripButton();
            toolStripButton8 = new ToolStripButton();
            toolStripButton9 = new ToolStripButton();
            toolStripButton10 = new ToolStripButton();
            toolStripButton11 = new ToolStripButton();
            toolStripButton12 = new ToolStripButton();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button4 = new Button();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            partsListComboBox = new ComboBox();
            comboBox1 = new ComboBox();
            treeComboBox1 = new EWSoftware.ListControls.UserControlComboBox();
            treeComboBox2 = new EWSoftware.ListControls.UserControlComboBox();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            checkBox1 = new CheckBox();
            checkBox2 = new CheckBox();
            checkBox3 = new CheckBox();
            checkBox4 = new CheckBox();
            SuspendLayout();

            toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[]
            {
                toolStripMenuItem1, toolStripMenuItem2, toolStripMenuItem3, toolStripSeparator1, toolStripMenuItem4, toolStripSeparator2,
                toolStripMenuItem5, toolStripMenuItem6, toolStripMenuItem7, toolStripMenuItem8, toolStripMenuItem9, toolStripMenuItem10,
                toolStripSeparator5, toolStripMenuItem11, toolStripMenuItem12, toolStripSeparator7, toolStripMenuItem13, toolStripMenuItem14,
                toolStripMenuItem15, toolStripMenuItem16
            });
            mainToolStrip.Items.AddRange(new ToolStripItem[]
            {
                toolStripDropDownButton1, toolStripButton1, toolStripButton2, toolStripButton3, toolStripButton4, toolStripSeparator3,
                toolStripButton5, toolStripButton6, toolStripButton7, toolStripSeparator4, toolStripButton8, toolStripButton9,
                toolStripSeparator6, toolStripButton10, toolStripButton11, toolStripButton12
            });

            // The other controls one below the other, under the tool strip.
            int top = 30;
            foreach (Control control in new Control[]
            {
                groupBox1, label1, label5, groupBox2, label2, label3, label4, partsListComboBox, label6, comboBox1, label7,
                treeComboBox1, treeComboBox2, radioButton1, radioButton2, checkBox1, checkBox2, checkBox3, checkBox4,
                button1, button2, button3, button4
            })
            {
                control.Location = new Point(12, top);
                top += control.Height + 4;
                Controls.Add(control);
            }
            Controls.Add(mainToolStrip);
            Controls.Add(statusStrip);
            ClientSize = new Size(400, top + statusStrip.Height);
            Text = "Parts Swapper";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
