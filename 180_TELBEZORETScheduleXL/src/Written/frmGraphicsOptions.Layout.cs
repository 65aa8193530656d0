using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>
    /// frmGraphicsOptions.cs holds the fields, the constructor and the handlers of one version of the form; its layout and
    /// the methods it calls are in no folder, so they are written here. The page controls set how a linked range is
    /// split into tables (rows per table, repeated title and header rows, the maximum table height), the text and the
    /// grid lines; the example panel draws the page.
    /// </summary>
    internal partial class frmGraphicsOptions
    {
        private int nextTop;

        private T Add<T>(Control parent, T control, string text, int width = 200) where T : Control
        {
            control.Text = text;
            control.Width = width;
            control.Location = new Point(10, 20 + parent.Controls.Count * 26);
            parent.Controls.Add(control);
            parent.Height = Math.Max(parent.Height, control.Bottom + 8);
            return control;
        }

        private GroupBox Group(string text)
        {
            var group = new GroupBox { Text = text, Location = new Point(10, nextTop), Width = 430, Height = 30 };
            Controls.Add(group);
            group.SizeChanged += (s, e) => nextTop = group.Bottom + 6;
            return group;
        }

        private void Checked(RadioButton radio, EventHandler handler) => radio.CheckedChanged += handler;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Text = dialogTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            nextTop = 10;

            grpTextOptions = Group("Text");
            rbUseTextNoteType = Add(grpTextOptions, new RadioButton(), "Use a text note type");
            chkUseTextNoteType = Add(grpTextOptions, new CheckBox(), "Override the values' text");
            cboTextNoteType = Add(grpTextOptions, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, string.Empty);
            cboFont = Add(grpTextOptions, new ComboBox(), "Arial");
            cboFont.Items.AddRange(FontFamily.Families.Select(f => (object)f.Name).ToArray());

            grpPrintArea = Group("Tables");
            lblPrintAreaInfo = Add(grpPrintArea, new Label(), "How the range is split into tables", 400);
            rbUsePrintAreaAndScheduleExtents = Add(grpPrintArea, new RadioButton(), "One table (print area or used range)", 300);
            rbUsePrintAreaByMaxRowPerPage = Add(grpPrintArea, new RadioButton(), "A table every n rows", 300);
            lblMaxRowsPerPage = Add(grpPrintArea, new Label(), "Rows per table");
            txtMaxRowsPerPage = Add(grpPrintArea, new TextBox(), string.Empty, 80);
            rbUsePrintAreaByGridLocation = Add(grpPrintArea, new RadioButton(), "Title rows of the range", 300);
            txtLargePageRows = Add(grpPrintArea, new TextBox(), string.Empty, 120);

            grpRepeatRows = Group("Header rows");
            rbPrintAreaRepeatRowsWithoutLargePageFirstPage = Add(grpRepeatRows, new RadioButton(), "No header rows", 300);
            rbPrintAreaRowRepeatByGridLocation = Add(grpRepeatRows, new RadioButton(), "Header rows of the range", 300);
            lblRepeatRows = Add(grpRepeatRows, new Label(), "Rows (e.g. 1, 3-4)");
            txtFitToHeightRepeatRows = Add(grpRepeatRows, new TextBox(), string.Empty, 120);

            grpForceScale = Group("Cell size");
            rbNoScale = Add(grpForceScale, new RadioButton(), "Cell sizes of the workbook");
            rbForceScale = Add(grpForceScale, new RadioButton(), "Scale cell sizes");
            lblForceScale = Add(grpForceScale, new Label(), "Scale");
            txtForceScale = Add(grpForceScale, new TextBox(), "100", 60);
            lblForceScalePercent = Add(grpForceScale, new Label(), "%", 30);
            btnForceScaleHelp = Add(grpForceScale, new Button(), "?", 30);

            grpAutoFit = Group("Fit");
            rbFitToPage = Add(grpAutoFit, new RadioButton(), "Fit cells to their text");
            rbAutoFitWithMaximumScale = Add(grpAutoFit, new RadioButton(), "Fit with a maximum scale");
            lblMaxScale = Add(grpAutoFit, new Label(), "Maximum scale");
            txtMaxScale = Add(grpAutoFit, new TextBox(), "100", 60);
            lblMaxScalePercent = Add(grpAutoFit, new Label(), "%", 30);
            lblFitToWidth = Add(grpAutoFit, new Label(), "Fit to");
            chkFitToPageWidth = Add(grpAutoFit, new CheckBox(), "Width");
            chkFitToPageHeight = Add(grpAutoFit, new CheckBox(), "Height");

            grpPageSize = Group("Table size");
            rbStandardPaperSize = Add(grpPageSize, new RadioButton(), "Standard paper size");
            cboPaperSize = Add(grpPageSize, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, string.Empty);
            rbCustomPaperSize = Add(grpPageSize, new RadioButton(), "Custom paper size");
            rbCustomPageSize = Add(grpPageSize, new RadioButton(), "Custom table size");
            lblPageWidth = Add(grpPageSize, new Label(), "Width");
            txtPageWidth = Add(grpPageSize, new TextBox(), "8.5", 80);
            lblPageHeight = Add(grpPageSize, new Label(), "Maximum height");
            txtPageHeight = Add(grpPageSize, new TextBox(), "11", 80);
            examplePanelUnit = Add(grpPageSize, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, string.Empty, 80);
            examplePanelUnit.Items.AddRange(new object[] { "in", "mm", "cm", "m" });
            examplePanelUnit.SelectedIndex = 0;
            chkLandscape = Add(grpPageSize, new CheckBox(), "Landscape");
            btnLetter = Add(grpPageSize, new Button(), "Letter", 80);
            btnLegal = Add(grpPageSize, new Button(), "Legal", 80);
            btnTabloid = Add(grpPageSize, new Button(), "Tabloid", 80);
            btnArchD = Add(grpPageSize, new Button(), "Arch D", 80);
            btnArchE = Add(grpPageSize, new Button(), "Arch E", 80);
            cboPaperSize.Items.AddRange(new object[] { btnLetter.Text, btnLegal.Text, btnTabloid.Text, btnArchD.Text, btnArchE.Text });
            foreach (Button paper in new[] { btnLetter, btnLegal, btnTabloid, btnArchD, btnArchE }) paper.Click += (s, e) => SetPaperSize(((Button)s).Text);
            cmsPageSizes = new ContextMenuStrip(components);
            mnuSavePageSize = new ToolStripMenuItem("Save page size");
            mnuDeletePageSize = new ToolStripMenuItem("Delete page size");
            cmsPageSizes.Items.AddRange(new ToolStripItem[] { mnuSavePageSize, mnuDeletePageSize });
            grpPageSize.ContextMenuStrip = cmsPageSizes;

            grpLargePage = Group("First table");
            rbLargePageNotSpecific = Add(grpLargePage, new RadioButton(), "Like the others");
            rbLargePageSpecific = Add(grpLargePage, new RadioButton(), "Starts at a given cell");
            lblFirstDataRow = Add(grpLargePage, new Label(), "First data row");
            txtLargePageFirstDataRow = Add(grpLargePage, new TextBox(), string.Empty, 60);
            lblFirstDataColumn = Add(grpLargePage, new Label(), "First data column");
            txtLargePageFirstDataColumn = Add(grpLargePage, new TextBox(), string.Empty, 60);
            lblTopRowsHeight = Add(grpLargePage, new Label(), "Height of the rows above");
            txtLargePageTopRowsHeight = Add(grpLargePage, new TextBox(), string.Empty, 60);

            var grpOther = Group("Lines");
            chkShowGridlines = Add(grpOther, new CheckBox(), "Grid lines");
            chkPrintGridlines = Add(grpOther, new CheckBox(), "Cell borders");
            chkIncludeTitle = Add(grpOther, new CheckBox(), "Custom title");
            chkIncludeHeaders = Add(grpOther, new CheckBox(), "Grid lines in titles and headers", 300);
            chkPrintAllRows = Add(grpOther, new CheckBox(), "Conditional formatting", 300);
            chkIncludeEmptyColumns = Add(grpOther, new CheckBox(), "Cell background colours", 300);
            chkTwoSidedPrinting = Add(grpOther, new CheckBox(), "Font colours", 300);

            grpExample = new GroupBox { Text = "Example", Location = new Point(450, 10), Size = new Size(300, 380) };
            pnlExample = new Panel { Dock = DockStyle.Fill };
            pnlExample.Paint += PaintExample;
            grpExample.Controls.Add(pnlExample);
            Controls.Add(grpExample);

            btnOK = new Button { Text = "OK", Location = new Point(590, 400), Width = 75 };
            btnCancel = new Button { Text = "Cancel", Location = new Point(675, 400), Width = 75 };
            btnOK.Click += btnOK_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(760, Math.Max(nextTop, 440));
            AutoScroll = true;

            Checked(rbForceScale, rbForceScale_CheckedChanged);
            Checked(rbAutoFitWithMaximumScale, rbAutoFitWithMaximumScale_CheckedChanged);
            Checked(rbPrintAreaRowRepeatByGridLocation, rbPrintAreaRowRepeatByGridLocation_CheckedChanged);
            Checked(rbPrintAreaRepeatRowsWithoutLargePageFirstPage, rbPrintAreaRepeatRowsWithoutLargePageFirstPage_CheckedChanged);
            Checked(rbLargePageSpecific, rbLargePageSpecific_CheckedChanged);
            Checked(rbLargePageNotSpecific, rbLargePageNotSpecific_CheckedChanged);
            Checked(rbUsePrintAreaByGridLocation, rbUsePrintAreaByGridLocation_CheckedChanged);
            Checked(rbUsePrintAreaByMaxRowPerPage, rbUsePrintAreaByMaxRowPerPage_CheckedChanged);
            Checked(rbUsePrintAreaAndScheduleExtents, rbUsePrintAreaAndScheduleExtents_CheckedChanged);
            Checked(rbStandardPaperSize, rbStandardPaperSize_CheckedChanged);
            Checked(rbCustomPaperSize, rbCustomPaperSize_CheckedChanged);
            Checked(rbUseTextNoteType, rbUseTextNoteType_CheckedChanged);
            Checked(rbNoScale, rbNoScale_CheckedChanged);
            Checked(rbFitToPage, rbFitToPage_CheckedChanged);
            Checked(rbCustomPageSize, rbCustomPageSize_CheckedChanged);
            chkLandscape.CheckedChanged += chkLandscape_CheckedChanged;
            chkUseTextNoteType.CheckedChanged += chkUseTextNoteType_CheckedChanged;
            Load += (s, e) => LoadOptions();
        }

        /// <summary>Page sizes in inches.</summary>
        private void SetPaperSize(string name)
        {
            double[] size = name == "Letter" ? new[] { 8.5, 11 } : name == "Legal" ? new[] { 8.5, 14 } : name == "Tabloid" ? new[] { 11.0, 17 }
                : name == "Arch D" ? new[] { 24.0, 36 } : new[] { 36.0, 48 };
            examplePanelUnit.SelectedItem = "in";
            txtPageWidth.Text = size[0].ToString(CultureInfo.InvariantCulture);
            txtPageHeight.Text = size[1].ToString(CultureInfo.InvariantCulture);
            UpdateExample();
        }

        /// <summary>A percentage typed with or without "%"; 0 when it is not a number.</summary>
        private static double GetAmountAsPercent(string text) =>
            double.TryParse((text ?? string.Empty).Replace("%", string.Empty).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out double value) ? value : 0.0;

        private static bool Parse(string text, out double value) => double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);

        private void UpdateControlsFromOptions()
        {
            GraphicsOptions o = graphicsOptions;
            cboTextNoteType.Items.Clear();
            if (textNoteTypes != null) cboTextNoteType.Items.AddRange(textNoteTypes.Select(t => (object)t.Name).ToArray());
            chkUseTextNoteType.Checked = o.ValuesTextFontOverride;
            rbUseTextNoteType.Checked = !string.IsNullOrEmpty(o.ValuesTextTypeName);
            cboTextNoteType.Text = o.ValuesTextTypeName;
            cboFont.Text = o.ValuesTextFontName;
            rbUsePrintAreaAndScheduleExtents.Checked = !o.MultipleTables;
            rbUsePrintAreaByMaxRowPerPage.Checked = o.MultipleTables;
            txtMaxRowsPerPage.Text = o.RowsPerColumn;
            rbUsePrintAreaByGridLocation.Checked = o.UseSpreadsheetRowsForTitleText;
            txtLargePageRows.Text = o.TitleRowNumbers;
            rbPrintAreaRowRepeatByGridLocation.Checked = o.UseSpreadsheetRowsForColumnHeaderText;
            rbPrintAreaRepeatRowsWithoutLargePageFirstPage.Checked = !o.UseSpreadsheetRowsForColumnHeaderText;
            txtFitToHeightRepeatRows.Text = o.HeaderRowNumbers;
            rbForceScale.Checked = Math.Abs(o.CellWidthMultiplier - 1.0) > 1e-9;
            rbNoScale.Checked = !rbForceScale.Checked;
            txtForceScale.Text = (o.CellWidthMultiplier * 100).ToString(CultureInfo.CurrentCulture);
            chkFitToPageWidth.Checked = o.AutoFitCellWidth;
            chkFitToPageHeight.Checked = o.AutoFitCellHeight;
            rbCustomPageSize.Checked = !string.IsNullOrEmpty(o.MaxTableHeight);
            txtPageHeight.Text = string.IsNullOrEmpty(o.MaxTableHeight) ? txtPageHeight.Text : o.MaxTableHeight;
            if (examplePanelUnit.Items.Contains(o.MaxTableHeightUnits)) examplePanelUnit.SelectedItem = o.MaxTableHeightUnits;
            chkShowGridlines.Checked = o.Gridlines;
            chkPrintGridlines.Checked = o.DrawCellBorders;
            chkIncludeTitle.Checked = o.UseCustomTitleText;
            chkIncludeHeaders.Checked = o.UseGridLinesInTitleAndHeaders;
            chkPrintAllRows.Checked = o.ApplyConditionalFormatting;
            chkIncludeEmptyColumns.Checked = o.ApplyCellBackgroundColors;
            chkTwoSidedPrinting.Checked = o.ApplyFontColors;
            UpdateExample();
        }

        /// <summary>Reads the controls into the options, saves them as the defaults and gives them to the view edited.</summary>
        private void SaveDefaultOptions()
        {
            GraphicsOptions o = graphicsOptions;
            o.ValuesTextFontOverride = chkUseTextNoteType.Checked;
            o.ValuesTextTypeName = rbUseTextNoteType.Checked ? cboTextNoteType.Text : string.Empty;
            o.ValuesTextFontName = cboFont.Text;
            o.MultipleTables = rbUsePrintAreaByMaxRowPerPage.Checked;
            o.RowsPerColumn = o.MultipleTables ? txtMaxRowsPerPage.Text.Trim() : string.Empty;
            o.UseSpreadsheetRowsForTitleText = rbUsePrintAreaByGridLocation.Checked;
            o.TitleRowNumbers = txtLargePageRows.Text.Trim();
            o.UseSpreadsheetRowsForColumnHeaderText = rbPrintAreaRowRepeatByGridLocation.Checked;
            o.HeaderRowNumbers = txtFitToHeightRepeatRows.Text.Trim();
            double scale = rbForceScale.Checked ? GetAmountAsPercent(txtForceScale.Text) / 100.0 : 1.0;
            o.CellWidthMultiplier = o.CellHeightMultiplier = scale;
            o.AutoFitCellWidth = chkFitToPageWidth.Checked;
            o.AutoFitCellHeight = chkFitToPageHeight.Checked;
            o.MaxTableHeight = rbCustomPageSize.Checked ? txtPageHeight.Text.Trim() : string.Empty;
            o.MaxTableHeightUnits = examplePanelUnit.Text;
            o.Gridlines = chkShowGridlines.Checked;
            o.DrawCellBorders = chkPrintGridlines.Checked;
            o.UseCustomTitleText = chkIncludeTitle.Checked;
            o.UseGridLinesInTitleAndHeaders = chkIncludeHeaders.Checked;
            o.ApplyConditionalFormatting = chkPrintAllRows.Checked;
            o.ApplyCellBackgroundColors = chkIncludeEmptyColumns.Checked;
            o.ApplyFontColors = chkTwoSidedPrinting.Checked;
            o.Save();
            if (updatingUI != null) updatingUI.GraphicsOptions = o.Clone();
        }

        private void UpdateExample() => pnlExample.Invalidate();

        /// <summary>The page (its width and height, turned for landscape) scaled into the panel, with the table's row bands.</summary>
        private void PaintExample(object sender, PaintEventArgs e)
        {
            if (!Parse(txtPageWidth.Text, out double width) || !Parse(txtPageHeight.Text, out double height) || width <= 0 || height <= 0) return;
            if (chkLandscape.Checked) { double w = width; width = height; height = w; }
            double scale = Math.Min((pnlExample.Width - 20) / width, (pnlExample.Height - 20) / height);
            var page = new Rectangle(10, 10, (int)(width * scale), (int)(height * scale));
            e.Graphics.FillRectangle(Brushes.White, page);
            e.Graphics.DrawRectangle(Pens.Black, page);
            int rows = rbUsePrintAreaByMaxRowPerPage.Checked && int.TryParse(txtMaxRowsPerPage.Text, out int n) && n > 0 ? Math.Min(n, 40) : 20;
            for (int r = 1; r < rows; r++)
            {
                int y = page.Top + page.Height * r / rows;
                e.Graphics.DrawLine(chkShowGridlines.Checked ? Pens.Gray : Pens.LightGray, page.Left, y, page.Right, y);
            }
        }
    }
}
