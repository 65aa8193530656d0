/*
 * Filters and sorts the subassembly target rows shown in the setup form, and connects the search
 * box and the column headers to that work. The search box, corridor box, baseline selection and
 * region selection are each lowercased into a filter string. The search placeholder and the two
 * no-filter sentinels become empty strings, which match every row. A header click flips a shared
 * direction flag and records the clicked column's name before the filter is re-applied; the flag
 * and name then set that header's sort glyph. Enter and Leave swap the placeholder in and out of
 * the search box with its TextChanged handler detached, so the swap does not re-run the filter.
 */
using Autodesk.Aec.ApplicationServices;
using Autodesk.Aec.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.CorridorMapper
{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// Builds the grid's data source by filtering and then sorting in one pass. Each filter
        /// lowercases the field and uses Contains, so an empty filter string matches every row.
        /// The baseline and region filters test the row's own baseline and region. If the sort
        /// column name matches none of the compared column names, no branch runs and the data
        /// source stays as it was.
        /// </summary>
        void FilterAndSortSubassemblyTargets(string filterText, string filterCorridor, string filterBaseline, string filterRegion)
        {
            // When HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC is null, the name of column 3 becomes the
            // sort key. Otherwise the glyph on the column it names is cleared first. No branch in
            // this method sets a new glyph, so after the call that header shows none until
            // something else sets it.
            if(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC != null)
                BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC].HeaderCell.SortGlyphDirection = SortOrder.None;
            else
                HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC = BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[3].Name;

            // BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM picks the direction: true uses OrderBy and
            // false uses OrderByDescending, over the same four Where clauses. Branches exist for
            // columns 0 to 6 and 8 to 10, matched by Name in that order. A row whose
            // SubAssemblyLayout or its Corridor is null passes the corridor, baseline and region
            // clauses whatever the filters hold, so only filterText can drop it, and only when
            // SubAssemblyName is non-null. The corridor clause tests SubAssemblyLayout.Corridor,
            // while the corridor sort key reads the row's own Corridor. The result is a deferred
            // LINQ query over BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL, evaluated whenever it is
            // enumerated.
            if (BEJFCMPHCBCOPFLJBOKHMOCEPCCNCMCPNKEM)
            {
                //sort ascending
                if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[0].Name))
                {
                    //subName
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.SubAssemblyName);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[1].Name))
                {
                    //layout name
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.LayoutName);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[2].Name))
                {
                    //corridor
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.Corridor?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[3].Name))
                {
                    //baseline
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                         .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.Baseline?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[4].Name))
                {
                    //region
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.BaselineRegion?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[5].Name))
                {
                    //station
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.Station);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[6].Name))
                {
                    //method
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.AssignmentMethod);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[8].Name))
                {
                    //target target
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.TargetTo);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[9].Name))
                {
                    //target selected
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.Selected);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[10].Name))
                {
                    //target station
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderBy(d => d.TargetStation);
                }
            }
            else
            {
                // These branches mirror the ascending ones with OrderByDescending. Keys read
                // through ?. are null when Corridor, Baseline or BaselineRegion is missing, and
                // the default string comparer ranks null below any string. Rows with such null
                // keys therefore come first when ascending and last here. Both sorts are stable.
                // For example, Station values 10, 25, 25 come out as 25, 25, 10 here, with the two
                // 25 rows kept in their source order.
                if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[0].Name))
                {
                    //subName
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.SubAssemblyName);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[1].Name))
                {
                    //layout name
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.LayoutName);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[2].Name))
                {
                    //corridor
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.Corridor?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[3].Name))
                {
                    //baseline
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                         .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.Baseline?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[4].Name))
                {
                    //region
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.BaselineRegion?.Name);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[5].Name))
                {
                    //station
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.Station);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[6].Name))
                {
                    //method
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.AssignmentMethod);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[8].Name))
                {
                    //target target
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.TargetTo);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[9].Name))
                {
                    //target selected
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.Selected);
                }
                else if (string.Equals(HNABFJAPJDNCFDJDPOJFGJLDIHFADGLPKNDC, BFAIFODMJODFDLEFKFLACAFBBMJDAAKDMHBB.Columns[10].Name))
                {
                    //target station
                    CHMGHHJNJJBENEFEPEHCKNOFFCBFBECBPJHG.DataSource = BJOFHDBDMKMFONPMOMMBAPJNGEFKKLOMNMLL
                        .Where(d => d.SubAssemblyName == null || d.SubAssemblyName.ToLower().Contains(filterText))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Name.ToLower().Contains(filterCorridor))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.Baseline != null && d.Baseline.Name != null && d.Baseline.Name.ToLower().Contains(filterBaseline)))
                        .Where(d => d.SubAssemblyLayout == null || d.SubAssemblyLayout.Corridor == null || d.SubAssemblyLayout.Corridor.Baselines.Count == 0 || (d.BaselineRegion == null || d.BaselineRegion.Name == null || d.BaselineRegion.Name.ToLower().Contains(filterRegion)))
                        .OrderByDescending(d => d.TargetStation);
                }
            }
        }

        /// <summary>
        /// Resets the search box to an empty string and gives it focus, so typing can start again
        /// at once.
        /// </summary>
        void buttonClearSubassemblyFilter_Click(object sender, EventArgs e)
        {
            // Any exception is reported through Common rather than thrown out of the click
            // handler.
            try
            {
                // Assigning an empty string raises TextChanged when the box held text. The filter
                // then re-runs with an empty filterText, which Contains matches for every name.
                GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text = "";
                // Focus raises Enter. The text is now empty, not the placeholder, so the Enter
                // handler leaves it alone.
                GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Focus();
            }
            catch (Exception ex)
            {
                // The exception goes to Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI together with
                // the string returned for the number 13194 and this form. Each handler in this
                // file passes its own number.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13194), this);
            }
        }

        /// <summary>
        /// Runs on every edit of the search box, so each keystroke rebuilds the grid's rows.
        /// </summary>
        void textBoxSubassemblyFilter_TextChanged(object sender, EventArgs e)
        {
            // Exceptions from the filter, the two following calls, or the glyph lookup by column
            // name are reported, and the handler returns without setting the glyph.
            try
            {
                // Sort non button columns
                ApplySubassemblyFilter();
                // These calls run only after ApplySubassemblyFilter has rebuilt the rows. Their
                // effect cannot be seen here.
                MJFGDPFDMAELKIHJABCNPEPAOFMBICNFJEFO();
                // The glyph assignment that follows uses BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI and
                // EIIFIHAGDLMAGKHKLEFJGLHNDCFNJPFEIFGM without changing them, so typing keeps the
                // current sort column and direction.
                FFFLDHBOAMFHJBBHCDABPHMJPEOIJOKNECOA();

                // Apply SortOrder Glyph
                GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns[EIIFIHAGDLMAGKHKLEFJGLHNDCFNJPFEIFGM].HeaderCell.SortGlyphDirection = BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI ? SortOrder.Ascending : SortOrder.Descending;
            }
            catch (Exception ex)
            {
                // Reported with the number 13570, so failures here can be told apart from the
                // clear button and header click handlers.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13570), this);
            }
        }

        /// <summary>
        /// Puts the placeholder back when the search box loses focus while blank.
        /// </summary>
        void textBoxSubassemblyFilter_Leave(object sender, EventArgs e)
        {
            // The catch is empty, so a failure here leaves the box as it is, with no report.
            try
            {
                // IsNullOrWhiteSpace counts a box holding only spaces as blank. For example, "   "
                // is replaced by the placeholder on leaving, and those spaces no longer filter.
                if (string.IsNullOrWhiteSpace(GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text))
                {
                    // The handler is detached so that writing the placeholder does not trigger a
                    // filter pass. ApplySubassemblyFilter would in any case map the placeholder to
                    // an empty filter.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.TextChanged -= textBoxSubassemblyFilter_TextChanged;
                    // The placeholder is plain text in the box, so every reader of Text must
                    // compare against MapperStatics.SubassemblyFilterPlaceholderText, as
                    // ApplySubassemblyFilter and the Enter handler do.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text = MapperStatics.SubassemblyFilterPlaceholderText;
                    // -= removes one subscription and += adds one back. A handler attached once
                    // before stays attached exactly once.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.TextChanged += textBoxSubassemblyFilter_TextChanged;
                }
            }
            catch { }
        }

        /// <summary>
        /// Clears the placeholder when the search box gains focus, so the user types into an empty
        /// box.
        /// </summary>
        void textBoxSubassemblyFilter_Enter(object sender, EventArgs e)
        {
            // Errors here are swallowed, so the placeholder may stay in the box if the swap fails.
            try
            {
                // The comparison is exact and case-sensitive. Text the user typed that equals the
                // placeholder is also cleared on entry.
                if (GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text == MapperStatics.SubassemblyFilterPlaceholderText)
                {
                    // Detached so that clearing the placeholder does not re-run the filter. The
                    // filter would already treat the placeholder as empty, so the rows would not
                    // change.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.TextChanged -= textBoxSubassemblyFilter_TextChanged;
                    // After this the box holds an empty string. Both ApplySubassemblyFilter and
                    // the Leave handler handle that as no filter.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text = "";
                    // Re-attached at once, so the user's next keystroke filters again.
                    GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.TextChanged += textBoxSubassemblyFilter_TextChanged;
                }
            }
            catch { }
        }

        /// <summary>
        /// A header click on CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH sorts by that column. The glyph
        /// is then set on GHMFDDKOOGECINEPJNOIDEJECOECMFCIEMBJ's columns by the same name.
        /// </summary>
        void dataGridViewSubassemblies_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any failure is reported with its own number and leaves the grid as it was at the
            // point of failure.
            try
            {
                // e.ColumnIndex is the index of the clicked header, used to fetch its column and
                // cell type.
                var column = CFCACNFEFOEJBAJCDAHLGJIHKECLKHFDEPJH.Columns[e.ColumnIndex];

                // Button columns are skipped, so clicking their headers neither flips the
                // direction nor changes the sort column.
                if (column.CellType != typeof(DataGridViewButtonCell))
                {
                    // Sort
                    if (BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI)
                        BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI = false;
                    else
                        BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI = true;

                    // The flag flips on every click, even when a different column is clicked. For
                    // example, if column A is sorted ascending and column B's header is clicked, B
                    // is sorted descending. The stored name is later used to find the header that
                    // gets the glyph.
                    EIIFIHAGDLMAGKHKLEFJGLHNDCFNJPFEIFGM = column.Name;
                    // The direction and column are set before this call, so the rebuilt rows and
                    // the glyph set next both reflect this click.
                    ApplySubassemblyFilter();

                    // Apply SortOrder Glyph
                    GHMFHNLMPMPDNEJDEBKGOLHHDNAIPPDHGAOO.Columns[EIIFIHAGDLMAGKHKLEFJGLHNDCFNJPFEIFGM].HeaderCell.SortGlyphDirection = BIGMJGMKCAKJOAEIPNCFCIBCPAEJIEBPHFOI ? SortOrder.Ascending : SortOrder.Descending;
                }
            }
            catch (Exception ex)
            {
                // Reported with the number 13636.
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(13636), this);
            }
        }

        #region Table/Filter Helpers

        /// <summary>
        /// Turns the four filter controls into lowercase strings, with placeholder and sentinel
        /// values mapped to empty strings.
        /// </summary>
        void ApplySubassemblyFilter()
        {
            // Starts empty, so when the box shows the placeholder the name filter matches every
            // row.
            string filterText = "";
            // Exact comparison with the placeholder. Any other text, including whitespace, is
            // lowercased and used as the filter. The rows' names are lowercased the same way, so
            // the match ignores case.
            if (!GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text.Equals(MapperStatics.SubassemblyFilterPlaceholderText))
                filterText = GMNMKKNPKCMJNBEFOGELDFKHDJBLJLOKBBEM.Text.ToLower();
            // The corridor box has no sentinel check: its text is always lowercased and used as
            // the filter. An empty box matches every corridor name.
            string filterCorridor = JNNCJHMKLKMJLFICLMJKGOHEDEMMKBDGEGCJ.Text.ToLower();

            // Starts empty for the same reason as filterText, so selecting the sentinel applies no
            // baseline restriction by name.
            string filterBaseline = "";
            // The baseline sentinel maps to an empty filter. Rows whose baseline is null or
            // has no name are still dropped by the baseline clause.
            if (!GLMGCDJDAAEBJDHAGBFGHEJHNPKFCBGKNKAA.Text.Equals(MapperStatics.NoBaselineFilter))
                filterBaseline = GLMGCDJDAAEBJDHAGBFGHEJHNPKFCBGKNKAA.Text.ToLower();


            // The region sentinel maps to an empty filter. Unlike the baseline clause, the region
            // clause lets rows with a missing region or region name pass.
            string filterRegion = "";
            // The comparison with MapperStatics.NoRegionFilter is exact. Any other selection is
            // lowercased and matched as a substring of the row's region name.
            if (!IJEBNJBMMCCGCMBMIOJJCHBMOBPNJHDJADPE.Text.Equals(MapperStatics.NoRegionFilter))
                filterRegion = IJEBNJBMMCCGCMBMIOJJCHBMOBPNJHDJADPE.Text.ToLower();

            // The four strings are passed in the order text, corridor, baseline, region. The
            // grid's sort column and direction are not passed here.
            GHMFDDKOOGECINEPJNOIDEJECOECMFCIEMBJ(filterText, filterCorridor, filterBaseline, filterRegion);
        }
        #endregion
    }
}
