/*
 * Deletes and inserts rows and columns of a SpreadsheetGear grid of pressure network parts. It
 * keeps the worksheet cells, the DataTable OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH and the part and
 * attribute lists returned by the view model's accessors in step. Row 0 of a sheet holds the
 * headers and column 0 holds part ids, so the delete loops skip both. DeleteRows reads part ids
 * from the selected cells before DeleteWorksheetRows removes those cells, then hands the collected
 * parts to RemoveParts. DeleteColumns sends each named column to DeleteAttribute, which decides by
 * tab and attribute type whether the attribute leaves only the sheet or every list. A part or
 * attribute of type Both counts as belonging to each specific tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Extension;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.ViewModels;
using fSxStKlmqHyEdGRUYu;
using SpreadsheetGear;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    internal partial class PressureNetworkEditUserControlViewModel : CivilViewModelBase
    {
        /// <summary>
        /// With selectedOnly set and a selection present, reads the id in column 0 of each selected
        /// data row, collects the parts that id picks and drops the matching DataTable row.
        /// Otherwise it collects the parts chosen by NJFEBIIMEIEFOKNPLCJHLJAMEIDEGKFFDMIH. Only
        /// after that are the sheet rows deleted and the collected parts passed to RemoveParts.
        /// Errors are shown to the user rather than thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteRows(bool selectedOnly = false)
        {
            PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().IsFormEnable = true;
            try
            {
                // Holds the workbook view's lock for the whole edit; the finally block releases it
                // even when a step throws.
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
                List<PressureNetworkPart> list;
                list = new List<PressureNetworkPart>();
                if (selectedOnly && PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection != null)
                {
                    int rowCount = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount;
                    if (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection != null)
                    {
                        int rowCount2 = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows.RowCount;
                        int num = 1;
                        for (int i = 0; i < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows.RowCount; i++)
                        {
                            // Row 0 is the header row, and rows at or past the used range's row
                            // count hold no data, so both are skipped. Example: with a used range
                            // of 10 rows and a selection of rows 0 to 2, only rows 1 and 2 are
                            // read.
                            if (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Row != 0 && PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Row < rowCount)
                            {
                                object value = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Cells[0, 0].Value;
                                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                                {
                                    gw partScope = new gw();
                                    // A cell that is not a whole number makes TryParse return
                                    // false and leaves PartId at 0, so the check below skips the
                                    // table lookup. A cell holding "abc" therefore removes
                                    // nothing.
                                    if (long.TryParse(value.ToString(), out partScope.PartId))
                                    {
                                        list.AddRange(GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF().Where(partScope.asu));
                                    }
                                    if (partScope.PartId != 0L)
                                    {
                                        // Rows.Find searches the table's primary key, so this
                                        // finds a row only when that key holds the part id.
                                        DataRow dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(partScope.PartId);
                                        if (dataRow != null)
                                        {
                                            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Remove(dataRow);
                                        }
                                    }
                                }
                                // The counter advances only for rows that passed the checks above.
                                // With three selected data rows it reports 33, 66 and 100.
                                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().UpdateProgressState(num++ * 100 / rowCount2, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3282), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3310));
                            }
                        }
                        OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
                    }
                }
                else
                {
                    list = GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF().Where(NJFEBIIMEIEFOKNPLCJHLJAMEIDEGKFFDMIH).ToList();
                }
                // The sheet rows go only now, after their ids have been read above; in the other
                // order the ids would already be gone.
                DeleteWorksheetRows(selectedOnly);
                RemoveParts(list);
                if (BNPKIGCNPPMEMELKMHFHLGBECOHCFNJHGJFF() != null)
                {
                    NICAPFCKKGNHEHEGNIAKDKJBBIHPBLBGMGFG();
                }
                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().MNFPOIKJBABEMKHEHBFANLLAIIKHFJMEIDBD();
            }
            catch (Exception ex)
            {
                base.ExceptionHandler.Show(ex, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10386), base.WindowHandle);
            }
            finally
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
                HGJLLAIADOIMOEFDKDFFOBMNOGPPCNMNCMKA = false;
                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().FinishProgress();
                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().IsFormEnable = true;
            }
        }

        /// <summary>
        /// Fills in each part before it leaves the main list. Attribute values come from
        /// JDGMEDFDEODIANHDCEFBGJAPBHHKGIANCFLK, and the first value each predicate matches is
        /// copied into Name or Description. A missing value leaves the current text unchanged. The
        /// parts picked by asw are then added to EPIMNFEFHMMDACILIEJNCLMIFBNNGMLDFLHI(), those
        /// picked by asx are removed from the main list, and GDFFKCHPIBHHBLJJIBAKDILGFCJCEGAKKPLI
        /// runs last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveParts(List<PressureNetworkPart> pressureNetworkParts)
        {
            gx partsScope = new gx();
            partsScope.pressureNetworkParts = pressureNetworkParts;
            partsScope.asv = this;
            List<AttributeValue> obj = JDGMEDFDEODIANHDCEFBGJAPBHHKGIANCFLK(partsScope.pressureNetworkParts, BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK().Where(fh.ahf.anc).ToList());
            foreach (PressureNetworkPart pressureNetworkPart in partsScope.pressureNetworkParts)
            {
                gy partScope = new gy();
                partScope.part = pressureNetworkPart;
                AttributeValue attributeValue = obj.FirstOrDefault(partScope.asy);
                if (attributeValue != null)
                {
                    partScope.part.Name = attributeValue.Value;
                }
                AttributeValue attributeValue2 = obj.FirstOrDefault(partScope.asz);
                if (attributeValue2 != null)
                {
                    partScope.part.Description = attributeValue2.Value;
                }
            }
            // The copy runs before RemoveAll, so it still sees every part of the main list.
            GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF().Where(partsScope.asw).ToList().ForEach(EPIMNFEFHMMDACILIEJNCLMIFBNNGMLDFLHI().Add);
            GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF().RemoveAll(partsScope.asx);
            GDFFKCHPIBHHBLJJIBAKDILGFCJCEGAKKPLI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDeleteColumnsClick(object sender, RoutedEventArgs e)
        {
            DeleteColumns();
        }

        /// <summary>
        /// Uses the current selection when no range is given. There is no catch here, so an
        /// exception reaches the caller, but only after the finally block has released the lock and
        /// ended the progress display.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DeleteColumns(IRange range = null, bool removeFromAllTabs = false)
        {
            PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().IsFormEnable = true;
            try
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
                // Finishes any cell edit under way before columns change under it.
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().EndEdit();
                if (range == null)
                {
                    range = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection;
                }
                if (range != null)
                {
                    int columnCount = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.ColumnCount;
                    int columnCount2 = range.ColumnCount;
                    int num = 1;
                    if (range != null)
                    {
                        List<string> list = new List<string>();
                        // Walks from the last selected column to the first, so deleting an
                        // empty-header column does not shift columns not yet visited. Column 0,
                        // which holds the ids, and columns past the used range are skipped.
                        for (int i = range.ColumnCount - 1; i >= 0; i--)
                        {
                            if (range.Columns[0, i].EntireColumn.Column != 0 && range.Columns[0, i].EntireColumn.Column < columnCount)
                            {
                                object value = range.Columns[0, i].EntireColumn.Cells[0, 0].Value;
                                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                                {
                                    // Columns with a header are deleted later by DeleteAttribute,
                                    // which finds them by header text, so earlier position shifts
                                    // do not matter.
                                    list.Add(value.ToString());
                                }
                                else
                                {
                                    range.Columns[0, i].EntireColumn.Delete();
                                }
                                // With four selected columns that pass the checks, progress reads
                                // 25, 50, 75 and 100.
                                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().UpdateProgressState(num++ * 100 / columnCount2, m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3282), m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3310));
                            }
                        }
                        foreach (string item in list)
                        {
                            DeleteAttribute(item, removeFromAllTabs);
                        }
                        OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
                    }
                    // AOHIENBNCIBMJKFANEKKOHFMNNKBFEBKOPBG runs only for a single-tab delete, not
                    // when the attribute is removed from all tabs.
                    if (!removeFromAllTabs)
                    {
                        AOHIENBNCIBMJKFANEKKOHFMNNKBFEBKOPBG();
                    }
                }
            }
            finally
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().FinishProgress();
                PNIODFBNIEHFGNKCFOADEJEOHDILGEHDIGIP().IsFormEnable = true;
            }
        }

        /// <summary>
        /// Looks up the attribute in the list from BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK, marks its
        /// PropertyItem visible and deletes its header column from the sheet. The attribute leaves
        /// the list, the DataTable and every sheet's list only when removeFromAllTabs is set, the
        /// All tab is shown, or the shown tab matches the attribute's type. Otherwise only the
        /// sheet column goes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteAttribute(string attributeName, bool removeFromAllTabs = false, bool unused = false)
        {
            hb attributeScope = new hb();
            attributeScope.selectedAttributeName = attributeName;
            // A null name, or a null or empty attribute list, makes the call do nothing.
            if (attributeScope.selectedAttributeName != null && BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK() != null && BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK().Count > 0)
            {
                hc resultScope = new hc();
                resultScope.result = BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK().Where(attributeScope.atd).FirstOrDefault();
                if (resultScope.result != null)
                {
                    // From here the display name is used, because the sheet header and the
                    // DataTable column are looked up by it.
                    attributeScope.selectedAttributeName = resultScope.result.DisplayName;
                    PropertyItem propertyItem = CNPONOOONAHMENBLPBEIOFPPPCKNINPPMACD().FirstOrDefault(resultScope.ate);
                    if (propertyItem != null)
                    {
                        propertyItem.IsVisible = true;
                    }
                    // This column is deleted whatever the tab rule below decides; the
                    // null-conditional skips the delete when no header matches.
                    FindHeaderCell(BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML(), attributeScope.selectedAttributeName)?.EntireColumn.Delete();
                    // Type Both matches every specific tab. Example: on the PressurePipe tab, an
                    // attribute of type PressureFitting only loses its sheet column, while one of
                    // type Both or PressurePipe is removed everywhere.
                    if (removeFromAllTabs || SelectedTabIndex == PressureNetworkWorkSheet.All
                        || (SelectedTabIndex == PressureNetworkWorkSheet.PressureAppurtenance && (resultScope.result.Type == NetworkType.Both || resultScope.result.Type == NetworkType.PressureAppurtenance))
                        || (SelectedTabIndex == PressureNetworkWorkSheet.PressureFitting && (resultScope.result.Type == NetworkType.Both || resultScope.result.Type == NetworkType.PressureFitting))
                        || (SelectedTabIndex == PressureNetworkWorkSheet.PressurePipe && (resultScope.result.Type == NetworkType.Both || resultScope.result.Type == NetworkType.PressurePipe)))
                    {
                        BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK().Remove(resultScope.result);
                        // DataColumnCollection.Remove(string) throws an ArgumentException for a
                        // name the table lacks, hence the Contains check.
                        if (OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Contains(attributeScope.selectedAttributeName))
                        {
                            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Columns.Remove(attributeScope.selectedAttributeName);
                        }
                        RemoveAttributeFromWorksheets(attributeScope.selectedAttributeName);
                    }
                }
            }
        }

        /// <summary>
        /// Scans header row 0 across the used columns and returns the first cell whose text
        /// matches, compared after ToUpper so case is ignored. Cells with no value never match. The
        /// header argument must not be null, since ToUpper is called on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IRange FindHeaderCell(IWorksheet worksheet, string header)
        {
            for (int i = 0; i < worksheet.UsedRange.ColumnCount; i++)
            {
                if (worksheet.Cells[0, i].Value?.ToString().ToUpper() == header.ToUpper())
                {
                    return worksheet.Cells[0, i];
                }
            }
            return null;
        }

        /// <summary>
        /// For each of the four sheet keys present in the dictionary, removes the entries that the
        /// scope's predicate picks from that sheet's list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveAttributeFromWorksheets(string attributeName)
        {
            hd attributeScope = new hd();
            attributeScope.selectedAttributeName = attributeName;
            // The ContainsKey checks are needed because the dictionary indexer throws
            // KeyNotFoundException for an absent key.
            if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(PressureNetworkWorkSheet.All))
            {
                EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[PressureNetworkWorkSheet.All].RemoveAll(attributeScope.atf);
            }
            if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(PressureNetworkWorkSheet.PressureAppurtenance))
            {
                EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[PressureNetworkWorkSheet.PressureAppurtenance].RemoveAll(attributeScope.atg);
            }
            if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(PressureNetworkWorkSheet.PressureFitting))
            {
                EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[PressureNetworkWorkSheet.PressureFitting].RemoveAll(attributeScope.ath);
            }
            if (EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG().ContainsKey(PressureNetworkWorkSheet.PressurePipe))
            {
                EBCJACPADAJCKFJGPGFBCGLCNEKPIBKABMLG()[PressureNetworkWorkSheet.PressurePipe].RemoveAll(attributeScope.ati);
            }
        }

        /// <summary>
        /// In selected mode, deletes only the selected data rows from the sheet; the DataTable rows
        /// were already handled by DeleteRows. Otherwise it deletes every row below the header and
        /// then clears the DataTable rows that belong to the shown tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteWorksheetRows(bool selectedOnly = true)
        {
            if (selectedOnly)
            {
                if (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection != null)
                {
                    PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().EndEdit();
                    int rowCount = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount;
                    for (int i = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows.RowCount - 1; i >= 0; i--)
                    {
                        if (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Row != 0 && PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Row < rowCount)
                        {
                            // Each delete shifts the rows below it up, so the rows are removed from
                            // the last selected row upwards and the rows still to check keep their
                            // positions.
                            PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Rows[i, 0].EntireRow.Delete();
                        }
                    }
                }
                return;
            }
            PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().EndEdit();
            // Deletes the last used row and then re-reads the used row count, stopping when only
            // the header row is left. Example: 5 used rows → rows 4, 3, 2 and 1 are deleted in
            // turn.
            for (int rowCount = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount; rowCount > 1; rowCount = BEBIDIFMDHBOKPBBLGEBDAOLLJGFHBFCALML().UsedRange.RowCount)
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[rowCount - 1, 0].EntireRow.Delete();
            }
            // On the All tab every table row goes. On a specific tab only the rows of that tab's
            // parts are removed.
            if (SelectedTabIndex == PressureNetworkWorkSheet.All)
            {
                OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Clear();
            }
            else
            {
                DeleteTableRowsForWorksheet(SelectedTabIndex);
            }
            OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
        }

        /// <summary>
        /// Collects the ids of the parts whose type is Both or matches the given tab, builds a
        /// filter string from them and passes it with the table to
        /// Extensions.IFMLBNAICEAPAKNCDOANIMAFDAFAPKPAEHCB. Any other tab value, such as All,
        /// leaves the query null and nothing is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteTableRowsForWorksheet(PressureNetworkWorkSheet worksheet)
        {
            IEnumerable<long> enumerable = null;
            if (worksheet == PressureNetworkWorkSheet.PressureAppurtenance)
            {
                enumerable = from de in GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF()
                             where de.Type == NetworkType.Both || de.Type == NetworkType.PressureAppurtenance
                             select de.NetworkPartId;
            }
            else if (worksheet == PressureNetworkWorkSheet.PressureFitting)
            {
                enumerable = from de in GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF()
                             where de.Type == NetworkType.Both || de.Type == NetworkType.PressureFitting
                             select de.NetworkPartId;
            }
            else if (worksheet == PressureNetworkWorkSheet.PressurePipe)
            {
                enumerable = from de in GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF()
                             where de.Type == NetworkType.Both || de.Type == NetworkType.PressurePipe
                             select de.NetworkPartId;
            }
            // The LINQ query is lazy: Count() runs it once here, and string.Join runs it again
            // below.
            if (enumerable != null && enumerable.Count() > 0)
            {
                // The filter is the list of ids joined by a separator and wrapped in a prefix and
                // a suffix, each produced by the string routine.
                string filter = m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(10470) + string.Join(m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1204), enumerable) + m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(754);
                Extensions.IFMLBNAICEAPAKNCDOANIMAFDAFAPKPAEHCB(OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH, filter);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInsertRowAboveClick(object sender, RoutedEventArgs e)
        {
            InsertRows();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInsertRowBelowClick(object sender, RoutedEventArgs e)
        {
            InsertRows(false);
        }

        /// <summary>
        /// Inserts one new custom part row per selected row, either at the top of the selection or
        /// just below it. Each new part gets a fresh id from DEGNMMBBNBNFMBINDALHDIOBGLLDNOHHFLNI
        /// and is added to the part list, the DataTable and the sheet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InsertRows(bool above = true)
        {
            try
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().GetLock();
                IRange cells = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells;
                for (int i = 0; i < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.RowCount; i++)
                {
                    // Example: a selection covering rows 4 to 6 has Row 4 and RowCount 3, so
                    // "above" inserts three rows at position 4 and "below" inserts three rows at
                    // position 7.
                    int num = (above ? PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Row : (PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.Row + PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().RangeSelection.RowCount));
                    long num2 = DEGNMMBBNBNFMBINDALHDIOBGLLDNOHHFLNI();
                    // Type Both makes the new part count as belonging to each specific tab in the
                    // tab filters above.
                    GHCDMOFFMOIPFMFBNDCGCGPONDJPEAOGGGHF().Add(new PressureNetworkPart
                    {
                        NetworkPartId = num2,
                        IsCustomPart = true,
                        NetworkInformation = new NetworkInfo
                        {
                            NetworkId = 99999L
                        },
                        Type = NetworkType.Both
                    });
                    DataRow dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Find(num2);
                    // Adding a row whose primary key already exists would throw a
                    // ConstraintException, so a row is created only when the id is not found.
                    if (dataRow == null)
                    {
                        dataRow = OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.NewRow();
                        dataRow[0] = num2;
                        OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.Rows.Add(dataRow);
                        OHGLAKJJILDCJKPPIPHCBOPJFGLPHENNKJCH.AcceptChanges();
                    }
                    // Insert shifts the rows below down by one. Clear then removes any values and
                    // formats from the new row before the id, fill and border are set in column 0.
                    cells[num, 0].EntireRow.Insert();
                    cells[num, 0].EntireRow.Clear();
                    cells[num, 0].Value = num2;
                    cells[num, 0].Interior.Color = Color.FromArgb(232, 232, 232);
                    cells[num, 0].Borders.Color = Color.FromArgb(10, 10, 10);
                    cells[num, 0].Borders.Weight = BorderWeight.Hairline;
                    // Starts at column 1 because column 0 holds the id. Each cell is formatted
                    // from the PropertyItem that the extension method returns for it.
                    for (int j = 1; j < PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.UsedRange.ColumnCount; j++)
                    {
                        IRange iRange = PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ActiveWorksheet.Cells[num, j];
                        PropertyItem property = Extension.WorkbookViewExtensions.OPIBJMGFFOBMKKMHIPLECPDIFEFNBIGDEJHE(iRange, PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA(), BNICGPPJIJIAPLAIGEHCALDGJLJLKPOACFMK());
                        Common.KIPNDFOJPICMHMLKHBEOIFBPEICPKBDKFGMF(iRange, property);
                        iRange.HorizontalAlignment = HAlign.Center;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown with their own message, and the finally block still releases
                // the lock.
                base.ExceptionHandler.Show(ex, ex.Message, base.WindowHandle);
            }
            finally
            {
                PPIMGEODCHDFOFFFKIHIPKEGMLJOCBEJKGNA().ReleaseLock();
            }
        }
    }
}
