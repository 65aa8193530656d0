using Autodesk.Revit.UI;
using TELBEZO.Revit.SharedParametersFileTools;
using TELBEZO.Util.DebugTools;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Util.CommonDialogs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace TELBEZO.RET.ParameterJammer
{
    internal partial class MainForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AvailableFamilies_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // This flag suppresses handling while it is set, so checks changed by code do not
                // trigger another update.
                if (!OPCNJKHGFDJFGDMEEOIOCKAHJGBLBIHLIPMK)
                {
                    string text = DBLNFCIEFOGONJBDGNGDGGMEJFFLELMJDDFI.Text;
                    // Records which family changed and its new state before the update command
                    // runs, because ItemCheck fires before the checked state is committed.
                    DBNCJOBAMFBBHNILPHKBBELJHFEILJIDEIIF = new KeyValuePair<string, CheckState>(text, e.NewValue);
                    RunRevitCommand(AddInRevitCommand.UpdateAvailableFamilies);
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportRevit_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Revit, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportWebsite_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Website, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The Run button and the Run menu item share this action and report errors the
                // same way.
                AdvanceWizard();
            }
            catch (Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9312), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                AdvanceWizard();
            }
            catch (Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9312), this);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MappingGrid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.Band.Index == 1)
            {
                SharedParameterMapping sharedParameterMapping = e.Row.ListObject as SharedParameterMapping;
                // Only child-band rows that pass this check get an editable drop-down in the
                // second cell. Every other row is made read-only.
                if (sharedParameterMapping.KLIHCGOOJMJJEPNNBJNNMFHGAJOCMBIAFBGE())
                {
                    e.Row.Cells[1].Style = ColumnStyle.DropDownList;
                    e.Row.Cells[1].Activation = Activation.AllowEdit;
                    UltraDropDown ultraDropDown = e.Row.Cells[1].ValueList as UltraDropDown;
                    // An existing drop-down is reused and only re-bound, so each row
                    // initialisation does not create a new control.
                    if (ultraDropDown == null)
                    {
                        ultraDropDown = new UltraDropDown();
                    }
                    ultraDropDown.SetDataBinding(sharedParameterMapping.ONMDEEABFGBBHEJKDBCHFLGJMEGOMPPCHPOB(), null);
                    e.Row.Cells[1].ValueList = ultraDropDown;
                    // A width of zero lets the grid size the drop-down itself. Column headers are
                    // hidden because the list shows a single choice column.
                    ultraDropDown.DropDownWidth = 0;
                    ultraDropDown.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                    ultraDropDown.DisplayLayout.Bands[0].ColHeadersVisible = false;
                }
                else
                {
                    e.Row.Cells[1].Style = ColumnStyle.Default;
                    e.Row.Cells[1].Activation = Activation.NoEdit;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Marks the form as shown, so that logic running before the first display can tell
                // it apart from user actions.
                FIJFFMBMNNILDMIILMNBLCDPACEAGOJOGMDK = true;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportSales_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Sales, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SupportSalesMenuItem_Click(object sender, EventArgs e)
        {
            Common.IHMIJACFIAPFKHABEKFHOCGFMAGDKNHKFEBD(TELBEZOSupportType.Sales, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LayoutControls()
        {
            // Any failure during layout is swallowed, so a bad resize leaves the controls where
            // they were instead of raising an error.
            try
            {
                // A single gap unit, in pixels, used for every margin and spacing below.
                int num = 6;
                GIPPCOIFNMKKLDIBNMLFDPDBEBIFAJCFGBNB.Location = new Point(num, num);
                PKIILHBPDMJPGFFKKKPOPCIKHIJLCMLADLJE.Location = new Point(GIPPCOIFNMKKLDIBNMLFDPDBEBIFAJCFGBNB.Right + 4 * num, num);
                EKIIAJHKGEDLEAIKNPKCDHHOMOIGNCAPDHIH.Location = new Point(num, GIPPCOIFNMKKLDIBNMLFDPDBEBIFAJCFGBNB.Bottom + num);
                // Pins this control to the right side of the client area, two gaps in from the
                // edge, on the line below the top-left control.
                KDMKMMIHDCDPHHPAHCLPKCBDEOIBLMKBAJMJ.Location = new Point(GIBAOKCOPFFGCKODHCHFPFDEIDJHHJGNMMDO.ClientSize.Width - KDMKMMIHDCDPHHPAHCLPKCBDEOIBLMKBAJMJ.Width - num - num, GIPPCOIFNMKKLDIBNMLFDPDBEBIFAJCFGBNB.Bottom + num);
                // Shrinks this control so its right edge stops one gap short of the control placed
                // against the right edge on the line above. Example: with the right control at
                // Left 500 and this one at Left 6 with a gap of 6, the width is 488.
                EKIIAJHKGEDLEAIKNPKCDHHOMOIGNCAPDHIH.Width = KDMKMMIHDCDPHHPAHCLPKCBDEOIBLMKBAJMJ.Left - EKIIAJHKGEDLEAIKNPKCDHHOMOIGNCAPDHIH.Left - num;
                EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Location = new Point(num, EKIIAJHKGEDLEAIKNPKCDHHOMOIGNCAPDHIH.Bottom + num);
                // Each of the two panels takes half the client width, less an outer gap and half a
                // gap, so a single gap separates them. Example: with a client width of 800 and a
                // gap of 6, each panel is 391 wide and the second panel starts at 403.
                EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Size = new Size(GIBAOKCOPFFGCKODHCHFPFDEIDJHHJGNMMDO.ClientSize.Width / 2 - num - num / 2, GIBAOKCOPFFGCKODHCHFPFDEIDJHHJGNMMDO.ClientSize.Height - EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Top - num);
                OLIHNAEFKDECCBBNPJINLFLIOBKGFBKEKIJO.Location = new Point(EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Right + num, EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Top);
                OLIHNAEFKDECCBBNPJINLFLIOBKGFBKEKIJO.Size = EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.Size;
                // Centres this control vertically on the neighbour placed to its right in the same
                // row, so that their midlines line up.
                PAHEFBPAALJFGNKOHMIOJAPILKNOJDFEECFH.Location = new Point(num, num + MJEJHEHHLIHDKLKNKAFDBDGADELPIMLHIHJA.Height / 2 - PAHEFBPAALJFGNKOHMIOJAPILKNOJDFEECFH.Height / 2);
                MJEJHEHHLIHDKLKNKAFDBDGADELPIMLHIHJA.Location = new Point(PAHEFBPAALJFGNKOHMIOJAPILKNOJDFEECFH.Right + num, num);
                BAHCFAOECJLHDPPIAJDCMMMENHELDKJDANBL.Location = new Point(MJEJHEHHLIHDKLKNKAFDBDGADELPIMLHIHJA.Right + num, num);
                DBLNFCIEFOGONJBDGNGDGGMEJFFLELMJDDFI.Location = new Point(num, MJEJHEHHLIHDKLKNKAFDBDGADELPIMLHIHJA.Bottom + num);
                // Fills the rest of the first panel's client area below its top row, keeping one
                // gap on the right and at the bottom.
                DBLNFCIEFOGONJBDGNGDGGMEJFFLELMJDDFI.Size = new Size(EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.ClientSize.Width - DBLNFCIEFOGONJBDGNGDGGMEJFFLELMJDDFI.Left - num, EAKHKJBBPPCEDAHEFECFCIJMDGJGAFEICAGC.ClientSize.Height - DBLNFCIEFOGONJBDGNGDGGMEJFFLELMJDDFI.Top - num);
                PLCMAFAEGLGJLGKLFCEACCINGHBBBDGHJOKM.Location = new Point(num, PAHEFBPAALJFGNKOHMIOJAPILKNOJDFEECFH.Top);
                OBNCICBDFMPHOIAHLGDBPCKOJPELGDGFBJOC.Location = new Point(PLCMAFAEGLGJLGKLFCEACCINGHBBBDGHJOKM.Right + num, num);
                DKOHEKDABPCEBPNECEKKKINEPACKOKEMNDCF.Location = new Point(OBNCICBDFMPHOIAHLGDBPCKOJPELGDGFBJOC.Right + num, num);
                DGJGKKCALHOICPEBPFCCKMNAMBEAENLMEOKJ.Location = new Point(OLIHNAEFKDECCBBNPJINLFLIOBKGFBKEKIJO.ClientSize.Width - DGJGKKCALHOICPEBPFCCKMNAMBEAENLMEOKJ.Width - num, num);
                JDEAFFGINFIFCAGCAACKBBAHAIFKFMFIIMBC.Location = new Point(num, OBNCICBDFMPHOIAHLGDBPCKOJPELGDGFBJOC.Bottom + num);
                // Fills the rest of the second panel's client area below its header row, keeping
                // one gap on the right and at the bottom.
                JDEAFFGINFIFCAGCAACKBBAHAIFKFMFIIMBC.Size = new Size(OLIHNAEFKDECCBBNPJINLFLIOBKGFBKEKIJO.ClientSize.Width - JDEAFFGINFIFCAGCAACKBBAHAIFKFMFIIMBC.Left - num, OLIHNAEFKDECCBBNPJINLFLIOBKGFBKEKIJO.ClientSize.Height - JDEAFFGINFIFCAGCAACKBBAHAIFKFMFIIMBC.Top - num);
                PBIPOFPAMCBHEHIACDEIGAFKMGCPFGGBMMAE.Top = CCODDAPNLOCPOIMENKDBGJJPKNLGLGGACCMA.Top + CCODDAPNLOCPOIMENKDBGJJPKNLGLGGACCMA.Height / 2 - PBIPOFPAMCBHEHIACDEIGAFKMGCPFGGBMMAE.Height / 2;
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MainForm_Resize(object sender, EventArgs e)
        {
            this.LayoutControls();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Also disposes the extra component this form holds, alongside the designer
            // components.
            if (disposing && OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null)
            {
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
