/*
 * Computes one shared slope for a run of pipes and writes it into each pipe row of the active
 * worksheet's slope column, keeping the replaced cells and their old text in two lists. The
 * compute button parses the nominal size, passes it to
 * SpreadsheetGearFunctions.HF_BP_TransferValues, and only calls GDA_SaveLinkedElementsToFeature
 * when that returns true. A text-changed handler warns when the nominal size is unreadable or too
 * large, and Dispose releases one held member before the base form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear.Windows.Forms;
using SpreadsheetGear;
using TELBEZO.CIM.PipeDesigner.Analytics;
using TELBEZO.Licensing.Client;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class MainForm : Form
    {
        #region Private functions

        /// <summary>
        /// Saves designed parts 
        /// </summary>
        /// <param name="row"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveLinkedElementsToFeature(List<PartProperties> pipes, int row)
        {
            try
            {
                int progress = 0;
                // There is one progress step before the loop and one per list entry, scaled to 98.
                // For example, with 3 entries total is 4, so the first step shows 98*1/4 = 24 with
                // integer division and the last shows 98.
                int total = pipes.Count + 1;

                progress++;
                // This step sets the bar on Common.ActiveMainForm, while the loop sets this form's
                // own bar; DoEvents lets it repaint.
                Common.ActiveMainForm.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / total;
                Application.DoEvents();

                // The lock is held while cells are read and written, and the finally block
                // releases it on every exit path.
                HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.GetLock();
                IRange modelCells = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells;

                // get additional properies for
                // pipes
                double length = pipes.Sum(p => p.Length);
                // Drop is summed over every entry, structures included, and the end structures'
                // shares are taken out below.
                double drop = pipes.Sum(p => p.Drop);

                // set pipes from structures to have 
                // the correct slope. type cells are hidden
                // but we don't want them to show as infinity or #DIV/0! value
                double startSump = 0.0;
                double endSump = 0.0;
                double startInvert = 0.0;
                double endInvert = 0.0;

                // An empty list, or a single sumped structure, makes the indexing below throw. The
                // catch then shows the error and returns false.
                int last_i = pipes.Count - 1;
                // At a structure without a sump the structure's own Invert is the start level;
                // with a sump the next pipe's Invert1 is used instead.
                if (pipes[0].IsFromStructure())
                {
                    if (!pipes[0].CheckSump())
                    {
                        startInvert = pipes[0].Invert;
                    }
                    else
                    {
                        startInvert = pipes[1].Invert1;
                    }

                    startSump = pipes[0].Sump;
                    if (pipes[0].Drop > 0)
                    {
                        drop -= pipes[0].Drop;
                    }
                }
                else
                {
                    startInvert = pipes[0].Invert1;
                }

                if (pipes[last_i].IsFromStructure())
                {
                    if (!pipes[last_i].CheckSump())
                    {
                        endInvert = pipes[last_i].Invert;
                    }
                    else
                    {
                        endInvert = pipes[last_i - 1].Invert2;
                    }
                    endSump = pipes[last_i].Sump;
                    // Drop is only adjusted for a negative drop at the end. Subtracting it raises
                    // the total, so a total of 1.5 with an end drop of -0.2 becomes 1.7.
                    if (pipes[last_i].Drop < 0)
                    {
                        drop -= pipes[last_i].Drop;
                    }
                }
                else
                {
                    endInvert = pipes[last_i].Invert2;
                }

                // calc slope
                double slope = 0.0;

                if (JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE == StructureMethod.StructureSump)
                {
                    // The cell checked is halfway down the run: with row 10 and 5 entries it is
                    // row 12. If that cell is locked, the end sump is ignored.
                    if (pipes[last_i].IsFromStructure() && modelCells[row + pipes.Count / 2, SpreadsheetGearFunctions.STRUCTURE_SUMP].Locked)
                    {
                        endSump = 0.0;
                    }
                    // The result is a negated percentage. Inverts of 100 and 98, no sumps or drop,
                    // and a length of 100 give -2. A zero length gives infinity or NaN, not an
                    // exception.
                    slope = (startInvert + startSump - endInvert - endSump - drop) / length * 100.0 * -1.0;
                }
                else
                {
                    // Outside StructureSump mode the end sump is left out; the start sump still
                    // counts.
                    slope = (startInvert + startSump - endInvert - drop) / length * 100.0 * -1.0;
                }

                foreach (PartProperties entity in pipes)
                {
                    progress++;
                    this.ODDEODLEAILLNKLKBCFMPHAPNMPCONBKJMNG.Value = 98 * progress / total;
                    Application.DoEvents();

                    // Only non-structure entries take a row, so pipes must sit in consecutive rows
                    // starting at row.
                    if (!entity.IsFromStructure())
                    {
                        // The cell and its previous text are recorded before being overwritten.
                        // These lists are members, so they keep growing across calls.
                        PNFPLCLJOKPNJBDKIAMJHIFEAKPBDFGAJEFA.Add(modelCells[row, SpreadsheetGearFunctions.SLOPE_PIPE]);
                        FDAOCMFMBHIOCIADLCLCMMLOJDMJAIHDBEGK.Add(modelCells[row, SpreadsheetGearFunctions.SLOPE_PIPE].Value.ToString());
                        modelCells[row, SpreadsheetGearFunctions.SLOPE_PIPE].Value = ((object)slope);
                        row++;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, localization.Strings[11800], this);
                return false;
            }
            finally
            {
                HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ReleaseLock();

                // Sleep blocks the UI thread for a second; DoEvents then handles any messages that
                // queued up meanwhile.
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
            }
        }




        /// <summary>
        /// Compute button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CB_Compute_Click(object sender, EventArgs e)
        {
            // The leader line is set up before the work and reset in finally, so it is restored
            // even when parsing or saving fails.
            InitializeLeaderLine();

            try
            {
                // Double.Parse uses the current culture and throws on text that is not a number.
                // The catch shows that error with message 11846.
                double naminal_size = Double.Parse(IKNCHGJBMGIMDKMJCMNCHAKDPJOBLOLOFEGP.Text);
                if (SpreadsheetGearFunctions.HF_BP_TransferValues(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, naminal_size, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM))
                {
                    SpreadsheetGearFunctions.GDA_SaveLinkedElementsToFeature(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD, ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD, CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF, JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO,
                        KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value, OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, false);

                }
            }
            catch (Exception ex)
            {
                Common.ShowException(ex, localization.Strings[11846], this);
            }
            finally
            {
                ResetLeaderLine();
            }
        }

        /// <summary>
        /// Nominal size value entered
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TB_SelectedNominalSize_TextChanged(object sender, EventArgs e)
        {
            decimal parsedValue;
            // This runs on every keystroke. Unparsable text or a value above 10000 shows the
            // warning, while exactly 10000 is accepted.
            if (!decimal.TryParse(IKNCHGJBMGIMDKMJCMNCHAKDPJOBLOLOFEGP.Text, out parsedValue) || parsedValue > new decimal(10000))
            {
                MessageBox.Show("Nominal Size must be betwen 0.5 and 10,000", "Invalid Nominal Size", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Focus goes back to the box, but the text is left unchanged.
                IKNCHGJBMGIMDKMJCMNCHAKDPJOBLOLOFEGP.Select();
            }
        }





        /// <summary>
        /// Disposes controls when closing
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The member is only disposed during an explicit dispose and only if it exists;
            // base.Dispose always runs afterward.
            if (disposing && (OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null))
            {
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
