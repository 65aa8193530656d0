/*
 * Drives the subassembly grids of the setup form. It rebuilds the mapped subassembly list as a
 * filtered, sorted query and handles the subassembly filter box and the column header clicks. The
 * filter box shows a placeholder text when it is empty, and its Enter and Leave handlers swap that
 * placeholder for empty text with the TextChanged handler detached. A text change or a header
 * click reads the four filter controls through the parameterless
 * PopulateAssignmentSubassembliesDataGrid, which lowercases them and turns placeholder or "no
 * filter" values into empty strings. The sort column name and direction are form fields shared by
 * the click handler, the refresh and the header glyph update.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.CIM.Util;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// Rebinds NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC to the rows of
        /// BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL that pass FilterMappedSubRow with the four filter
        /// strings. Rows are ordered by the property behind the column whose name is stored in
        /// NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, in the direction set by
        /// KIALEDCOKLPDLFDFJOPCLJAECBHKDDKKLOMKP. Each branch assigns the query and returns at
        /// once. If the stored name matches none of the tested columns, no branch runs and the
        /// DataSource keeps its previous value.
        /// </summary>
        private void PopulateMappedSubassembliesDataGrid(string textBoxFilterText,
                                                         string subassemblyCorridorText,
                                                         string subassemblyBaselineText,
                                                         string subassemblyRegionText)
        {
            // When a sort column is already stored, its header glyph is reset to none. This method
            // never sets a new glyph.
            if (this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC != null)
            {
                this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC].HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            else
            {
                // On the first call no sort column is stored, so the name of column 3 becomes the
                // default and rows are ordered by srccdr.
                this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC = this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[3].Name;
            }
            // A true flag selects the ascending branches below and false selects the descending
            // ones in the else block. The column tests are the same in both blocks, so a change to
            // one block's column mapping must be repeated in the other.
            if (this.KIALEDCOKLPDLFDFJOPCLJAECBHKDDKKLOKP)
            {
                // Matching is done on column names rather than indexes, so renaming a grid column
                // changes which branch is chosen.
                if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[0].Name))
                {
                    // The LINQ query is deferred, so FilterMappedSubRow and the ordering run when
                    // the data source enumerates it, not when it is assigned here.
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.subname ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[1].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srcrgn ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[2].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srcbsl ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[3].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srccdr ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[4].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srclrc ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[5].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srccls ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[6].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.AssignMethod ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[8].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Fixed_to_CL ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[9].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Exclude_SrcPos_AttributeInNames ascending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[10].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Exclude_ParameterInNames ascending
                        select c;
                    return;
                }
            }
            else
            {
                // Same column-to-property mapping as the ascending block above, with each ordering
                // reversed.
                if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[0].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.subname descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[1].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srcrgn descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[2].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srcbsl descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[3].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srccdr descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[4].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srclrc descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[5].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.srccls descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[6].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.AssignMethod descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[8].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Fixed_to_CL descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[9].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Exclude_SrcPos_AttributeInNames descending
                        select c;
                    return;
                }
                else if (string.Equals(this.NGBFKPODDDHMDBHIAKAPEPGGLJNALPGOMKHC, this.GLNHBFPICBMGGCAPGPNABPGBPJBIDCALKJGB.Columns[10].Name))
                {
                    this.NNLEAJBLGMOEGEKFBNJDJEJOAGIBBPACCPLC.DataSource = 
                        from c in BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        where c.FilterMappedSubRow(textBoxFilterText, subassemblyCorridorText, subassemblyBaselineText, subassemblyRegionText)
                        orderby c.Exclude_ParameterInNames descending
                        select c;
                    return;
                }
            }
        }
        /// <summary>
        /// Empties the subassembly filter box and gives it the focus. Setting Text raises
        /// TextChanged, so the grids refilter with no subassembly pattern.
        /// </summary>
        private void ClearSrcAssmFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text = "";
                // Focus follows the clear, so the Enter handler sees empty text rather than the
                // placeholder and leaves the box empty.
                FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Focus();
            }
            catch (Exception ex)
            {
                Common.LogAndShowError(ex, "Error", this);
            }
        }
        /// <summary>
        /// Refilters every dependent grid after the subassembly filter text changes. It then
        /// restores the sort glyph on the current sort column of
        /// BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB, and any failure is logged and shown to the user.
        /// </summary>
        private void SubassemblyFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The assignment grid is rebuilt first, and then the seven UpdateFilteredGrid
                // methods run in a fixed order.
                PopulateAssignmentSubassembliesDataGrid();
                UpdateFilteredGrid1();
                UpdateFilteredGrid2();
                UpdateFilteredGrid3();
                UpdateFilteredGrid4();
                UpdateFilteredGrid5();
                UpdateFilteredGrid6();
                UpdateFilteredGrid7();
                // A true BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM shows an ascending glyph and false
                // shows a descending one. This matches the direction toggled in
                // DataGrid_CellMouseDown.
                this.BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[this.HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC].HeaderCell.SortGlyphDirection = this.BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception ex)
            {
                Common.LogAndShowError(ex, "Error", this);
            }
        }
        /// <summary>
        /// When the filter box loses focus with only whitespace or nothing in it, the placeholder
        /// text is restored. Any exception is swallowed.
        /// </summary>
        private void AssignmentSubassembliesFilter_Leave(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text))
                {
                    // The handler is detached while the placeholder is written, so writing it does
                    // not trigger a refilter. The parameterless
                    // PopulateAssignmentSubassembliesDataGrid treats the placeholder as an empty
                    // pattern.
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.TextChanged -= new EventHandler(SubassemblyFilter_TextChanged);
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text = MapperStatics.SubassemblyFilterPlaceholderText;
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.TextChanged += new EventHandler(SubassemblyFilter_TextChanged);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// When the box gains focus while showing the placeholder, it is emptied so the user can
        /// type. Any exception is swallowed.
        /// </summary>
        private void AssignmentSubassembliesFilter_Enter(object sender, EventArgs e)
        {
            try
            {
                // Only the exact placeholder string is cleared. Real filter text that the user
                // typed stays in the box.
                if (FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text == MapperStatics.SubassemblyFilterPlaceholderText)
                {
                    // The detach keeps the placeholder-to-empty swap from refiltering, since both
                    // values give the same empty pattern.
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.TextChanged -= new EventHandler(SubassemblyFilter_TextChanged);
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text = "";
                    FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.TextChanged += new EventHandler(SubassemblyFilter_TextChanged);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A mouse press on a header cell of CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH flips the sort
        /// direction, stores the clicked column as the sort column and rebuilds the assignment
        /// grid.
        /// </summary>
        private void DataGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                var column = CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.Columns[e.ColumnIndex];
                // A RowIndex below zero marks the header row. Presses on data cells and on button
                // columns are ignored, so button columns never become sort keys.
                if (e.RowIndex < 0 && column.CellType != typeof(DataGridViewButtonCell))
                {
                    // The direction flips on every header press, even when a different column is
                    // pressed. For example, if the flag is true and a new header is pressed, the
                    // flag becomes false and that column sorts descending.
                    if (this.BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM)
                    {
                        this.BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM = false;
                    }
                    else
                    {
                        this.BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM = true;
                    }
                    // The clicked column's name is stored and later used to index the columns of
                    // BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB. A name missing from that grid throws,
                    // and the catch below logs the error.
                    this.HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC = column.Name;
                    PopulateAssignmentSubassembliesDataGrid();
                    // The glyph is set after the repopulate call and before the view update.
                    this.BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[this.HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC].HeaderCell.SortGlyphDirection = this.BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM ? SortOrder.Ascending : SortOrder.Descending;
                    UpdateAssignmentSubassembliesView();
                }
            }
            catch (Exception ex)
            {
                Common.LogAndShowError(ex, "Error", this);
            }
        }
        /// <summary>
        /// Reads the subassembly, corridor, baseline and region filter controls and passes them,
        /// lowercased, to the four-string overload.
        /// </summary>
        private void PopulateAssignmentSubassembliesDataGrid()
        {
            // The placeholder text counts as no pattern. For example, an untouched box gives an
            // empty rgxpatt, while typing "Lane" gives "lane".
            string rgxpatt = "";
            if (!this.FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text.Equals(MapperStatics.SubassemblyFilterPlaceholderText))
                rgxpatt = this.FIOHGBGENEKCHNBEDMGGCCJKBIMGHAEBCKCM.Text.ToLower();
            // The corridor text is lowercased as it stands, with no check for a "no filter" entry.
            string corridorfilter = this.JNNCJHMKLKMJLFICLMJKGOHEDEMMKBDGEGCJ.Text.ToLower();
            string baselinefilter = "";
            // A baseline selection equal to MapperStatics.NoBaselineFilter becomes an empty
            // string. The region filter below uses MapperStatics.NoRegionFilter in the same way.
            if (!this.GLMGCDJDAAEBJDHAGBFGHEJHNPKFCBGKNKAA.Text.Equals(MapperStatics.NoBaselineFilter))
                baselinefilter = this.GLMGCDJDAAEBJDHAGBFGHEJHNPKFCBGKNKAA.Text.ToLower();
            string regionfilter = "";
            if (!this.IJEBNJBMMCCGCMBMIOJJCHBMOBPNJHDJADPE.Text.Equals(MapperStatics.NoRegionFilter))
                regionfilter = this.IJEBNJBMMCCGCMBMIOJJCHBMOBPNJHDJADPE.Text.ToLower();
            PopulateAssignmentSubassembliesDataGrid(rgxpatt, corridorfilter, baselinefilter, regionfilter);
        }
    }
}
