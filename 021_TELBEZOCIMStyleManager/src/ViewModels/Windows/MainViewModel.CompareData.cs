/*
 * Compares each row of CompareStyleListDataTable, the table the messages call the selected Excel
 * file, with the matching rows of the table returned by BindDatainspreadsheetgear, field by field.
 * CompareDataMV looks up the matching rows by HandleId or by Name plus Type, depending on
 * UserSettings.Default.MatchByCmbBoxIndex, and passes each differing field to CheckCompareData
 * with a numeric code string. It then reads GApplyCheckedCount or GHighlightCheckedCount and asks
 * the user to confirm. On Yes it calls CompareDataUpdate, which repeats the same matching and
 * comparisons but passes column names to BindDatatable and ends with CopyDataTableRedoUndo. Which
 * fields are compared depends on whether a row's TypeDataId is 1, 2 or 3.
 */
using Acad = Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Detection pass followed by the confirmation step. Every required column is checked
        /// inside the row loop, so a missing column stops the method on the first row before any
        /// field is compared, and it returns without showing the summary dialog. When the
        /// comparison table has no rows, no column is checked at all and control goes straight to
        /// the summary dialog.
        /// </summary>
        public void CompareDataMV()
        {
            // Each row of this table drives one pass of the outer loop; its values are the ones
            // passed as the third argument to CheckCompareData.
            DataTable excel = CompareStyleListDataTable;
            // Loaded once per call; every DataView built below sits on this one table, so all
            // lookups in the loop see the same rows.
            DataTable spread = BindDatainspreadsheetgear();
            // Outer loop over comparison rows; the column checks and the filter are both rebuilt
            // inside it for each row.
            for (int j = 0; j < excel.Rows.Count; j++)
            {
                // A new view for each comparison row, so its RowFilter picks out only the
                // spreadsheet rows for that row and leaves the underlying table unfiltered.
                DataView dataView = new DataView(spread);
                // Index 1 of the match setting selects matching by HandleId; any other value
                // selects Name plus Type. The setting is read again on each pass of the loop.
                if (UserSettings.Default.MatchByCmbBoxIndex == 1)
                {
                    // Checked before the filter uses it, because indexing a DataRow by a column
                    // name that does not exist throws ArgumentException.
                    if (!(excel.Columns.Contains("HandleId")))
                    {
                        MessageBox.Show("The Handle ID column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Single quotes are doubled because RowFilter string literals are delimited by
                    // single quotes; a handle value A'1 produces the filter HandleId='A''1'.
                    dataView.RowFilter = "HandleId='" + excel.Rows[j]["HandleId"].ToString().Replace("'", "''") + "'";
                }
                else
                {
                    // Name and Type are both needed to build the filter in this mode; each one
                    // gets its own message and return.
                    if (!(excel.Columns.Contains("Name")))
                    {
                        MessageBox.Show("The Name column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (!(excel.Columns.Contains("Type")))
                    {
                        MessageBox.Show("The Type column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // A spreadsheet row matches only when both Name and Type equal this row's
                    // values; Name Main and Type Label produce "Name='Main' and Type ='Label'".
                    dataView.RowFilter = "Name='" + excel.Rows[j]["Name"].ToString().Replace("'", "''") + "' and Type ='" + excel.Rows[j]["Type"].ToString().Replace("'", "''") + "'";
                }

                // Collects every absent required column into one string, each entry prefixed with
                // ", ", so the user sees them all in one message. The list covers the columns of
                // all three TypeDataId blocks, so the sheet must carry every one of them even if
                // its rows use only one type.
                string Missingcolumn = "";
                DataColumnCollection depertment_column = excel.Columns;
                if (!(depertment_column.Contains("Name")))
                {
                    Missingcolumn = Missingcolumn + ", Name";
                }
                if (!(depertment_column.Contains("Type")))
                {
                    Missingcolumn = Missingcolumn + ", Type";
                }
                if (!(depertment_column.Contains("Description")))
                {
                    Missingcolumn = Missingcolumn + ", Description";
                }
                if (!(depertment_column.Contains("Created By")))
                {
                    Missingcolumn = Missingcolumn + ", Created By";
                }
                if (!depertment_column.Contains("Text Style"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style";
                }
                if (!depertment_column.Contains("Label Visibility"))
                {
                    Missingcolumn = Missingcolumn + ", Label Visibility";
                }
                if (!depertment_column.Contains("Layer"))
                {
                    Missingcolumn = Missingcolumn + ", Layer";
                }
                if (!depertment_column.Contains("Orientation Reference"))
                {
                    Missingcolumn = Missingcolumn + ", Orientation Reference";
                }
                if (!depertment_column.Contains("Layer"))
                {
                    Missingcolumn = Missingcolumn + ", Layer";
                }
                if (!depertment_column.Contains("Forced Insertion"))
                {
                    Missingcolumn = Missingcolumn + ", Forced Insertion";
                }
                if (!depertment_column.Contains("Force Inside Curve"))
                {
                    Missingcolumn = Missingcolumn + ", Force Inside Curve";
                }
                if (!depertment_column.Contains("Plan Readable"))
                {
                    Missingcolumn = Missingcolumn + ", Plan Readable";
                }
                if (!depertment_column.Contains("Readability Bias"))
                {
                    Missingcolumn = Missingcolumn + ", Readability Bias";
                }
                if (!depertment_column.Contains("Flip Anchors with Text"))
                {
                    Missingcolumn = Missingcolumn + ", Flip Anchors with Text";
                }

                if (!depertment_column.Contains("Wrap Text"))
                {
                    Missingcolumn = Missingcolumn + ", Wrap Text";
                }
                if (!depertment_column.Contains("Maintain view orientation"))
                {
                    Missingcolumn = Missingcolumn + ", Maintain view orientation";
                }
                if (!depertment_column.Contains("Repeat title in split tables"))
                {
                    Missingcolumn = Missingcolumn + ", Repeat title in split tables";
                }
                if (!depertment_column.Contains("Repeat column headers in split tables"))
                {
                    Missingcolumn = Missingcolumn + ", Repeat column headers in split tables";
                }
                if (!depertment_column.Contains("Transpose table"))
                {
                    Missingcolumn = Missingcolumn + ", Transpose table";
                }
                if (!depertment_column.Contains("Text Height : Title"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Title";
                }
                if (!depertment_column.Contains("Text Height : Header"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Header";
                }
                if (!depertment_column.Contains("Text Height : Data"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Data";
                }
                if (!depertment_column.Contains("Text Style : Title"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Title";
                }
                if (!depertment_column.Contains("Text Style : Header"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Header";
                }
                if (!depertment_column.Contains("Text Style : Data"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Data";
                }
                if (!depertment_column.Contains("Sort Data"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Data";
                }
                if (!depertment_column.Contains("Sort Column"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Column";
                }
                if (!depertment_column.Contains("Sort Order"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Order";
                }
                // Example: with Description and Sort Order absent, Missingcolumn is ",
                // Description, Sort Order". Substring(2) drops the leading separator, so the
                // message reads "The Description, Sort Order column can not be found...".
                if (Missingcolumn != "")
                {
                    MessageBox.Show("The " + Missingcolumn.Substring(2) + " column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning here skips the summary dialog, so neither counter is read or reset
                    // on this path.
                    return;
                }
                // ToTable copies the filtered rows into a new table, so dt1 is detached from
                // spread and differences are identified by the row's Id. No match gives an empty
                // dt1 and the comparison row is passed over silently. Several matches, for example
                // duplicate Name and Type pairs, are each compared.
                DataTable dt1 = dataView.ToTable();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {

                    // TypeDataId chooses which fields are compared; testing its ToString text
                    // works whether the column holds a number or text. A row whose TypeDataId is
                    // none of 1, 2 or 3 falls into no block and is not compared.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "1")
                    {
                        // Comparisons use ordinal string inequality on ToString results, so letter
                        // case and whitespace differences count, and DBNull cells read as empty
                        // strings on either side.
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {
                            // Arguments: the spreadsheet row Id, a code string for the compared
                            // column, the comparison-table value, then the current spreadsheet
                            // value. Codes 3, 4 and 5 are shared by Name, Description and Created
                            // By across all three blocks; every other code belongs to one block
                            // only.
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "3", excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "4", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "5", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                    }
                    // Type 2 rows add text style, label visibility, layer, orientation, insertion,
                    // readability and anchor fields to the three common ones, with codes 6 to 14.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "2")
                    {
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "3", excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "4", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "5", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style"].ToString() != excel.Rows[j]["Text Style"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "6", excel.Rows[j]["Text Style"].ToString(), dt1.Rows[i]["Text Style"].ToString());
                        }
                        if (dt1.Rows[i]["Label Visibility"].ToString() != excel.Rows[j]["Label Visibility"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "7", excel.Rows[j]["Label Visibility"].ToString(), dt1.Rows[i]["Label Visibility"].ToString());
                        }

                        // The comparison-side Layer is adjusted before comparing: a value whose
                        // first character is a digit gets a leading apostrophe. For example, 0
                        // becomes '0 and 12-Text becomes '12-Text, while Road stays Road. The
                        // spreadsheet value must be in the prefixed form to match.
                        string Layer = excel.Rows[j]["Layer"].ToString();
                        // The length test comes first because Char.IsDigit(string, 0) throws
                        // ArgumentOutOfRangeException on an empty string; an empty Layer is
                        // compared unchanged.
                        if (Layer.Length > 0 && Char.IsDigit(Layer, 0))
                        {
                            Layer = "'" + Layer;
                        }

                        if (dt1.Rows[i]["Layer"].ToString() != Layer)
                        {
                            // The adjusted value, not the raw cell, is reported, so a recorded
                            // Layer difference carries the apostrophe.
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "8", Layer, dt1.Rows[i]["Layer"].ToString());
                        }
                        if (dt1.Rows[i]["Orientation Reference"].ToString() != excel.Rows[j]["Orientation Reference"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "9", excel.Rows[j]["Orientation Reference"].ToString(), dt1.Rows[i]["Orientation Reference"].ToString());
                        }
                        if (dt1.Rows[i]["Forced Insertion"].ToString() != excel.Rows[j]["Forced Insertion"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "10", excel.Rows[j]["Forced Insertion"].ToString(), dt1.Rows[i]["Forced Insertion"].ToString());
                        }
                        if (dt1.Rows[i]["Force Inside Curve"].ToString() != excel.Rows[j]["Force Inside Curve"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "11", excel.Rows[j]["Force Inside Curve"].ToString(), dt1.Rows[i]["Force Inside Curve"].ToString());
                        }

                        if (dt1.Rows[i]["Plan Readable"].ToString() != excel.Rows[j]["Plan Readable"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "12", excel.Rows[j]["Plan Readable"].ToString(), dt1.Rows[i]["Plan Readable"].ToString());
                        }
                        // Readability Bias is normalised differently from Layer: every apostrophe
                        // is removed and a single one is put in front. Both 30 and '30 become '30,
                        // so only a spreadsheet value of exactly '30 matches. An empty comparison
                        // cell becomes a lone apostrophe.
                        if (dt1.Rows[i]["Readability Bias"].ToString() != "'" + excel.Rows[j]["Readability Bias"].ToString().Replace("'", ""))
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "13", "'" + excel.Rows[j]["Readability Bias"].ToString().Replace("'", ""), dt1.Rows[i]["Readability Bias"].ToString());
                        }
                        if (dt1.Rows[i]["Flip Anchors with Text"].ToString() != excel.Rows[j]["Flip Anchors with Text"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "14", excel.Rows[j]["Flip Anchors with Text"].ToString(), dt1.Rows[i]["Flip Anchors with Text"].ToString());
                        }

                    }
                    // Type 3 rows add the table layout, text height, text style and sort fields to
                    // the three common ones, with codes 15 to 28; they do not compare Text Style
                    // or Layer.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "3")
                    {
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "3", excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "4", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "5", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                        if (dt1.Rows[i]["Wrap Text"].ToString() != excel.Rows[j]["Wrap Text"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "15", excel.Rows[j]["Wrap Text"].ToString(), dt1.Rows[i]["Wrap Text"].ToString());
                        }
                        if (dt1.Rows[i]["Maintain view orientation"].ToString() != excel.Rows[j]["Maintain view orientation"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "16", excel.Rows[j]["Maintain view orientation"].ToString(), dt1.Rows[i]["Maintain view orientation"].ToString());
                        }
                        if (dt1.Rows[i]["Repeat title in split tables"].ToString() != excel.Rows[j]["Repeat title in split tables"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "17", excel.Rows[j]["Repeat title in split tables"].ToString(), dt1.Rows[i]["Repeat title in split tables"].ToString());
                        }
                        if (dt1.Rows[i]["Repeat column headers in split tables"].ToString() != excel.Rows[j]["Repeat column headers in split tables"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "18", excel.Rows[j]["Repeat column headers in split tables"].ToString(), dt1.Rows[i]["Repeat column headers in split tables"].ToString());
                        }
                        if (dt1.Rows[i]["Transpose table"].ToString() != excel.Rows[j]["Transpose table"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "19", excel.Rows[j]["Transpose table"].ToString(), dt1.Rows[i]["Transpose table"].ToString());
                        }
                        // The three text heights use the Readability Bias normalisation: 2.5 or
                        // '2.5 on the comparison side both become '2.5 before comparing and
                        // reporting.
                        if (dt1.Rows[i]["Text Height : Title"].ToString() != "'" + excel.Rows[j]["Text Height : Title"].ToString().Replace("'", ""))
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "20", "'" + excel.Rows[j]["Text Height : Title"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Title"].ToString());
                        }
                        if (dt1.Rows[i]["Text Height : Header"].ToString() != "'" + excel.Rows[j]["Text Height : Header"].ToString().Replace("'", ""))
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "21", "'" + excel.Rows[j]["Text Height : Header"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Header"].ToString());
                        }
                        if (dt1.Rows[i]["Text Height : Data"].ToString() != "'" + excel.Rows[j]["Text Height : Data"].ToString().Replace("'", ""))
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "22", "'" + excel.Rows[j]["Text Height : Data"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Data"].ToString());
                        }
                        // The three text style columns are compared as they stand, with no
                        // apostrophe handling, unlike the heights above them.
                        if (dt1.Rows[i]["Text Style : Title"].ToString() != excel.Rows[j]["Text Style : Title"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "23", excel.Rows[j]["Text Style : Title"].ToString(), dt1.Rows[i]["Text Style : Title"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style : Header"].ToString() != excel.Rows[j]["Text Style : Header"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "24", excel.Rows[j]["Text Style : Header"].ToString(), dt1.Rows[i]["Text Style : Header"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style : Data"].ToString() != excel.Rows[j]["Text Style : Data"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "25", excel.Rows[j]["Text Style : Data"].ToString(), dt1.Rows[i]["Text Style : Data"].ToString());
                        }
                        // The sort settings are plain text comparisons, so a case difference such
                        // as Ascending against ascending is reported.
                        if (dt1.Rows[i]["Sort Data"].ToString() != excel.Rows[j]["Sort Data"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "26", excel.Rows[j]["Sort Data"].ToString(), dt1.Rows[i]["Sort Data"].ToString());
                        }
                        if (dt1.Rows[i]["Sort Column"].ToString() != excel.Rows[j]["Sort Column"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "27", excel.Rows[j]["Sort Column"].ToString(), dt1.Rows[i]["Sort Column"].ToString());
                        }
                        if (dt1.Rows[i]["Sort Order"].ToString() != excel.Rows[j]["Sort Order"].ToString())
                        {
                            CheckCompareData(dt1.Rows[i]["Id"].ToString(), "28", excel.Rows[j]["Sort Order"].ToString(), dt1.Rows[i]["Sort Order"].ToString());
                        }
                    }
                }
            }

            // Apply mode is tested first, so when both settings are set only the Apply branch
            // runs. When neither is set, the method ends without any dialog and without resetting
            // a counter.
            if (UserSettings.Default.RbGApplyChecked)
            {
                System.Windows.Forms.DialogResult result;
                // The counter is read as it stands after the loop; this method only ever resets
                // it. For example, a count of 4 shows "Apply 4 differences to Style Manager
                // Table?". A zero count shows an OK-only box, which returns OK, not Yes, so
                // control goes to the else branch.
                if (this.GApplyCheckedCount == 0)
                    result = MessageBox.Show("No differences found", "Confirmation Window", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                else
                    result = MessageBox.Show("Apply " + this.GApplyCheckedCount.ToString() + " differences to Style Manager Table?", "Confirmation Window", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                // Yes can come only from the YesNo dialog, so the update runs only when the count
                // was non-zero.
                if (result == DialogResult.Yes)
                {
                    // CompareDataUpdate reloads the spreadsheet table and redoes the matching
                    // itself rather than reusing the comparisons made above.
                    this.CompareDataUpdate();
                    // Reset after the update so the next comparison counts from zero.
                    this.GApplyCheckedCount = 0;
                    // CompareDataUpdate ends with this same call when its loop completes; this
                    // call follows it after the counter reset.
                    this.CopyDataTableRedoUndo(AllStyleListDataTable);
                }
                else
                {
                    // Reached on No and on the OK of the zero-count box: the counter is cleared
                    // and CompareWindow opens modally, owned by this view model's Window. The
                    // method returns only after that window closes.
                    this.GApplyCheckedCount = 0;
                    new CompareWindow()
                    {
                        Owner = this.Window
                    }.ShowDialog();
                }

            }
            else if (UserSettings.Default.RbGHighlightChecked)
            {
                // Mirrors the Apply branch with its own counter and wording; both branches call
                // the same CompareDataUpdate on Yes.
                System.Windows.Forms.DialogResult result;
                if (this.GHighlightCheckedCount == 0)
                    result = MessageBox.Show("No differences found", "Confirmation Window", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                else
                    result = MessageBox.Show("Highlight " + this.GHighlightCheckedCount.ToString() + " differences to Style Manager Table?", "Confirmation Window", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                // As in Apply mode, only a non-zero count can yield Yes.
                if (result == DialogResult.Yes)
                {
                    this.CompareDataUpdate();
                    this.GHighlightCheckedCount = 0;
                    this.CopyDataTableRedoUndo(AllStyleListDataTable);
                }
                else
                {
                    // Zero-count OK and No both reset the highlight counter and then open the
                    // compare window modally.
                    this.GHighlightCheckedCount = 0;
                    new CompareWindow()
                    {
                        Owner = this.Window
                    }.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Repeats CompareDataMV's matching, column checks, field comparisons and apostrophe
        /// normalisation, but hands each difference to BindDatatable with the column's header text
        /// instead of a numeric code. Because it reloads spread, differences are measured against
        /// the spreadsheet as it is when this runs. A change to the columns or normalisation in one
        /// method must be made in the other too, or the two passes will disagree about which fields
        /// differ.
        /// </summary>
        public void CompareDataUpdate()
        {
            // The same comparison table CompareDataMV read; if it was replaced in between, the
            // update works on the new contents.
            DataTable excel = CompareStyleListDataTable;
            // A fresh load rather than the table used for detection, so edits made since detection
            // are taken into account.
            DataTable spread = BindDatainspreadsheetgear();
            // Each comparison row again gets its own view and filter.
            for (int j = 0; j < excel.Rows.Count; j++)
            {
                DataView dataView = new DataView(spread);

                // The match setting is read at call time, so changing it between detection and
                // update changes which spreadsheet rows are updated.
                if (UserSettings.Default.MatchByCmbBoxIndex == 1)
                {
                    if (!(excel.Columns.Contains("HandleId")))
                    {
                        MessageBox.Show("The Handle ID column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The same quote doubling as in the detection pass keeps values containing
                    // apostrophes valid inside the filter.
                    dataView.RowFilter = "HandleId='" + excel.Rows[j]["HandleId"].ToString().Replace("'", "''") + "'";
                }
                else
                {
                    if (!(excel.Columns.Contains("Name")))
                    {
                        MessageBox.Show("The Name column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (!(excel.Columns.Contains("Type")))
                    {
                        MessageBox.Show("The Type column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dataView.RowFilter = "Name='" + excel.Rows[j]["Name"].ToString().Replace("'", "''") + "' and Type ='" + excel.Rows[j]["Type"].ToString().Replace("'", "''") + "'";
                }

                // The same required-column list as CompareDataMV; a missing column returns before
                // CopyDataTableRedoUndo runs.
                string Missingcolumn = "";
                DataColumnCollection depertment_column = excel.Columns;
                if (!(depertment_column.Contains("Name")))
                {
                    Missingcolumn = Missingcolumn + ", Name";
                }
                if (!(depertment_column.Contains("Type")))
                {
                    Missingcolumn = Missingcolumn + ", Type";
                }
                if (!(depertment_column.Contains("Description")))
                {
                    Missingcolumn = Missingcolumn + ", Description";
                }
                if (!(depertment_column.Contains("Created By")))
                {
                    Missingcolumn = Missingcolumn + ", Created By";
                }
                if (!depertment_column.Contains("Text Style"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style";
                }
                if (!depertment_column.Contains("Label Visibility"))
                {
                    Missingcolumn = Missingcolumn + ", Label Visibility";
                }
                if (!depertment_column.Contains("Layer"))
                {
                    Missingcolumn = Missingcolumn + ", Layer";
                }
                if (!depertment_column.Contains("Orientation Reference"))
                {
                    Missingcolumn = Missingcolumn + ", Orientation Reference";
                }
                if (!depertment_column.Contains("Layer"))
                {
                    Missingcolumn = Missingcolumn + ", Layer";
                }
                if (!depertment_column.Contains("Forced Insertion"))
                {
                    Missingcolumn = Missingcolumn + ", Forced Insertion";
                }
                if (!depertment_column.Contains("Force Inside Curve"))
                {
                    Missingcolumn = Missingcolumn + ", Force Inside Curve";
                }
                if (!depertment_column.Contains("Plan Readable"))
                {
                    Missingcolumn = Missingcolumn + ", Plan Readable";
                }
                if (!depertment_column.Contains("Readability Bias"))
                {
                    Missingcolumn = Missingcolumn + ", Readability Bias";
                }
                if (!depertment_column.Contains("Flip Anchors with Text"))
                {
                    Missingcolumn = Missingcolumn + ", Flip Anchors with Text";
                }

                if (!depertment_column.Contains("Wrap Text"))
                {
                    Missingcolumn = Missingcolumn + ", Wrap Text";
                }
                if (!depertment_column.Contains("Maintain view orientation"))
                {
                    Missingcolumn = Missingcolumn + ", Maintain view orientation";
                }
                if (!depertment_column.Contains("Repeat title in split tables"))
                {
                    Missingcolumn = Missingcolumn + ", Repeat title in split tables";
                }
                if (!depertment_column.Contains("Repeat column headers in split tables"))
                {
                    Missingcolumn = Missingcolumn + ", Repeat column headers in split tables";
                }
                if (!depertment_column.Contains("Transpose table"))
                {
                    Missingcolumn = Missingcolumn + ", Transpose table";
                }
                if (!depertment_column.Contains("Text Height : Title"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Title";
                }
                if (!depertment_column.Contains("Text Height : Header"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Header";
                }
                if (!depertment_column.Contains("Text Height : Data"))
                {
                    Missingcolumn = Missingcolumn + ", Text Height : Data";
                }
                if (!depertment_column.Contains("Text Style : Title"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Title";
                }
                if (!depertment_column.Contains("Text Style : Header"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Header";
                }
                if (!depertment_column.Contains("Text Style : Data"))
                {
                    Missingcolumn = Missingcolumn + ", Text Style : Data";
                }
                if (!depertment_column.Contains("Sort Data"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Data";
                }
                if (!depertment_column.Contains("Sort Column"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Column";
                }
                if (!depertment_column.Contains("Sort Order"))
                {
                    Missingcolumn = Missingcolumn + ", Sort Order";
                }
                // Same message format as detection: the leading ", " is removed by Substring(2).
                if (Missingcolumn != "")
                {
                    MessageBox.Show("The " + Missingcolumn.Substring(2) + " column can not be found in the selected Excel file.", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // dt1 holds copies, so editing it would not reach spread; the target is identified
                // to BindDatatable by row Id and column name instead.
                DataTable dt1 = dataView.ToTable();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    // Rows with a TypeDataId outside 1, 2 and 3 are skipped here just as in
                    // detection.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "1")
                    {
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {

                            // Arguments: the spreadsheet row Id, the header of the differing
                            // column, the comparison-table value, then the current spreadsheet
                            // value; the header is the same key used to read both values.
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Name" , excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Description", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Created By", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                    }
                    // Type 2 rows cover the same fields as the codes 6 to 14 checks in detection,
                    // in the same order.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "2")
                    {
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Name", excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Description", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Created By", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style"].ToString() != excel.Rows[j]["Text Style"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Style", excel.Rows[j]["Text Style"].ToString(), dt1.Rows[i]["Text Style"].ToString());
                        }
                        if (dt1.Rows[i]["Label Visibility"].ToString() != excel.Rows[j]["Label Visibility"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Label Visibility", excel.Rows[j]["Label Visibility"].ToString(), dt1.Rows[i]["Label Visibility"].ToString());
                        }
                        // Same digit-prefix rule as in detection: a Layer of 5 is compared and
                        // handed on as '5.
                        string Layer = excel.Rows[j]["Layer"].ToString();
                        if (Layer.Length > 0 && Char.IsDigit(Layer, 0))
                        {
                            Layer = "'" + Layer;
                        }
                        if (dt1.Rows[i]["Layer"].ToString() != Layer)
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Layer", Layer, dt1.Rows[i]["Layer"].ToString());
                        }
                        if (dt1.Rows[i]["Orientation Reference"].ToString() != excel.Rows[j]["Orientation Reference"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Orientation Reference", excel.Rows[j]["Orientation Reference"].ToString(), dt1.Rows[i]["Orientation Reference"].ToString());
                        }
                        if (dt1.Rows[i]["Forced Insertion"].ToString() != excel.Rows[j]["Forced Insertion"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Forced Insertion", excel.Rows[j]["Forced Insertion"].ToString(), dt1.Rows[i]["Forced Insertion"].ToString());
                        }
                        if (dt1.Rows[i]["Force Inside Curve"].ToString() != excel.Rows[j]["Force Inside Curve"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Force Inside Curve", excel.Rows[j]["Force Inside Curve"].ToString(), dt1.Rows[i]["Force Inside Curve"].ToString());
                        }
                        if (dt1.Rows[i]["Plan Readable"].ToString() != excel.Rows[j]["Plan Readable"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Plan Readable", excel.Rows[j]["Plan Readable"].ToString(), dt1.Rows[i]["Plan Readable"].ToString());
                        }
                        // The normalised form is the value handed over, so a comparison cell of 15
                        // is passed as '15.
                        if (dt1.Rows[i]["Readability Bias"].ToString() != "'" + excel.Rows[j]["Readability Bias"].ToString().Replace("'", ""))
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Readability Bias", "'" + excel.Rows[j]["Readability Bias"].ToString().Replace("'", ""), dt1.Rows[i]["Readability Bias"].ToString());
                        }
                        if (dt1.Rows[i]["Flip Anchors with Text"].ToString() != excel.Rows[j]["Flip Anchors with Text"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Flip Anchors with Text", excel.Rows[j]["Flip Anchors with Text"].ToString(), dt1.Rows[i]["Flip Anchors with Text"].ToString());
                        }

                    }
                    // Type 3 rows cover the same fields as the codes 15 to 28 checks in detection.
                    if (dt1.Rows[i]["TypeDataId"].ToString() == "3")
                    {
                        if (dt1.Rows[i]["Name"].ToString() != excel.Rows[j]["Name"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Name", excel.Rows[j]["Name"].ToString(), dt1.Rows[i]["Name"].ToString());
                        }
                        if (dt1.Rows[i]["Description"].ToString() != excel.Rows[j]["Description"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Description", excel.Rows[j]["Description"].ToString(), dt1.Rows[i]["Description"].ToString());
                        }
                        if (dt1.Rows[i]["Created By"].ToString() != excel.Rows[j]["Created By"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Created By", excel.Rows[j]["Created By"].ToString(), dt1.Rows[i]["Created By"].ToString());
                        }
                        if (dt1.Rows[i]["Wrap Text"].ToString() != excel.Rows[j]["Wrap Text"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Wrap Text", excel.Rows[j]["Wrap Text"].ToString(), dt1.Rows[i]["Wrap Text"].ToString());
                        }
                        if (dt1.Rows[i]["Maintain view orientation"].ToString() != excel.Rows[j]["Maintain view orientation"].ToString())
                        {

                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Maintain view orientation", excel.Rows[j]["Maintain view orientation"].ToString(), dt1.Rows[i]["Maintain view orientation"].ToString());
                        }
                        if (dt1.Rows[i]["Repeat title in split tables"].ToString() != excel.Rows[j]["Repeat title in split tables"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Repeat title in split tables", excel.Rows[j]["Repeat title in split tables"].ToString(), dt1.Rows[i]["Repeat title in split tables"].ToString());
                        }
                        if (dt1.Rows[i]["Repeat column headers in split tables"].ToString() != excel.Rows[j]["Repeat column headers in split tables"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Repeat column headers in split tables", excel.Rows[j]["Repeat column headers in split tables"].ToString(), dt1.Rows[i]["Repeat column headers in split tables"].ToString());
                        }
                        if (dt1.Rows[i]["Transpose table"].ToString() != excel.Rows[j]["Transpose table"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Transpose table", excel.Rows[j]["Transpose table"].ToString(), dt1.Rows[i]["Transpose table"].ToString());
                        }
                        // Text heights are handed over with a single leading apostrophe, so 0.25
                        // becomes '0.25, the same form used in the comparison.
                        if (dt1.Rows[i]["Text Height : Title"].ToString() != "'" + excel.Rows[j]["Text Height : Title"].ToString().Replace("'", ""))
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Height : Title", "'" + excel.Rows[j]["Text Height : Title"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Title"].ToString());
                        }
                        if (dt1.Rows[i]["Text Height : Header"].ToString() != "'" + excel.Rows[j]["Text Height : Header"].ToString().Replace("'", ""))
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Height : Header", "'" + excel.Rows[j]["Text Height : Header"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Header"].ToString());
                        }
                        if (dt1.Rows[i]["Text Height : Data"].ToString() != "'" + excel.Rows[j]["Text Height : Data"].ToString().Replace("'", ""))
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Height : Data", "'" + excel.Rows[j]["Text Height : Data"].ToString().Replace("'", ""), dt1.Rows[i]["Text Height : Data"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style : Title"].ToString() != excel.Rows[j]["Text Style : Title"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Style : Title", excel.Rows[j]["Text Style : Title"].ToString(), dt1.Rows[i]["Text Style : Title"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style : Header"].ToString() != excel.Rows[j]["Text Style : Header"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Style : Header", excel.Rows[j]["Text Style : Header"].ToString(), dt1.Rows[i]["Text Style : Header"].ToString());
                        }
                        if (dt1.Rows[i]["Text Style : Data"].ToString() != excel.Rows[j]["Text Style : Data"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Text Style : Data", excel.Rows[j]["Text Style : Data"].ToString(), dt1.Rows[i]["Text Style : Data"].ToString());
                        }
                        if (dt1.Rows[i]["Sort Data"].ToString() != excel.Rows[j]["Sort Data"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Sort Data", excel.Rows[j]["Sort Data"].ToString(), dt1.Rows[i]["Sort Data"].ToString());
                        }
                        if (dt1.Rows[i]["Sort Column"].ToString() != excel.Rows[j]["Sort Column"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Sort Column", excel.Rows[j]["Sort Column"].ToString(), dt1.Rows[i]["Sort Column"].ToString());
                        }
                        if (dt1.Rows[i]["Sort Order"].ToString() != excel.Rows[j]["Sort Order"].ToString())
                        {
                            BindDatatable(dt1.Rows[i]["Id"].ToString(), "Sort Order", excel.Rows[j]["Sort Order"].ToString(), dt1.Rows[i]["Sort Order"].ToString());
                        }
                    }
                }
            }
            // Runs once after every row has been processed, and only when no missing-column return
            // happened. It passes AllStyleListDataTable whether or not any difference was applied.
            CopyDataTableRedoUndo(AllStyleListDataTable);
        }

    }
}
