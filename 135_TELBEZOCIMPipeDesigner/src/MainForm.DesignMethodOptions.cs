namespace TELBEZO.CIM.PipeDesigner
{
    using System;
    using System.Windows.Forms;

    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Geometry;

    using SpreadsheetGear;

    /// <summary>
    /// This is the MainForm.
    /// </summary>
    internal partial class MainForm
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the DesignMethodRadioButton_CheckedChanged() method.
        /// This sets the method to be used for the design.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event object.</param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DesignMethodRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This is the try-catch.
            try
            {
                // This locks the current workbook set.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.GetLock();

                // This checks if the PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD is false.
                if (!this.PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD)
                {
                    // This sets the radioButton to the sender as a RadioButton.
                    RadioButton radioButton = sender as RadioButton;

                    // This checks if the radioButton is not null.
                    if (radioButton != null)
                    {
                        // This checks if the radioButton's name is one of these names.
                        if (radioButton.Name ==
                            StringResources.Table.Get(10074) || radioButton.Name ==
                            StringResources.Table.Get(10096) || radioButton.Name ==
                            StringResources.Table.Get(10126) || radioButton.Name ==
                            StringResources.Table.Get(10160))
                        {
                            // This sets the EILEKEOLPGNGMEJJAPBDMLNHFBHNLJGCPMHC to true.
                            EILEKEOLPGNGMEJJAPBDMLNHFBHNLJGCPMHC = true;
                        }
                    }

                    // This checks if the slopes radio button is checked.
                    if (BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked)
                    {
                        // This unchecks the elevations radio button.
                        KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked = false;

                        // This enables these controls.
                        HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Enabled =
                            EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Enabled = true;

                        // This checks if the match crowns radio button is not checked.
                        if (!HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked)
                        {
                            // This checks the match inverts radio button.
                            EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked = true;
                        }

                        // This enables these controls.
                        HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Enabled =
                            GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Enabled =
                            NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Enabled =
                            OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Enabled = true;

                        // This checks if the drop radio button is checked.
                        if (HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked)
                        {
                            // This unchecks the factor radio button.
                            GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = false;
                        }

                        // This checks if the factor radio button is checked.
                        else if (GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked)
                        {
                            // This unchecks the drop radio button.
                            HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = false;
                        }

                        // This enables these controls.
                        BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled =
                            FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled =
                            HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = true;

                        // This enables these controls.
                        CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled =
                            BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled =
                            GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = true;
                    }

                    // This checks if the elevations radio button is checked.
                    else if (KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked)
                    {
                        // This unchecks the slopes radio button and disables these controls.
                        BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked =
                            HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Enabled =
                            EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Enabled = false;

                        // This disables these controls.
                        HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Enabled =
                            GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Enabled =
                            NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Enabled =
                            OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Enabled = false;

                        // This disables these controls.
                        BAFFLFJDALMDCMDIFFOFPMBOFNAHPHAAAFOM.Enabled =
                            FDDPLGMAPOPLNCHOEPCFLNHICFAMHHAHBCEB.Enabled =
                            HDFIBGDFFILOHCDDODIDOINNEEINEHLMAHBF.Enabled = false;

                        // This disables these controls.
                        CJIKCCEFHNODAPBHHNICGHGDGPBAKJJHDHCG.Enabled =
                            BAGKHALLDOCIAAEHOJJIBIODNKFNIPHOCIGI.Enabled =
                            GJNEOCOPNOADIODIKPPENNFOPDBAOINAILHH.Enabled = false;
                    }

                    // This checks if the slopes and the match inverts radio buttons are checked.
                    if (BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked &&
                        EBDMAAODIGKLCELFLLMNDPKONOBMCAFPKOIO.Checked)
                    {
                        // This sets the design method to SlopesMatchInverts.
                        CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM = DesignMethod.SlopesMatchInverts;
                    }
                    else if (BFFHIFAIBOAPKHLPPFNIOFKGBNDAAFEHLNKE.Checked &&
                        HGBCHMNOIGILKKHCNALKPOGDEJBJCEGIIJCG.Checked)
                    {
                        // This sets the design method to SlopesMatchCrowns.
                        CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM = DesignMethod.SlopesMatchCrowns;
                    }
                    else if (KGIAIBGADKECAJCMBMLDKBCMEANCOGEEIOOE.Checked)
                    {
                        // This sets the design method to Elevations.
                        CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM = DesignMethod.Elevations;
                    }
                    else
                    {
                        // This sets the design method to SlopesMatchInverts.
                        CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM = DesignMethod.SlopesMatchInverts;
                    }

                    // This checks if the drop radio button is checked.
                    if (HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked)
                    {
                        // This sets the constant method to DropConstant.
                        BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.DropConstant;
                    }

                    // This is used if the drop radio button is not checked.
                    else if (GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked)
                    {
                        // This sets the constant method to FactorConstant.
                        BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.FactorConstant;
                    }

                    // This is used if neither one is checked.
                    else
                    {
                        // This sets the constant method to DropConstant.
                        BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.DropConstant;
                    }

                    // This clears the part properties.
                    BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.Clear();

                    // This sets the activeCell to the active cell of the view.
                    IRange activeCell = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveCell;

                    // This checks if radioButton is not null and radioButton is checked.
                    if (radioButton != null && radioButton.Checked)
                    {
                        // This fills the worksheet with the parts and the chosen methods.
                        SpreadsheetGearFunctions.FillWorksheet(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD,
                            ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD,
                            CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF,
                            JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO,
                            KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value,
                            OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, true);

                        // This calls this method.
                        UpdateColumnVisibility();

                        // This unprotects the current worksheet with a password.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Unprotect(StringResources.Table.Get(3184));

                        // This activates the activeCell.
                        activeCell.Activate();

                        // This formats the used range of the current worksheet.
                        SpreadsheetGearFunctions.FormatRange(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet, HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.UsedRange);

                        // This protects the current worksheet with a password.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Protect(StringResources.Table.Get(3184));

                        // This sets the IsModified of the current workbook to false.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbook.IsModified = false;

                        // This calls this method with this and false.
                        UpdateFormState(this, false);

                        // This calls this method.
                        UpdateControlStates();
                    }
                }

                // This is the return.
                return;
            }

            // This catches the exception.
            catch (Exception ex)
            {
                // This opens a message box.
                Common.ShowError(ex,
                    StringResources.Table.Get(3436), this);
            }

            // This is used regardless.
            finally
            {
                // This unlocks the current workbook set.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.ReleaseLock();

                // This sets the EILEKEOLPGNGMEJJAPBDMLNHFBHNLJGCPMHC to false.
                EILEKEOLPGNGMEJJAPBDMLNHFBHNLJGCPMHC = false;
            }
        }

        /// <summary>
        /// This is the MethodComboBox_SelectedIndexChanged() method.
        /// This sets the methods to be used for the structures and the pipes.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event object.</param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MethodComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is the try-catch.
            try
            {
                // This locks the current workbook set.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.GetLock();

                // This checks if the PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD is false.
                if (!this.PJCNONEPMCINAABNGPGMBCOKIOFOFJGGMHAD)
                {
                    // This sets the comboBox to the sender as a ComboBox.
                    ComboBox comboBox = sender as ComboBox;

                    // This checks the comboBox's name.
                    if (comboBox.Name ==
                        StringResources.Table.Get(10192))
                    {
                        // This sets the NNGKFAOEMKAMOPBFFPCGMNGJHKANIGOOIBKC to true.
                        NNGKFAOEMKAMOPBFFPCGMNGJHKANIGOOIBKC = true;
                    }

                    // This is used if the comboBox's name is the other one.
                    else if (comboBox.Name ==
                        StringResources.Table.Get(10236))
                    {
                        // This sets the HBMMBKALEENJPGHIPJJHNDHCDDMPBOKNAAMG to true.
                        HBMMBKALEENJPGHIPJJHNDHCDDMPBOKNAAMG = true;
                    }

                    // This checks if the structure method combo box has a selected item.
                    if (FNPJBBICLKJFANIGGEBPIIIFLPAGBPEMHLPL.SelectedItem != null)
                    {
                        // This checks the text of the structure method combo box.
                        if (FNPJBBICLKJFANIGGEBPIIIFLPAGBPEMHLPL.Text.Equals(
                            StringResources.Table.Get(1788)))
                        {
                            // This sets the structure method to StructureInvert.
                            JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE =
                                StructureMethod.StructureInvert;
                        }
                        else
                        {
                            // This sets the structure method to StructureSump.
                            JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE = StructureMethod.StructureSump;
                        }
                    }

                    // This is used if there is no selected item.
                    else
                    {
                        // This sets the structure method to StructureSump.
                        JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE = StructureMethod.StructureSump;
                    }

                    // This checks if the pipe method combo box has a selected item.
                    if (IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.SelectedItem != null)
                    {
                        // This checks the text of the pipe method combo box.
                        if (IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.Text.Equals(
                            StringResources.Table.Get(1788)))
                        {
                            // This sets the pipe method to PipeInvert.
                            KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO =
                                PipeMethod.PipeInvert;
                        }

                        // This checks the text of the pipe method combo box.
                        else if (IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.Text.Equals(
                            StringResources.Table.Get(7818)))
                        {
                            // This sets the pipe method to PipeCrown.
                            KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO =
                                PipeMethod.PipeCrown;
                        }

                        // This checks the text of the pipe method combo box.
                        else if (IBNFIFPLCCNODNBEDABCIEBAFLPBGDIKHION.Text.Equals(
                            StringResources.Table.Get(7846)))
                        {
                            // This sets the pipe method to PipeTop.
                            KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO = PipeMethod.PipeTop;
                        }

                        // This is used regardless.
                        else
                        {
                            // This sets the pipe method to PipeInvert.
                            KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO =
                                PipeMethod.PipeInvert;
                        }
                    }

                    // This clears the part properties.
                    BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD.Clear();

                    // This sets the activeCell to the active cell of the view.
                    SpreadsheetGear.IRange activeCell = HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveCell;

                    // This checks if comboBox is not null.
                    if (comboBox != null)
                    {
                        // This fills the worksheet with the parts and the chosen methods.
                        SpreadsheetGearFunctions.FillWorksheet(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD,
                            ANFEBAOAGIAMDIILEEPGCNJKKFLGPMKCPDLM, BFPNOBKJGLNOGOFKFLHKJKJMPNLNCEDEGNOD,
                            CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM, BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF,
                            JDFNDOMLHLCEFMNOFMAOLMKCENPONKNHAJKE, KHIGBDEOODJAOFNAFPGMDHDLJJHPHBGDDKOO,
                            KJDDMALGBNLKJCAMBFNANJGEKJIDNDLPFABM, NGIJDCJOBFPKDCACKNKMAPOEKGFMPMLALNMH.Value,
                            OHLHNLJLIDBFJENJHBMJACIFLPABDOOINEIE.Value, true);

                        // This calls this method.
                        UpdateColumnVisibility();

                        // This unprotects the current worksheet with a password.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Unprotect(StringResources.Table.Get(3184));

                        // This activates the activeCell.
                        activeCell.Activate();

                        // This formats the used range of the current worksheet.
                        SpreadsheetGearFunctions.FormatRange(HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet, HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.UsedRange);

                        // This protects the current worksheet with a password.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Protect(StringResources.Table.Get(3184));

                        // This sets the IsModified of the current workbook to false.
                        HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbook.IsModified = false;

                        // This calls this method with this and false.
                        UpdateFormState(this, false);

                        // This calls this method.
                        UpdateControlStates();
                    }
                }

                // This is the return.
                return;
            }

            // This catches the exception.
            catch (Exception ex)
            {
                // This opens a message box.
                Common.ShowError(ex, StringResources.Table
                    .Get(10270), this);
            }

            // This is used regardless.
            finally
            {
                // This unlocks the current workbook set.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorkbookSet.ReleaseLock();

                // This sets the NNGKFAOEMKAMOPBFFPCGMNGJHKANIGOOIBKC to false.
                NNGKFAOEMKAMOPBFFPCGMNGJHKANIGOOIBKC = false;

                // This sets the HBMMBKALEENJPGHIPJJHNDHCDDMPBOKNAAMG to false.
                HBMMBKALEENJPGHIPJJHNDHCDDMPBOKNAAMG = false;
            }
        }

        /// <summary>
        /// This is the UpdateColumnVisibility() method.
        /// This shows or hides the columns of the current worksheet.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateColumnVisibility()
        {
            // This is the try-catch.
            try
            {
                // This unprotects the current worksheet with a password.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Unprotect(StringResources.Table.Get(3184));

                // This checks if the shown columns are not null and the count is not equal to 0.
                if (UserSettings.GetCurrent().ShownColumns != null &&
                    UserSettings.GetCurrent().ShownColumns.Count != 0)
                {
                    // This loops through the first 24 columns.
                    for (int column = 0; column < 24; column++)
                    {
                        // This checks if the shown columns contain the column.
                        if (UserSettings.GetCurrent().ShownColumns.Contains(column))
                        {
                            // This shows the column.
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, column]
                                .Columns.Hidden = false;
                        }

                        // This is used if the shown columns don't contain the column.
                        else
                        {
                            // This hides the column.
                            HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, column]
                                .Columns.Hidden = true;
                        }
                    }
                }

                // This is used if there are no shown columns.
                else
                {
                    // This hides these columns of the current worksheet.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn1]
                        .EntireColumn.Hidden = true;
                    // This branch runs only when ShownColumns is null or empty, so these defaults
                    // stand in for a user choice that has not been saved yet.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn2]
                        .EntireColumn.Hidden = true;
                    // This branch only hides columns and never shows any, so a column left visible
                    // by an earlier call keeps its state unless it is one of these ten.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn3]
                        .EntireColumn.Hidden = true;
                    // These calls use EntireColumn, while the loop above uses Columns on the same
                    // top cell, and both act on the whole column.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn4]
                        .EntireColumn.Hidden = true;
                    // Each call is independent of the others, so their order does not matter, and
                    // hiding a column that is already hidden changes nothing.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn5]
                        .EntireColumn.Hidden = true;
                    // The sheet must stay unprotected until the last of these calls, because
                    // Protect is called only after the match crowns step that follows.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn6]
                        .EntireColumn.Hidden = true;
                    // If two DefaultHiddenColumn constants name the same index, that column is set
                    // twice and ends up hidden, so nothing breaks.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn7]
                        .EntireColumn.Hidden = true;
                    // The match crowns step that follows runs after this one, so if
                    // MatchCrownsColumn is among these defaults, it is shown again under
                    // SlopesMatchCrowns.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn8]
                        .EntireColumn.Hidden = true;
                    // Unlike the loop, this branch is not limited to the first 24 columns, so a
                    // default index beyond that range is still hidden.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn9]
                        .EntireColumn.Hidden = true;
                    // An exception in any of these calls skips the rest of them and the Protect
                    // call, and the error is shown through Common.ShowError.
                    HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.DefaultHiddenColumn10]
                        .EntireColumn.Hidden = true;
                }

                // This checks if the design method is equal to SlopesMatchCrowns.
                if (CLMMENICLKBAPCNONMJABHBNAGAJJMFPHIAM == DesignMethod.SlopesMatchCrowns)
                {
                    // This shows the match crowns column.
                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.MatchCrownsColumn]
                        .EntireColumn.Hidden = false;
                }

                // This is used if the design method is not equal to SlopesMatchCrowns.
                else
                {
                    // This hides the match crowns column.
                    HFDMHPGHEIJNEJCABIAPLAOMBKOIPPOFBBEA.ActiveWorksheet.Cells[0, SpreadsheetGearFunctions.MatchCrownsColumn]
                        .EntireColumn.Hidden = true;
                }

                // This protects the current worksheet with a password.
                HCKBNCEJBIFECFDAIFPLFPNDJMKMBPGLCPDD.ActiveWorksheet.Protect(StringResources.Table.Get(3184));
            }

            // This catches the exception.
            catch (Exception ex)
            {
                // This opens a message box.
                Common.ShowError(ex,
                    StringResources.Table
                    .Get(10320), this);
            }
        }

        /// <summary>
        /// This is the ConstantMethodRadioButton_CheckedChanged() method.
        /// This sets the constant method to what is being used.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event object.</param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConstantMethodRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This checks if the drop radio button is checked.
            if (HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked)
            {
                // This unchecks the factor radio button.
                GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked = false;
            }

            // This is used if the drop radio button is not checked.
            else if (GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked)
            {
                // This unchecks the drop radio button.
                HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked = false;
            }

            // This checks if the drop radio button is checked.
            if (HFOGEBDEKFMOFFGJEPINFIIEEEAINECIONLM.Checked)
            {
                // This sets the constant method to DropConstant.
                BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.DropConstant;
            }

            // This is used if the factor radio button is checked.
            else if (GEHCAMAAJMPIPECPMPOLCMBJCNPNGNONHAIG.Checked)
            {
                // This sets the constant method to FactorConstant.
                BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.FactorConstant;
            }

            // This is used regardless.
            else
            {
                // This sets the constant method to DropConstant.
                BJCBIPOGPLHCEHEFNLPIJDIKDKJPIIMEMGMF = ConstantMethod.DropConstant;
            }
        }

        /// <summary>
        /// This is the SelectWindowButton_Click() method.
        /// This lets the user pick a window in the drawing.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event object.</param>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectWindowButton_Click(object sender, EventArgs e)
        {
            // This is the try-catch.
            try
            {
                // This sets the this.Visible to false.
                this.Visible = false;

                // This sets the options to a new PromptPointOptions with the message.
                PromptPointOptions options = new PromptPointOptions(
                    StringResources.Table.Get(10382));

                // This sets the result to the GetPoint of the editor with the options.
                PromptPointResult result =
                     BCNBPNFOLGBGOLKBGOBHBFOEFEMFIJIJCIKO.GetPoint(options);

                // This checks if the result's status is equal to Cancel.
                if (result.Status == PromptStatus.Cancel)
                {
                    // This sets this.Visible to true.
                    this.Visible = true;

                    // This is the return.
                    return;
                }

                // This checks if the result's status is not equal to OK.
                else if (result.Status != PromptStatus.OK)
                {
                    // This is the return.
                    return;
                }

                // This sets the point to the result's value.
                Point3d point = result.Value;

                // This creates a new PromptCornerOptions with the message and the first point.
                PromptCornerOptions cornerOptions =
                    new PromptCornerOptions(
                    StringResources.Table.Get(10430),
                    result.Value);

                // This sets the result to the GetCorner of the editor with the corner options.
                result = BCNBPNFOLGBGOLKBGOBHBFOEFEMFIJIJCIKO.GetCorner(cornerOptions);

                // This checks if the result's status is equal to Cancel.
                if (result.Status == PromptStatus.Cancel)
                {
                    // This sets this.Visible to true.
                    this.Visible = true;

                    // This is the return.
                    return;
                }

                // This checks if the result's status is not equal to OK.
                else if (result.Status != PromptStatus.OK)
                {
                    // This is the return.
                    return;
                }

                // This sets the point2 to the result's value.
                Point3d point2 = result.Value;

                // This calls the method with the point, point2, a new point and 1.
                Commands.ProcessSelectionWindow(point,
                    point2, new Point3d(), 1);

                // This sets this.Visible to true.
                this.Visible = true;
            }

            // This catches the exception.
            catch (Exception ex)
            {
                // This opens a message box.
                Common.ShowError(ex,
                    StringResources.Table.Get(10486), this);
            }
        }
    }
}
