/*
 * Event handlers for the sheet generator form's buttons, comboboxes, textboxes and checkboxes.
 * Most handlers pass the work to ControlsHelpers, ObjectSelectionHandler or form methods such as
 * ExecuteSample and SetSampleButtonsState. Many wrap that call in try/catch and report failures
 * through Common.ShowError with a localized title and this form as owner; a few ignore exceptions,
 * and the checkbox handlers have no try/catch. Checkbox handlers either enable groups of three
 * related controls or copy a checkbox state into the avoid-object list box for one category.
 * Dispose releases one extra field before the base form cleanup.
 */
using TELBEZO.Analytics.Shared;
using TELBEZO.CIM.SheetGenerator.Classes.Models;
using TELBEZO.CIM.SheetGenerator.Classes.Models.Matchline;
using TELBEZO.Licensing.Client2;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;
using Application2 = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.Classes.Handlers;
using TELBEZO.CIM.SheetGenerator.Forms.WizardPages;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using TELBEZO.CIM.SheetGenerator.Forms.UserControls;
using System.Windows.Interop;
using TELBEZO.CIM.SheetGenerator.Forms.UserControls.GridLines;
using System.Windows;
using TELBEZO.CIM.SheetGenerator.Classes.Models.GridLine;
using TELBEZO.CIM.SheetGenerator.Forms.Controls;
using TELBEZO.CIM.SheetGenerator.Classes.Handlers.DrawingObjectUpdateHandler;
using TELBEZO.Common;
using TELBEZO.CIM.SheetGenerator.Forms.WizardPages.Labels.Sample;
using TELBEZO.CIM.SheetGenerator.Classes.Models.Labels;
using TELBEZO.Common.PVIElevation;
using TELBEZO.CIM.SheetGenerator.Classes.Handlers.MatchlineAwareDrawingBlocks;
using TELBEZO.CIM.SheetGenerator.Resources.Localization.Controls.ViewShapesForm;

