/*
 * Compares each row of the compare table with the rows of the current style list that share its
 * match key, and reports every differing field through AddCompareResult. For each compare row, a
 * fresh DataView over the current list is filtered by one key column or by two, depending on
 * UserSettings.Default.MatchByCmbBoxIndex, and the matched rows are copied out with ToTable. Which
 * fields are compared depends on the matched row's type column: one type value checks three
 * fields, another nine, and a third seventeen. Before a row is compared, the compare table's
 * columns are checked, and if any are missing the method shows a message box and returns. After
 * all rows are done, the apply or highlight setting picks a counter and the user is asked whether
 * to update; the answer leads either to CompareDataUpdate plus an undo snapshot, or to the modal
 * CompareWindow.
 */
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.StyleManager.Settings;
using TELBEZO.CIM.StyleManager.Views.Windows;

namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    public partial class MainViewModel : CivilMainViewModelBase
    {
        /// <summary>
        /// Runs the whole compare in one pass on the calling thread: nested loops over the compare
        /// rows and their matches, then a blocking message box and possibly a modal window. Each
        /// call to KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA with a number yields text that is used as a
        /// column name, filter fragment, label or message, and the comments below refer to these
        /// strings by that number. NoInlining keeps the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CompareDataMV()
        {
            // Rows of this table drive the outer loop; each one is looked up in the current list,
            // and its values are the compare side passed to AddCompareResult.
            DataTable dataTable = CompareStyleListDataTable;
            // Fetched once before the loop; every iteration builds its own view over this same
            // table, so filtering for one row never affects another.
            DataTable dataTable2 = this.GetStyleListDataTable();
            // With zero rows the body never runs, so none of the column checks below fire and the
            // method goes straight to the prompt section after the loop.
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A new view for each row starts unfiltered; the RowFilter set below decides which
                // rows of the current list ToTable later copies out.
                DataView dataView = new DataView(dataTable2);
                // Index 1 matches on the single column 2668; any other value matches on the pair
                // of columns 1656 and 1614.
                if (UserSettings.Default.MatchByCmbBoxIndex == 1)
                {
                    // The compare table must carry column 2668 to build the filter. Its columns
                    // are the same on every pass, so this check either fails on the first row,
                    // before any result has been added, or never fails.
                    if (dataTable.Columns.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2668)) == false)
                    {
                        // Message 5634 with caption 5768, the caption every column-check message
                        // in this loop uses; the return stops the whole comparison rather than
                        // skipping just this row.
                        System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5634), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The filter is string 5786, then this row's 2668 value with every occurrence
                    // of string 4470 replaced by string 6074, then string 4470 again. The
                    // replacement runs on the row value only, so the 4470 string appended
                    // afterwards is left as it is.
                    dataView.RowFilter = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5786) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2668)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6074)) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470);
                }
                else
                {
                    // Both key columns are checked in turn with separate messages, 5810 for 1656
                    // and 5934 for 1614. When both are missing, only the message for 1656 appears,
                    // because the first failing check returns.
                    DataColumnCollection columns = dataTable.Columns;
                    if (!columns.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)))
                    {
                        System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5810), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (!columns.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1614)))
                    {
                        System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5934), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Built the same way as the single-key filter: string 6058, then the 1656
                    // value, string 6082, then the 1614 value, with both values passed through the
                    // same 4470-to-6074 replacement and the 4470 string at the end.
                    dataView.RowFilter = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6058) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6074)) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6082) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1614)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6074)) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470);
                }
                // Collects one fragment per missing column, so a table that lacks several columns
                // produces a single message listing all of them instead of one message per column.
                string text = "";
                DataColumnCollection columns2 = dataTable.Columns;
                // 1656 and 1614 are tested again here; in the two-key branch they have already
                // passed, so these two checks can only add fragments in the one-key branch.
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)))
                {
                    // Fragments are appended in the order the columns are checked, so the message
                    // lists the missing columns in that order.
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6112);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1614)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6128);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6144);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6174);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1718)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6202);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1742)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6230);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1778)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6270);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1792)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6288);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1778)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6270);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1838)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6338);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1874)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6378);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1914)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6422);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1944)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6456);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1980)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6496);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2028)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6548);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6574);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2104)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6632);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2164)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6696);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2242)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6778);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2276)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6816);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2318)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6862);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2362)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6910);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2402)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6954);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2442)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(6998);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2484)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7044);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2522)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7086);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2544)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7112);
                }
                if (!columns2.Contains(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2570)))
                {
                    text += fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7142);
                }
                // Any fragment means at least one required column is absent. The method stops
                // before ToTable and the field comparisons, so no row is compared while required
                // columns are missing; indexing a missing column by name would throw.
                if (text != "")
                {
                    // Substring(2) drops the first two characters of the joined fragments, and the
                    // rest is placed between messages 7170 and 7182.
                    System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7170) + text.Substring(2) + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7182), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5768), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Copies the rows that passed the filter into a standalone table. Zero rows means
                // nothing is reported for this compare row; several rows mean each one is compared
                // and each may add results.
                DataTable dataTable3 = dataView.ToTable();
                // Each matched row goes through every block below whose string its column 2644
                // equals; a row whose 2644 value equals none of 5476, 4392 and 4398 is skipped
                // without any result.
                for (int j = 0; j < dataTable3.Rows.Count; j++)
                {
                    // This type compares only the three fields 1656, 1668 and 1694. Values are
                    // compared as text through ToString, so a DBNull and an empty string count as
                    // equal, and numbers must match in their formatted form.
                    if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2644)].ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(5476))
                    {
                        // Every result passes four values in this order: the matched row's column
                        // 2616 value, a label string (4398 here), the compare value, and finally
                        // the current value. All the calls below use the same order.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4398), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString());
                        }
                        // Label 7290 goes with field 1668 and label 7296 with field 1694, and the
                        // same pairing is reused in all three blocks.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7290), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7296), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString());
                        }
                    }
                    // This type checks the same three fields plus six more: 1718, 1742, 1778,
                    // 1914, 1944 and 1980. Two of these, 1778 and 1944, are normalized before they
                    // are compared.
                    if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2644)].ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4392))
                    {
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString())
                        {
                            // The three shared fields repeat the first block's checks exactly, so
                            // a change to how one of them is compared has to be made in all three
                            // blocks.
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4398), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7290), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7296), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1718)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1718)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7302), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1718)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1718)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1742)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1742)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7308), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1742)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1742)].ToString());
                        }
                        // The compare value of 1778 is adjusted first: a value whose first
                        // character is a digit gets string 4470 put in front. Writing that string
                        // as P, '25' becomes 'P25', while 'A25' and an empty value stay as they
                        // are. The Length test comes first because char.IsDigit at index 0 throws
                        // on an empty string.
                        string text2 = dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1778)].ToString();
                        if (text2.Length > 0 && char.IsDigit(text2, 0))
                        {
                            text2 = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + text2;
                        }
                        // The adjusted text2, not the raw cell, is both compared and reported, so
                        // the result shows the prefixed form.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1778)].ToString() != text2)
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7314), text2, dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1778)].ToString());
                        }
                        // 1914 uses plain text equality with no prefix handling, unlike its
                        // neighbours 1778 and 1944.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1914)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1914)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7320), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1914)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1914)].ToString());
                        }
                        // For 1944, every P (string 4470) is removed from the compare value and
                        // then exactly one P is put in front. So '12', 'P12' and '1P2' all become
                        // 'P12' and match a current value of 'P12', while a current value of '12'
                        // is reported. Unlike 1778, the prefix is added even to empty or non-digit
                        // values, so an empty compare value becomes 'P'.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1944)].ToString() != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1944)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""))
                        {
                            // The reported compare value is the normalized one built in the
                            // condition, so what the user sees is exactly what was compared.
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7328), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1944)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1944)].ToString());
                        }
                        // 1980 is the last field for this type and is again compared as plain
                        // text, with label 7336.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1980)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1980)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7336), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1980)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1980)].ToString());
                        }
                    }
                    // The largest group: after the three shared fields it compares fourteen more,
                    // from 2028 to 2570. Three of them use the same strip-and-prefix rule as 1944.
                    if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2644)].ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4398))
                    {
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4398), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1656)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7290), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1668)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7296), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1694)].ToString());
                        }
                        // The labels in this block, from 7344 onward, are separate from those of
                        // the 4392 block; only the three shared fields reuse labels 4398, 7290 and
                        // 7296 across blocks.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2028)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2028)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7344), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2028)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2028)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7352), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2050)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2104)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2104)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7360), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2104)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2104)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2164)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2164)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7368), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2164)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2164)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2242)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2242)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7376), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2242)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2242)].ToString());
                        }
                        // 2276 is normalized like 1944: every P is removed and one P is put in
                        // front, so 'P3' and '3' on the compare side both compare as 'P3'.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2276)].ToString() != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2276)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""))
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7384), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2276)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2276)].ToString());
                        }
                        // 2318 follows the same strip-and-prefix rule; the reported compare value
                        // is the normalized text, not the raw cell.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2318)].ToString() != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2318)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""))
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7392), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2318)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2318)].ToString());
                        }
                        // 2362 is the third field in this block with the strip-and-prefix rule;
                        // the fields after it return to plain equality.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2362)].ToString() != fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2362)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""))
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7400), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470) + dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2362)].ToString().Replace(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4470), ""), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2362)].ToString());
                        }
                        // From here to the end of the block, each field is a direct ToString
                        // comparison, with its own label from 7408 to 7448.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2402)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2402)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7408), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2402)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2402)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2442)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2442)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7416), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2442)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2442)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2484)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2484)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7424), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2484)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2484)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2522)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2522)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7432), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2522)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2522)].ToString());
                        }
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2544)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2544)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7440), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2544)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2544)].ToString());
                        }
                        // The last field compared. After it, the inner loop moves on to the next
                        // matched row, and once all matches are done the outer loop moves on to
                        // the next compare row.
                        if (dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2570)].ToString() != dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2570)].ToString())
                        {
                            this.AddCompareResult(dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2616)].ToString(), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7448), dataTable.Rows[i][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2570)].ToString(), dataTable3.Rows[j][fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(2570)].ToString());
                        }
                    }
                }
            }
            // Runs only after every compare row has been processed. The apply setting is tested
            // first, so when both it and the highlight setting are true only the apply path runs;
            // when neither is true, the method ends without any prompt or window.
            if (UserSettings.Default.RbGApplyChecked)
            {
                // Caption 4686 is shared by the prompts in both paths.
                string caption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4686);
                DialogResult dialogResult;
                // With no counted differences only an OK box is offered. Its result can never be
                // Yes, so the flow always reaches the else branch and CompareWindow opens even
                // when nothing differs.
                if (applyDifferenceCount == 0)
                {
                    MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                    // Message 7456 is the zero-differences notice, and the highlight path uses it
                    // too.
                    dialogResult = System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7456), caption, messageBoxButtons, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
                    // The count goes between strings 7500 and 7516. Yes applies the update; any
                    // other answer opens the compare window instead.
                    dialogResult = System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7500) + applyDifferenceCount.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7516), caption, messageBoxButtons, MessageBoxIcon.Question);
                }
                if (dialogResult == DialogResult.Yes)
                {
                    // CompareDataUpdate runs before the counter is reset and before the snapshot,
                    // so CopyDataTableRedoUndo receives AllStyleListDataTable as it stands after
                    // the update.
                    CompareDataUpdate();
                    // Reset here so the next compare in this path starts its count from zero.
                    applyDifferenceCount = 0;
                    CopyDataTableRedoUndo(AllStyleListDataTable);
                }
                else
                {
                    // The counter is also reset when the user declines, before the window opens.
                    // Owner is set to the main Window, so the dialog belongs to it.
                    applyDifferenceCount = 0;
                    CompareWindow compareWindow = new CompareWindow()
                    {
                        Owner = Window
                    };
                    // ShowDialog blocks until the window is closed, so this method returns only
                    // after that.
                    compareWindow.ShowDialog();
                }
            }
            else if (UserSettings.Default.RbGHighlightChecked)
            {
                // Same flow as the apply path, but with highlightDifferenceCount and question text
                // 7592; the zero case reuses message 7456.
                string caption = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4686);
                DialogResult dialogResult;
                // As in the apply path, a zero count gives an OK-only box whose result is never
                // Yes, which routes the flow to CompareWindow.
                if (highlightDifferenceCount == 0)
                {
                    MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;
                    dialogResult = System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7456), caption, messageBoxButtons, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBoxButtons messageBoxButtons = MessageBoxButtons.YesNo;
                    dialogResult = System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7592) + highlightDifferenceCount.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7516), caption, messageBoxButtons, MessageBoxIcon.Question);
                }
                // A Yes here also calls CompareDataUpdate and then takes the undo snapshot, in the
                // same order as in the apply path.
                if (dialogResult == DialogResult.Yes)
                {
                    CompareDataUpdate();
                    highlightDifferenceCount = 0;
                    CopyDataTableRedoUndo(AllStyleListDataTable);
                }
                else
                {
                    // Reset before the window is shown, as in the apply path, so the count does
                    // not carry over to the next compare.
                    highlightDifferenceCount = 0;
                    CompareWindow compareWindow = new CompareWindow()
                    {
                        Owner = Window
                    };
                    // Modal as in the apply path; control comes back here only after the user
                    // closes the window.
                    compareWindow.ShowDialog();
                }
            }
        }
    }
}
