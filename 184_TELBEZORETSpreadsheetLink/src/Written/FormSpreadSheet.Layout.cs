// FormSpreadSheet's layout: FormSpreadSheet.Designer.cs lays out another version's controls, so this lays out, in the
// plainest way, the fields FormSpreadSheet.cs declares: the workbook view with its formula bar, the tool strip holding the
// menu items, the status strip with the status text and the progress bar. The pieces name some fields otherwise: the workbook view, the
// formula queue, the progress bar and the timer under those names are the same fields; the menu items the pieces enable
// that FormSpreadSheet.cs does not declare are declared here.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinProgressBar;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormSpreadSheet
    {
        private ToolStripStatusLabel statusLabel;
        private ToolStripMenuItem BPGGLNMHDEOADMGMJBDHAAOKHOFPNFHHENBE;
        private ToolStripMenuItem DPLEPDFIICCOMHGLPKBCPNCAMNHBNEMMFEDN;
        private ToolStripMenuItem EFABOBICOGFGHKJNGBPJIEDNNMGGNDKPCBPD;
        private ToolStripMenuItem EGDHBAGEKICOCGACPMDFBKPNOLGEFPHBPOLF;
        private ToolStripMenuItem ICOLECAIKKOIDEJBOJEMBCDIDEMNJGEDEIOE;
        private ToolStripMenuItem IKAOLGCNBHNJPMJHLJHFGONGCKOPPLPMGLGM;
        private ToolStripMenuItem JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM;
        private ToolStripMenuItem KBDBNFKFAHPNJPKDEOMFLNDOMKNDFIOBFPEP;
        private ToolStripMenuItem KMPHGJHHIOENDCKAGDCCNFCFAHPGABCGKIPG;
        private ToolStripMenuItem LLMBFMOAMAMKNHJFGGPNAHCCIOMIGCCMAKOE;
        private ToolStripMenuItem MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ;
        private ToolStripMenuItem MNHDMKMCHGABAKAJJPECDNAAJEKCFEEACJGM;
        private ToolStripMenuItem NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD;
        private ToolStripMenuItem NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE;
        private ToolStripMenuItem OCKKGANPEOFJCMKAHMKGALBMEKCMPGOGFCKP;
        private ToolStripMenuItem ONGHJFMCIOEKACPOMKDGBFDPANBBMPNICHGB;

        internal WorkbookView WorkbookView => workbookView1;
        internal IWorkbook GetActiveWorkbook() => workbookView1.ActiveWorkbook;

        private void InitializeComponent()
        {
            components = new Container();
            formulaBar1 = new FormulaBar { Name = "formulaBar1" };
            toolStrip1 = new ToolStrip { Name = "toolStrip1" };
            toolStripDropDownButton1 = new ToolStripDropDownButton { Name = "toolStripDropDownButton1" };
            toolStripMenuItem1 = new ToolStripMenuItem { Name = "toolStripMenuItem1" };
            toolStripSeparator1 = new ToolStripSeparator { Name = "toolStripSeparator1" };
            toolStripMenuItem2 = new ToolStripMenuItem { Name = "toolStripMenuItem2" };
            toolStripMenuItem3 = new ToolStripMenuItem { Name = "toolStripMenuItem3" };
            toolStripButton1 = new ToolStripButton { Name = "toolStripButton1" };
            toolStripSeparator2 = new ToolStripSeparator { Name = "toolStripSeparator2" };
            toolStripDropDownButton2 = new ToolStripDropDownButton { Name = "toolStripDropDownButton2" };
            toolStripMenuItem4 = new ToolStripMenuItem { Name = "toolStripMenuItem4" };
            toolStripMenuItem5 = new ToolStripMenuItem { Name = "toolStripMenuItem5" };
            toolStripSeparator3 = new ToolStripSeparator { Name = "toolStripSeparator3" };
            toolStripMenuItem6 = new ToolStripMenuItem { Name = "toolStripMenuItem6" };
            toolStripMenuItem7 = new ToolStripMenuItem { Name = "toolStripMenuItem7" };
            toolStripMenuItem8 = new ToolStripMenuItem { Name = "toolStripMenuItem8" };
            toolStripSeparator4 = new ToolStripSeparator { Name = "toolStripSeparator4" };
            toolStripMenuItem9 = new ToolStripMenuItem { Name = "toolStripMenuItem9" };
            toolStripMenuItem10 = new ToolStripMenuItem { Name = "toolStripMenuItem10" };
            toolStripMenuItem11 = new ToolStripMenuItem { Name = "toolStripMenuItem11" };
            toolStripSeparator5 = new ToolStripSeparator { Name = "toolStripSeparator5" };
            toolStripMenuItem12 = new ToolStripMenuItem { Name = "toolStripMenuItem12" };
            toolStripButton2 = new ToolStripButton { Name = "toolStripButton2" };
            toolStripSeparator6 = new ToolStripSeparator { Name = "toolStripSeparator6" };
            toolStripMenuItem13 = new ToolStripMenuItem { Name = "toolStripMenuItem13" };
            statusStrip1 = new StatusStrip { Name = "statusStrip1" };
            ultraProgressBar1 = new UltraProgressBar { Name = "ultraProgressBar1" };
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            contextMenuStrip1 = new ContextMenuStrip { Name = "contextMenuStrip1" };
            toolStripMenuItem14 = new ToolStripMenuItem { Name = "toolStripMenuItem14" };
            toolStripMenuItem15 = new ToolStripMenuItem { Name = "toolStripMenuItem15" };
            toolStripMenuItem16 = new ToolStripMenuItem { Name = "toolStripMenuItem16" };
            toolStripSeparator7 = new ToolStripSeparator { Name = "toolStripSeparator7" };
            toolStripMenuItem17 = new ToolStripMenuItem { Name = "toolStripMenuItem17" };
            toolStripSeparator8 = new ToolStripSeparator { Name = "toolStripSeparator8" };
            toolStripMenuItem18 = new ToolStripMenuItem { Name = "toolStripMenuItem18" };
            toolStripMenuItem19 = new ToolStripMenuItem { Name = "toolStripMenuItem19" };
            toolStripDropDownButton3 = new ToolStripDropDownButton { Name = "toolStripDropDownButton3" };
            toolStripMenuItem20 = new ToolStripMenuItem { Name = "toolStripMenuItem20" };
            toolStripMenuItem21 = new ToolStripMenuItem { Name = "toolStripMenuItem21" };
            toolStripMenuItem22 = new ToolStripMenuItem { Name = "toolStripMenuItem22" };
            toolStripDropDownButton4 = new ToolStripDropDownButton { Name = "toolStripDropDownButton4" };
            toolStripMenuItem23 = new ToolStripMenuItem { Name = "toolStripMenuItem23" };
            toolStripMenuItem24 = new ToolStripMenuItem { Name = "toolStripMenuItem24" };
            toolStripDropDownButton5 = new ToolStripDropDownButton { Name = "toolStripDropDownButton5" };
            toolStripMenuItem25 = new ToolStripMenuItem { Name = "toolStripMenuItem25" };
            toolStripMenuItem26 = new ToolStripMenuItem { Name = "toolStripMenuItem26" };
            toolStripMenuItem27 = new ToolStripMenuItem { Name = "toolStripMenuItem27" };
            toolStripMenuItem28 = new ToolStripMenuItem { Name = "toolStripMenuItem28" };
            toolStripMenuItem29 = new ToolStripMenuItem { Name = "toolStripMenuItem29" };
            toolStripMenuItem30 = new ToolStripMenuItem { Name = "toolStripMenuItem30" };
            toolStripMenuItem31 = new ToolStripMenuItem { Name = "toolStripMenuItem31" };
            toolStripMenuItem32 = new ToolStripMenuItem { Name = "toolStripMenuItem32" };
            toolStripMenuItem33 = new ToolStripMenuItem { Name = "toolStripMenuItem33" };
            toolStripMenuItem34 = new ToolStripMenuItem { Name = "toolStripMenuItem34" };
            toolStripMenuItem35 = new ToolStripMenuItem { Name = "toolStripMenuItem35" };
            toolStripSeparator9 = new ToolStripSeparator { Name = "toolStripSeparator9" };
            toolStripMenuItem36 = new ToolStripMenuItem { Name = "toolStripMenuItem36" };
            toolStripMenuItem37 = new ToolStripMenuItem { Name = "toolStripMenuItem37" };
            toolStripMenuItem38 = new ToolStripMenuItem { Name = "toolStripMenuItem38" };
            toolStripMenuItem39 = new ToolStripMenuItem { Name = "toolStripMenuItem39" };
            toolStripMenuItem40 = new ToolStripMenuItem { Name = "toolStripMenuItem40" };
            toolStripMenuItem41 = new ToolStripMenuItem { Name = "toolStripMenuItem41" };
            toolStripMenuItem42 = new ToolStripMenuItem { Name = "toolStripMenuItem42" };
            toolStripMenuItem43 = new ToolStripMenuItem { Name = "toolStripMenuItem43" };
            toolStripMenuItem44 = new ToolStripMenuItem { Name = "toolStripMenuItem44" };
            toolStripMenuItem45 = new ToolStripMenuItem { Name = "toolStripMenuItem45" };
            toolStripSeparator10 = new ToolStripSeparator { Name = "toolStripSeparator10" };
            toolStripMenuItem46 = new ToolStripMenuItem { Name = "toolStripMenuItem46" };
            toolStripMenuItem47 = new ToolStripMenuItem { Name = "toolStripMenuItem47" };
            toolStripMenuItem48 = new ToolStripMenuItem { Name = "toolStripMenuItem48" };
            toolStripMenuItem49 = new ToolStripMenuItem { Name = "toolStripMenuItem49" };
            toolStripMenuItem50 = new ToolStripMenuItem { Name = "toolStripMenuItem50" };
            toolStripMenuItem51 = new ToolStripMenuItem { Name = "toolStripMenuItem51" };
            toolStripMenuItem52 = new ToolStripMenuItem { Name = "toolStripMenuItem52" };
            toolStripMenuItem53 = new ToolStripMenuItem { Name = "toolStripMenuItem53" };
            toolStripSeparator11 = new ToolStripSeparator { Name = "toolStripSeparator11" };
            timer1 = new System.Windows.Forms.Timer(components);
            workbookView1 = new WorkbookView { Name = "workbookView1" };
            BPGGLNMHDEOADMGMJBDHAAOKHOFPNFHHENBE = new ToolStripMenuItem { Name = "BPGGLNMHDEOADMGMJBDHAAOKHOFPNFHHENBE" };
            DPLEPDFIICCOMHGLPKBCPNCAMNHBNEMMFEDN = new ToolStripMenuItem { Name = "DPLEPDFIICCOMHGLPKBCPNCAMNHBNEMMFEDN" };
            EFABOBICOGFGHKJNGBPJIEDNNMGGNDKPCBPD = new ToolStripMenuItem { Name = "EFABOBICOGFGHKJNGBPJIEDNNMGGNDKPCBPD" };
            EGDHBAGEKICOCGACPMDFBKPNOLGEFPHBPOLF = new ToolStripMenuItem { Name = "EGDHBAGEKICOCGACPMDFBKPNOLGEFPHBPOLF" };
            ICOLECAIKKOIDEJBOJEMBCDIDEMNJGEDEIOE = new ToolStripMenuItem { Name = "ICOLECAIKKOIDEJBOJEMBCDIDEMNJGEDEIOE" };
            IKAOLGCNBHNJPMJHLJHFGONGCKOPPLPMGLGM = new ToolStripMenuItem { Name = "IKAOLGCNBHNJPMJHLJHFGONGCKOPPLPMGLGM" };
            JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM = new ToolStripMenuItem { Name = "JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM" };
            KBDBNFKFAHPNJPKDEOMFLNDOMKNDFIOBFPEP = new ToolStripMenuItem { Name = "KBDBNFKFAHPNJPKDEOMFLNDOMKNDFIOBFPEP" };
            KMPHGJHHIOENDCKAGDCCNFCFAHPGABCGKIPG = new ToolStripMenuItem { Name = "KMPHGJHHIOENDCKAGDCCNFCFAHPGABCGKIPG" };
            LLMBFMOAMAMKNHJFGGPNAHCCIOMIGCCMAKOE = new ToolStripMenuItem { Name = "LLMBFMOAMAMKNHJFGGPNAHCCIOMIGCCMAKOE" };
            MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ = new ToolStripMenuItem { Name = "MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ" };
            MNHDMKMCHGABAKAJJPECDNAAJEKCFEEACJGM = new ToolStripMenuItem { Name = "MNHDMKMCHGABAKAJJPECDNAAJEKCFEEACJGM" };
            NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD = new ToolStripMenuItem { Name = "NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD" };
            NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE = new ToolStripMenuItem { Name = "NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE" };
            OCKKGANPEOFJCMKAHMKGALBMEKCMPGOGFCKP = new ToolStripMenuItem { Name = "OCKKGANPEOFJCMKAHMKGALBMEKCMPGOGFCKP" };
            ONGHJFMCIOEKACPOMKDGBFDPANBBMPNICHGB = new ToolStripMenuItem { Name = "ONGHJFMCIOEKACPOMKDGBFDPANBBMPNICHGB" };
            foreach (ToolStripItem item in new ToolStripItem[] { toolStripDropDownButton1, toolStripMenuItem1, toolStripSeparator1, toolStripMenuItem2,
                toolStripMenuItem3, toolStripButton1, toolStripSeparator2, toolStripDropDownButton2,
                toolStripMenuItem4, toolStripMenuItem5, toolStripSeparator3, toolStripMenuItem6,
                toolStripMenuItem7, toolStripMenuItem8, toolStripSeparator4, toolStripMenuItem9,
                toolStripMenuItem10, toolStripMenuItem11, toolStripSeparator5, toolStripMenuItem12,
                toolStripButton2, toolStripSeparator6, toolStripMenuItem13, toolStripMenuItem14,
                toolStripMenuItem15, toolStripMenuItem16, toolStripSeparator7, toolStripMenuItem17,
                toolStripSeparator8, toolStripMenuItem18, toolStripMenuItem19, toolStripDropDownButton3,
                toolStripMenuItem20, toolStripMenuItem21, toolStripMenuItem22, toolStripDropDownButton4,
                toolStripMenuItem23, toolStripMenuItem24, toolStripDropDownButton5, toolStripMenuItem25,
                toolStripMenuItem26, toolStripMenuItem27, toolStripMenuItem28, toolStripMenuItem29,
                toolStripMenuItem30, toolStripMenuItem31, toolStripMenuItem32, toolStripMenuItem33,
                toolStripMenuItem34, toolStripMenuItem35, toolStripSeparator9, toolStripMenuItem36,
                toolStripMenuItem37, toolStripMenuItem38, toolStripMenuItem39, toolStripMenuItem40,
                toolStripMenuItem41, toolStripMenuItem42, toolStripMenuItem43, toolStripMenuItem44,
                toolStripMenuItem45, toolStripSeparator10, toolStripMenuItem46, toolStripMenuItem47,
                toolStripMenuItem48, toolStripMenuItem49, toolStripMenuItem50, toolStripMenuItem51,
                toolStripMenuItem52, toolStripMenuItem53, toolStripSeparator11, BPGGLNMHDEOADMGMJBDHAAOKHOFPNFHHENBE,
                DPLEPDFIICCOMHGLPKBCPNCAMNHBNEMMFEDN, EFABOBICOGFGHKJNGBPJIEDNNMGGNDKPCBPD, EGDHBAGEKICOCGACPMDFBKPNOLGEFPHBPOLF, ICOLECAIKKOIDEJBOJEMBCDIDEMNJGEDEIOE,
                IKAOLGCNBHNJPMJHLJHFGONGCKOPPLPMGLGM, JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM, KBDBNFKFAHPNJPKDEOMFLNDOMKNDFIOBFPEP, KMPHGJHHIOENDCKAGDCCNFCFAHPGABCGKIPG,
                LLMBFMOAMAMKNHJFGGPNAHCCIOMIGCCMAKOE, MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ, MNHDMKMCHGABAKAJJPECDNAAJEKCFEEACJGM, NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD,
                NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE, OCKKGANPEOFJCMKAHMKGALBMEKCMPGOGFCKP, ONGHJFMCIOEKACPOMKDGBFDPANBBMPNICHGB })
                toolStrip1.Items.Add(item);
            statusLabel = new ToolStripStatusLabel { Name = "statusLabel" };
            statusStrip1.Items.Add(statusLabel);
            statusStrip1.Items.Add(new ToolStripControlHost(ultraProgressBar1));
            workbookView1.Dock = DockStyle.Fill;
            formulaBar1.Dock = DockStyle.Top;
            workbookView1.FormulaBar = formulaBar1;
            workbookView1.ContextMenuStrip = contextMenuStrip1;
            Controls.Add(workbookView1);
            Controls.Add(formulaBar1);
            Controls.Add(toolStrip1);
            Controls.Add(statusStrip1);
            // The form's and the timer's handlers (FormSpreadSheet.SheetCommands/.MenuHandlers): size and position restored on load, close hides the
            // window until a real close is allowed, the timer refreshes the queued formula cells.
            // The menu items whose text the pieces set (UpdateSheetMenuItems, UpdateRowMenuItems) run the action their text
            // names: protect/unprotect, add/remove the auto filter, add one element of the sheet's category.
            JFAANBHKDJIHNPIEPMBIMNCMCEJEABNGGHNM.Click += ToggleWorksheetProtection_Click;
            MLAAPCJCPOILLALKPHFIGAPCOFHIICGNKMIJ.Click += ToggleAutoFilter_Click;
            NOIKCCEKBNPPCLLFHEBBPPAAPODMAMLJOFOE.Click += AddElement_Click;
            NIHKDIAKFFBHBOJKLMAKHIIFAFBCHJHAKGOD.Click += AddElement2_Click;
            Load += FormSpreadSheet_Load;
            FormClosing += FormSpreadSheet_FormClosing;
            timer1.Tick += Timer1_Tick;
            Text = "Spreadsheet Link";
            ClientSize = new System.Drawing.Size(1000, 700);
        }
    }
}