using TELBEZO.CIM.SheetGenerator.Resources.Localization.Common.ViewShapesForm.Labels;
using TELBEZO.CIM.SheetGenerator.Resources.Localization.Common.ViewShapesForm.Messages;
using TELBEZO.CIM.SheetGenerator.Resources.Localization.Common.ViewShapesForm.Errors;
using TELBEZO.CIM.SheetGenerator.Resources.Localization;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class ViewShapesForm : Form, ISheetGeneratorForm
    {
        #region --- Buttons ---

        /// <summary>
        /// Runs the sample through ExecuteSample; any exception is shown with the form's general
        /// error title rather than passed to the WinForms event loop.
        /// </summary>
        void SampleButton_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSample();
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Delegates to ExecuteSample, the same path SampleButton_Click uses, with the same error
        /// reporting.
        /// </summary>
        void GenerateButton_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteSample();
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Calls ChangeLicensing on EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI. Failures use the
        /// LM_ChangeLicensing label as the error title instead of the general form error.
        /// </summary>
        void ListButton_Click(object sender, EventArgs e)
        {
            try
            {
                EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI.ChangeLicensing();
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Labels.LM_ChangeLicensing, this);
            }
        }

        /// <summary>
        /// ControlsHelpers receives the whole form so it can read and update the controls involved;
        /// errors are reported under ErrorMoreLabels.
        /// </summary>
        void MoreLabelsButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.DoMoreLabelsSelection(this);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Messages.ErrorMoreLabels, this);
            }
        }

        /// <summary>
        /// Passes the form to the line type filter selection helper; errors are reported under
        /// ErrorAddLineType.
        /// </summary>
        void AddLineTypeButton_Click(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.DoLineTypeFilterSelection(this);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Messages.ErrorAddLineType, this);
            }
        }

        /// <summary>
        /// Closes the form. Any exception during closing is ignored without a message.
        /// </summary>
        void CancelSampleButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch
            { }
        }

        /// <summary>
        /// On the first wizard page this previews the avoid filters. On any other page it
        /// recomputes the width text from the ratio text box and the named view setup.
        /// </summary>
        void ViewSetupSampleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (FJINHDOGFKOHCCFPAPABEKHAEGPGHONLKODG.IsFirstPageActive())
                {
                    ViewAvoidFiltersSample();
                }
                else
                {
                    // calc width and height

                    double ratio = 1.0;
                    // TryParse overwrites ratio, so the 1.0 start value is never used. Example: a
                    // setup whose GetRatioByUnits().X is 50 and ratio text "2" gives
                    // RoundValue(100) in the width box.
                    if (Double.TryParse(DJKFEDINPBPJOMCBGAOGLLMJFNOFANFFMBIA.Text, out ratio))
                    {
                        HBDEOGJKJLOBEJLPEAOEILLEKCBFBBFMIEFD.Text =
                                            SheetGenerator.RoundValue(SheetGenerator.GetSetupByName(Document.Database, HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF.Text)
                                            .GetRatioByUnits().X * ratio).ToString();
                    }
                    else
                    {
                        // Unparsable ratio text clears the width box instead of leaving a stale
                        // value.
                        HBDEOGJKJLOBEJLPEAOEILLEKCBFBBFMIEFD.Text = string.Empty;
                    }

                    // When this checkbox is set, the second box mirrors the width text, including
                    // the empty string after a parse failure.
                    if (MLLOINNNELEMNPJKBAMFMEEPMBIKEEDDKLGO.Checked)
                    {
                        BKGEPFNMAGBJIFHJCNPKKJJMONOLAKLNOMOM.Text = HBDEOGJKJLOBEJLPEAOEILLEKCBFBBFMIEFD.Text;
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors from the setup lookup or from parsing are reported under
                // ErrorViewSetupSample.
                Common.ShowError(exc, Messages.ErrorViewSetupSample, this);
            }
        }

        #endregion

        #region --- Comboboxes ---

        /// <summary>
        /// Passes MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL to SetToComboBoxSelectedItem. The textbox
        /// handlers below also pass this combobox when they validate their text.
        /// </summary>
        void ProfileElevationView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.SetToComboBoxSelectedItem(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        #endregion

        #region --- Textboxes ---

        /// <summary>
        /// Validation runs first and the sample button state is refreshed afterwards, both for
        /// BGMLMONOCBMIBBJGINLGCNJKJELMDHEALBBD. Both calls name the same text box so the buttons
        /// follow the value that was just checked.
        /// </summary>
        void _ext_TextChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.CheckTextBoxValue(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, BGMLMONOCBMIBBJGINLGCNJKJELMDHEALBBD, false);
                SetSampleButtonsState(BGMLMONOCBMIBBJGINLGCNJKJELMDHEALBBD);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Same two steps as _ext_TextChanged, applied to DLOEOOHFLNDEOFDBHBEEJBJEHPEOFDFABGHC.
        /// </summary>
        void XSect_TextChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.CheckTextBoxValue(this, MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, DLOEOOHFLNDEOFDBHBEEJBJEHPEOFDFABGHC, false);
                SetSampleButtonsState(DLOEOOHFLNDEOFDBHBEEJBJEHPEOFDFABGHC);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF is the combobox whose text
        /// ViewSetupSampleButton_Click uses as the view setup name, so its displayed scale is
        /// refreshed here.
        /// </summary>
        void _HExt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.DisplaySelectedScaleForSelectComboBox(this, HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Validates only KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO. The three-combobox handlers below
        /// check it together with the others.
        /// </summary>
        void _ratioAsString_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CheckComboBoxValue(this, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Single-combobox check for CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA, passing false like every
        /// other check in this file.
        /// </summary>
        void _VRatioAsString_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CheckComboBoxValue(this, CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA, false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Checks the same three comboboxes as _vExt_TextChanged and _hExtent_TextChanged. Each of
        /// these handlers puts a different combobox first in the list.
        /// </summary>
        void _rPkSk_TextChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.CheckComboBoxesValues(this, new List<ComboBox> { KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA },
                    false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Same three comboboxes as _rPkSk_TextChanged, with CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA
        /// first.
        /// </summary>
        void _vExt_TextChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.CheckComboBoxesValues(this, new List<ComboBox> { CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME },
                    false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Hands the TaskGeneratePviModel method to ControlsHelpers.RunAction together with the
        /// form. Exceptions that reach this handler are reported with the general error title.
        /// </summary>
        void _overridePVIs_CheckedChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.RunAction(this, TaskGeneratePviModel);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Single-combobox check for DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME.
        /// </summary>
        void _hRatioAsString_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ControlsHelpers.CheckComboBoxValue(this, DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Same three comboboxes again, with DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME first.
        /// </summary>
        void _hExtent_TextChanged(object a, EventArgs b)
        {
            try
            {
                ControlsHelpers.CheckComboBoxesValues(this, new List<ComboBox> { DIINMJMGKMPEAGCJIPGIGJLOFAPMOOGCEPME, KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, CGJLGOHDHADEFEFGILMLNJKFAPBLGFFEKKNA },
                    false);
            }
            catch (Exception exc)
            {
                Common.ShowError(exc, Errors.Error_ViewShapesForm, this);
            }
        }

        /// <summary>
        /// Only refreshes the sample buttons for BGMLMONOCBMIBBJGINLGCNJKJELMDHEALBBD, with no
        /// validation step, and ignores exceptions without a message.
        /// </summary>
        void _WidthRatioAsString_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetSampleButtonsState(BGMLMONOCBMIBBJGINLGCNJKJELMDHEALBBD);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as _WidthRatioAsString_TextChanged, for DLOEOOHFLNDEOFDBHBEEJBJEHPEOFDFABGHC.
        /// </summary>
        void _VerticalRatioAsString_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SetSampleButtonsState(DLOEOOHFLNDEOFDBHBEEJBJEHPEOFDFABGHC);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Every text change calls EnableControls(true); exceptions are ignored.
        /// </summary>
        void _lineTypeFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                EnableControls(true);
            }
            catch { }
        }
        #endregion

        #region --- Checkboxes ---

        /// <summary>
        /// The three dependent controls follow this checkbox: unchecking disables them but leaves
        /// their own values as they are. There is no try/catch here.
        /// </summary>
        void _viewAllAlignments_CheckedChanged(object sender, EventArgs e)
        {
            MHBANNPNJMIOGCPHNDDIEFILMJLIEDLKDDKI.Enabled = CACMIDIFADJNGNEMAIKMHEKACJIHMHMHGMBF.Checked;
            MGMFGOFDBEOJGMEIBIBOGEBOEDBBEFOBJLKL.Enabled = CACMIDIFADJNGNEMAIKMHEKACJIHMHMHGMBF.Checked;
            DOPPJJNDPENGKBEGFBALFJOGAJFKKIPNNOGF.Enabled = CACMIDIFADJNGNEMAIKMHEKACJIHMHMHGMBF.Checked;
        }

        /// <summary>
        /// Same enable pattern, driven by NAFPOPCMBOBBNOONBMKDEEFCEFJBFBCNHJNH.
        /// IGFJPFPEAKIMPHPLBJJMFNJINNJNKOJBJLGL, one of the controls it enables, is the checkbox
        /// that LoadCPoints_CheckedChanged reads.
        /// </summary>
        void _viewPipeNetworks_CheckedChanged(object sender, EventArgs e)
        {
            IGPAKBPELLDBIPODIPECCCOFIPLHEBHMHONN.Enabled = NAFPOPCMBOBBNOONBMKDEEFCEFJBFBCNHJNH.Checked;
            BJENKPGDJBJNILBEJOGNEILKLKPEEIKHBCCM.Enabled = NAFPOPCMBOBBNOONBMKDEEFCEFJBFBCNHJNH.Checked;
            IGFJPFPEAKIMPHPLBJJMFNJINNJNKOJBJLGL.Enabled = NAFPOPCMBOBBNOONBMKDEEFCEFJBFBCNHJNH.Checked;
        }

        /// <summary>
        /// Same enable pattern, driven by OOJLBPMKELOPCPGEJDJHEDDKOGLLLJCEHFCN, which controls
        /// KAEKKCFIBEMKNPCKNFKNJBHNEFIKBGCMJPPP, the checkbox read by _loadPipes_CheckedChanged.
        /// </summary>
        void _viewPressurePipes_CheckedChanged(object sender, EventArgs e)
        {
            EBIMMCNKJCMMLMANEKEBBFFGCIPAGHIEKJIN.Enabled = OOJLBPMKELOPCPGEJDJHEDDKOGLLLJCEHFCN.Checked;
            JNFGHANGMIGLEOHPDPKLFOOMCNEDNNLCGCEO.Enabled = OOJLBPMKELOPCPGEJDJHEDDKOGLLLJCEHFCN.Checked;
            KAEKKCFIBEMKNPCKNFKNJBHNEFIKBGCMJPPP.Enabled = OOJLBPMKELOPCPGEJDJHEDDKOGLLLJCEHFCN.Checked;
        }

        /// <summary>
        /// Same enable pattern. HCLNDPEPEMOAFFAEPKBFGJFJJEEBLEGONPGJ is the checkbox read by
        /// MoveAllBlocks_CheckedChanged.
        /// </summary>
        void _viewBlocks_CheckedChanged(object sender, EventArgs e)
        {
            BLCDMHEEOBEHPKJNKMOKIFAFEFDPPLOPEONB.Enabled = DECJIFAHJCPPDBBLOCGBCEDHEKJDJEMHBOOI.Checked;
            BCABCPDFPOGGHFHKICJLEHHLJHKONNHALGCM.Enabled = DECJIFAHJCPPDBBLOCGBCEDHEKJDJEMHBOOI.Checked;
            HCLNDPEPEMOAFFAEPKBFGJFJJEEBLEGONPGJ.Enabled = DECJIFAHJCPPDBBLOCGBCEDHEKJDJEMHBOOI.Checked;
        }

        /// <summary>
        /// Same enable pattern. BHFIEDAKCFIAGPCFINHMHIANNNJINJIFGAFG is the checkbox read by
        /// _loadMatchPipes_CheckedChanged.
        /// </summary>
        void _viewCogoPoints_CheckedChanged(object sender, EventArgs e)
        {
            OOMCACLMFOGNLIEDDBKMGGDOGHKNJPIFLDFB.Enabled = LFAENOBIHFMEBKFCLFMKKCGMDFDCGCPAIKIE.Checked;
            POGIINIMLPLMGPOCACMAFMPFBOAEAHNHJNOH.Enabled = LFAENOBIHFMEBKFCLFMKKCGMDFDCGCPAIKIE.Checked;
            BHFIEDAKCFIAGPCFINHMHIANNNJINJIFGAFG.Enabled = LFAENOBIHFMEBKFCLFMKKCGMDFDCGCPAIKIE.Checked;
        }

        /// <summary>
        /// Recomputes the sample panel state on every toggle; exceptions are ignored.
        /// </summary>
        void _VerticalEqualsHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetSamplePanelsState();
            }
            catch
            { }
        }

        /// <summary>
        /// The checkbox state is read first. Then SelectAllInListBox and SetSelectedByCheckbox run
        /// in that order on the same list box for the Alignments category, and the second call
        /// receives that state.
        /// </summary>
        void _loadAlignments_CheckedChanged(object sender, EventArgs e)
        {
            bool value = DOPPJJNDPENGKBEGFBALFJOGAJFKKIPNNOGF.Checked;
            ObjectSelectionHandler.SelectAllInListBox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.Alignments);
            ObjectSelectionHandler.SetSelectedByCheckbox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.Alignments, value);
        }

        /// <summary>
        /// Same two-step update as _loadAlignments_CheckedChanged, for the Blocks category.
        /// </summary>
        void MoveAllBlocks_CheckedChanged(object sender, EventArgs e)
        {
            bool value = HCLNDPEPEMOAFFAEPKBFGJFJJEEBLEGONPGJ.Checked;
            ObjectSelectionHandler.SelectAllInListBox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.Blocks);
            ObjectSelectionHandler.SetSelectedByCheckbox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.Blocks, value);
        }

        /// <summary>
        /// Reads IGFJPFPEAKIMPHPLBJJMFNJINNJNKOJBJLGL and applies it to the PipeNetworks category,
        /// using the same two calls.
        /// </summary>
        void LoadCPoints_CheckedChanged(object sender, EventArgs e)
        {
            bool value = IGFJPFPEAKIMPHPLBJJMFNJINNJNKOJBJLGL.Checked;
            ObjectSelectionHandler.SelectAllInListBox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.PipeNetworks);
            ObjectSelectionHandler.SetSelectedByCheckbox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.PipeNetworks, value);
        }

        /// <summary>
        /// Reads BHFIEDAKCFIAGPCFINHMHIANNNJINJIFGAFG and applies it to the CogoPoints category.
        /// </summary>
        void _loadMatchPipes_CheckedChanged(object sender, EventArgs e)
        {
            bool value = BHFIEDAKCFIAGPCFINHMHIANNNJINJIFGAFG.Checked;
            ObjectSelectionHandler.SelectAllInListBox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.CogoPoints);
            ObjectSelectionHandler.SetSelectedByCheckbox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.CogoPoints, value);
        }

        /// <summary>
        /// Reads KAEKKCFIBEMKNPCKNFKNJBHNEFIKBGCMJPPP and applies it to the PressureNetworks
        /// category.
        /// </summary>
        void _loadPipes_CheckedChanged(object sender, EventArgs e)
        {
            bool value = KAEKKCFIBEMKNPCKNFKNJBHNEFIKBGCMJPPP.Checked;
            ObjectSelectionHandler.SelectAllInListBox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.PressureNetworks);
            ObjectSelectionHandler.SetSelectedByCheckbox(IEIHIGNHHCIPPOEHGKJMEHJFLGIHIAFGJCEH, MatchlineAvoidObjectCategory.PressureNetworks, value);
        }
        #endregion

        /// <summary>
        /// Managed resources are released only when disposing is true, meaning a call through
        /// Dispose() and not from a finalizer. The null check covers a field that was never
        /// assigned. base.Dispose always runs, so the form's own controls are released either way.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC != null))
            {
                OPLKKPFMELNKCNBBADBFFJIFNGFEGLFBEHFC.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
