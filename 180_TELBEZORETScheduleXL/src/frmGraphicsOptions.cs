/*
 * A Windows Forms dialog for editing the graphics and print settings of a schedule: paper and page
 * size, scaling, print areas, repeated rows and the first-page layout. The constructor sets up a
 * default GraphicsOptions and reads the current Revit document's units. LoadOptions then fills
 * graphicsOptions from saved settings, or from the ScheduleXLView passed in, and pushes the values
 * into the controls. Every CheckedChanged handler here only redraws the example preview through
 * UpdateExample. OK runs the validation checks, showing a Revit TaskDialog for each failure, and
 * calls SaveDefaultOptions and closes with DialogResult.OK only when all of them pass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class frmGraphicsOptions : Form
    {
        /// <summary>
        /// The working options that the controls edit; the constructor creates a new
        /// GraphicsOptions, and LoadOptions replaces it.
        /// </summary>
        private GraphicsOptions graphicsOptions;
        /// <summary>
        /// Set as an out value by GraphicsOptions.Load; false means no saved options were found,
        /// which makes LoadOptions apply the print-area default from user settings.
        /// </summary>
        private bool optionsLoaded;
        /// <summary>
        /// The view passed to the constructor, possibly null; when it is not null, LoadOptions uses
        /// Clone() of its GraphicsOptions instead of the saved options.
        /// </summary>
        private ScheduleXLView updatingUI;
        private List<RevitTextNoteType> textNoteTypes;
        /// <summary>
        /// Unit settings of the current Revit document, read once at construction.
        /// </summary>
        private Autodesk.Revit.DB.Units revitOptions;
        private string dialogTitle;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox grpExample;
        private Panel pnlExample;
        private GroupBox grpTextOptions;
        private CheckBox chkLandscape;
        private ComboBox cboPaperSize;
        private ComboBox cboTextNoteType;
        private RadioButton rbStandardPaperSize;
        private RadioButton rbCustomPaperSize;
        private CheckBox chkUseTextNoteType;
        private RadioButton rbUseTextNoteType;
        private ComboBox cboFont;
        private CheckBox chkShowGridlines;
        private GroupBox grpPrintArea;
        private Label lblPrintAreaInfo;
        private RadioButton rbUsePrintAreaAndScheduleExtents;
        private RadioButton rbUsePrintAreaByMaxRowPerPage;
        private RadioButton rbUsePrintAreaByGridLocation;
        private TextBox txtLargePageRows;
        private TextBox txtMaxRowsPerPage;
        private Label lblMaxRowsPerPage;
        private GroupBox grpRepeatRows;
        private RadioButton rbPrintAreaRepeatRowsWithoutLargePageFirstPage;
        private RadioButton rbPrintAreaRowRepeatByGridLocation;
        private TextBox txtFitToHeightRepeatRows;
        private Label lblRepeatRows;
        private GroupBox grpForceScale;
        private RadioButton rbNoScale;
        private RadioButton rbForceScale;
        private Label lblForceScalePercent;
        private Label lblForceScale;
        private TextBox txtForceScale;
        private Button btnForceScaleHelp;
        private GroupBox grpAutoFit;
        private RadioButton rbFitToPage;
        private RadioButton rbAutoFitWithMaximumScale;
        private TextBox txtMaxScale;
        private Label lblMaxScalePercent;
        private Label lblMaxScale;
        private Label lblFitToWidth;
        private GroupBox grpPageSize;
        private Label lblPageHeight;
        private TextBox txtPageHeight;
        private Label lblPageWidth;
        private TextBox txtPageWidth;
        private CheckBox chkFitToPageHeight;
        private Button btnLetter;
        private Button btnLegal;
        private Button btnTabloid;
        private CheckBox chkFitToPageWidth;
        private Button btnArchD;
        private CheckBox chkIncludeTitle;
        private Button btnArchE;
        private RadioButton rbCustomPageSize;
        private CheckBox chkIncludeHeaders;
        private GroupBox grpLargePage;
        private RadioButton rbLargePageSpecific;
        private RadioButton rbLargePageNotSpecific;
        private TextBox txtLargePageTopRowsHeight;
        private Label lblTopRowsHeight;
        private TextBox txtLargePageFirstDataRow;
        private Label lblFirstDataRow;
        private TextBox txtLargePageFirstDataColumn;
        private Label lblFirstDataColumn;
        private ComboBox examplePanelUnit;
        private ContextMenuStrip cmsPageSizes;
        private ToolStripMenuItem mnuSavePageSize;
        private ToolStripMenuItem mnuDeletePageSize;
        private CheckBox chkPrintGridlines;
        private CheckBox chkPrintAllRows;
        private CheckBox chkIncludeEmptyColumns;
        private CheckBox chkTwoSidedPrinting;

        /// <summary>
        /// updatingUI is assigned after InitializeComponent, so any code that runs during
        /// InitializeComponent sees it as null.
        /// </summary>
        public frmGraphicsOptions(ScheduleXLView e)
        {
            graphicsOptions = new GraphicsOptions();
            // Units come from the document returned by Common.GetDocumentInfo(false).
            revitOptions = Common.GetDocumentInfo(false).GetUnits();
            dialogTitle = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8284);

            InitializeComponent();
            updatingUI = e;

        }

        /// <summary>
        /// Setting DialogResult before Close lets the caller of ShowDialog see Cancel; nothing is
        /// saved on this path. Any error goes to Common.ShowErrorDialog with this form as owner.
        /// </summary>
        private void btnCancel_Click(object e, EventArgs i)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8312), this);
            }
        }
        private void btnOK_Click(object e, EventArgs i)
        {
            try
            {
                // The checks do not stop at the first failure, so one click can raise several
                // dialogs; the flag only decides whether the form closes.
                Boolean isValidated = true;

                // The maximum-scale and force-scale amounts are checked only when their radio
                // button is selected; a value that GetAmountAsPercent returns below 1 is rejected.
                if(rbAutoFitWithMaximumScale.Checked && GetAmountAsPercent(txtMaxScale.Text) < 1)
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8372), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8436));
                    isValidated = false;
                }

                if (rbForceScale.Checked && GetAmountAsPercent(txtForceScale.Text) < 1)
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8556), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8618));
                    isValidated = false;
                }

                // Page width and height are always checked, whatever page-size option is chosen,
                // using the rule ScheduleXL.IsRowOrColumnWidthInvalid applies; the entered text is
                // formatted into the message.
                if (ScheduleXL.IsRowOrColumnWidthInvalid(txtPageWidth.Text))
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8736), string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8768), txtPageWidth.Text));
                    isValidated = false;
                }
                if (ScheduleXL.IsRowOrColumnWidthInvalid(txtPageHeight.Text))
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(8986), string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9018), txtPageHeight.Text));
                    isValidated = false;
                }

                string errorMessage = string.Empty;
                // Only a blank or whitespace-only max-rows box is rejected here; its content is
                // not parsed.
                if (rbUsePrintAreaByMaxRowPerPage.Checked && string.IsNullOrWhiteSpace(txtMaxRowsPerPage.Text))
                {
                    TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9236), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9266));
                    isValidated = false;
                }

                // Get sorted integer lists of the print areas
                List<int> printAreaRows = new List<int>();
                // Both lists start empty, so the overlap check below never sees null for a list
                // whose option is off.
                List<int> fitToHeightRepeatRows = new List<int>();

                if (rbUsePrintAreaByGridLocation.Checked)
                {
                    // GetSortedRowIntegers reports a parse failure by returning null, and
                    // outErrorMessage carries the reason, which becomes the dialog text.
                    printAreaRows = GraphicsOptions.GetSortedRowIntegers(txtLargePageRows.Text, out string outErrorMessage);
                    if (printAreaRows == null)
                    {
                        isValidated = false;
                        TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9340), outErrorMessage);
                    }
                }

                if (rbPrintAreaRowRepeatByGridLocation.Checked)
                {
                    fitToHeightRepeatRows = GraphicsOptions.GetSortedRowIntegers(txtFitToHeightRepeatRows.Text, out string outErrorMessage);
                    if (fitToHeightRepeatRows == null)
                    {
                        isValidated = false;
                        TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9398), outErrorMessage);
                    }
                }

                if (isValidated)
                {
                    // The overlap check runs only when every earlier check passed and both
                    // grid-location options are selected, so both lists are non-null here. Any row
                    // number found in both lists fails: with print areas 10,20 and repeat rows
                    // 1,20, the loop stops at 20. The break means only one dialog appears.
                    if (rbUsePrintAreaByGridLocation.Checked && rbPrintAreaRowRepeatByGridLocation.Checked)
                    {
                        for(int j = 0; j < fitToHeightRepeatRows.Count; ++j)
                        {
                            if(printAreaRows.Contains(fitToHeightRepeatRows[j]))
                            {
                                TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9458), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9512));
                                isValidated = false;
                            }
                            if (!isValidated)
                                break;
                        }
                    }
                }

                // Zero means the field was not entered; these parsed values stay local to this
                // method.
                int newFirstDataRow = 0;
                int newFirstDataColumn = 0;
                // The first-page fields are checked only when the specific option is selected and
                // everything before has passed; blank fields are skipped.
                if (isValidated && rbLargePageSpecific.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(txtLargePageFirstDataRow.Text))
                    {
                        // After trimming, the text must parse as a whole number greater than zero:
                        // "3" passes, while "0", "-1" or "2.5" fail.
                        if (!Int32.TryParse(txtLargePageFirstDataRow.Text.Trim(), out newFirstDataRow) || newFirstDataRow <= 0)
                        {
                            TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5696), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9666));
                            isValidated = false;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(txtLargePageFirstDataColumn.Text))
                    {
                        if (!Int32.TryParse(txtLargePageFirstDataColumn.Text.Trim(), out newFirstDataColumn) || newFirstDataColumn <= 0)
                        {
                            TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5696), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(9840));
                            isValidated = false;
                        }
                    }

                    // Verify first-page repeating-rows height
                    if (!string.IsNullOrWhiteSpace(txtLargePageTopRowsHeight.Text))
                    {
                        Double enteredFirstPageFitToHeightRows = 0.0;
                        // The top-rows height accepts zero and positive decimals and rejects
                        // negative or non-numeric text; Double.TryParse without a provider uses
                        // the current culture's number format.
                        if (!Double.TryParse(txtLargePageTopRowsHeight.Text.Trim(), out enteredFirstPageFitToHeightRows) || enteredFirstPageFitToHeightRows < 0)
                        {
                            TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10014), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10058));
                            isValidated = false;
                        }
                        else if (ScheduleXL.ExamplePanelInPixels(enteredFirstPageFitToHeightRows, examplePanelUnit.Text) < 0.16404199475065617d)
                        {
                            TaskDialog.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10224), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10272));
                            isValidated = false;
                        }
                    }
                }
                if (isValidated)
                {
                    // SaveDefaultOptions runs only on a fully validated form and before closing;
                    // if it throws, the dialog stays open and the catch below reports the error.
                    SaveDefaultOptions();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                Common.ShowErrorDialog(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10480), this);
            }

        }

        /// <summary>
        /// The empty catch means a failed preview update shows nothing and leaves the form usable;
        /// each handler below follows the same pattern.
        /// </summary>
        private void rbForceScale_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbAutoFitWithMaximumScale_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        /// <summary>
        /// Switching how repeated rows are chosen changes only the preview here;
        /// txtFitToHeightRepeatRows is parsed only when OK is clicked.
        /// </summary>
        private void rbPrintAreaRowRepeatByGridLocation_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }


        private void rbPrintAreaRepeatRowsWithoutLargePageFirstPage_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        /// <summary>
        /// Toggling the specific first-page layout redraws the preview; the first-page fields are
        /// validated only on OK and only while this option is selected.
        /// </summary>
        private void rbLargePageSpecific_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbLargePageNotSpecific_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        /// <summary>
        /// Print-area rows typed for grid location are parsed only on OK, not when this option
        /// changes.
        /// </summary>
        private void rbUsePrintAreaByGridLocation_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbUsePrintAreaByMaxRowPerPage_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbUsePrintAreaAndScheduleExtents_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbStandardPaperSize_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbCustomPaperSize_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbUseTextNoteType_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbNoScale_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbFitToPage_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void rbCustomPageSize_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        /// <summary>
        /// Redraws the preview when the orientation changes.
        /// </summary>
        private void chkLandscape_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        private void chkUseTextNoteType_CheckedChanged(object e, EventArgs i)
        {
            try
            {
                UpdateExample();

            }
            catch { }
        }

        /// <summary>
        /// The order is load saved options, apply the fallback, override from the view, then fill
        /// the controls. Because the method swallows every exception, a failure leaves the controls
        /// in whatever state they had reached.
        /// </summary>
        private void LoadOptions()
        {
            try
            {
                // optionsLoaded reports whether saved options were found. The print-area fallback
                // below applies only when none were found.
                graphicsOptions = GraphicsOptions.Load(out optionsLoaded);
                if (!optionsLoaded)
                    graphicsOptions.UsePrintArea = UserSettings.Load().UsePrintAreaByDefault;

                // A non-null view wins over both the saved options and the user-settings fallback
                // above, so the dialog shows that view's current settings.
                if (updatingUI != null)
                    graphicsOptions = updatingUI.GraphicsOptions.Clone();

                // Controls are filled only after graphicsOptions holds its final value for this
                // dialog.
                UpdateControlsFromOptions();
            }
            catch { }
        }
    }
}
