/*
 * Fills the form's four parameter comboboxes and the list view
 * NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC for a chosen category item, then moves list items already
 * chosen by user settings or by a schedule out of that list. Key schedules, multi-category
 * schedules and ordinary categories each take their own path: key schedules read schedule field
 * rows, multi-category schedules walk the schedule's schedulable fields and look the parameters up
 * on the model's family instances, and other categories read family parameter definition rows.
 * Every list entry carries its ParameterItem in the ListViewItem Tag, which later methods read
 * back through ParameterItemFunctions. AddMCSFields stores what it collects in
 * _multiCategoryScheduleParameters, and PopulateComboBoxes reads it back for the same schedule, so
 * AddMCSFields must run for that schedule first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Diagnostics;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Revit.DashboardDataFactory;
using RDS = TELBEZO.Revit.DashboardData.DashboardDS;
using TELBEZO.Client.Shared;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initializes the comboboxes at the top of the UI.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void PopulateComboBoxes(CategoryItem categoryItem)
        {
            // Every call clears all four boxes and then adds a leading empty entry to each, so
            // even a null category leaves one blank choice in every box.
            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Clear();
            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Clear();
            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Clear();
            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Clear();

            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(string.Empty);
            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(string.Empty);
            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(string.Empty);
            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(string.Empty);
            if (categoryItem == null)
                return;
            

            // The multi-category path reads the parameters that AddMCSFields collected for this
            // schedule. SingleOrDefault expects one matching entry, and its result is dereferenced
            // straight away, so that entry must already exist.
            if (categoryItem.IsMultiCategorySchedule())
            {
                foreach (ParameterValue pv in _multiCategoryScheduleParameters.Where(m => m.MultiCategorySchedule.Equals(categoryItem.MultiCategorySchedule)).SingleOrDefault().SPLNystore.Values)
                {
                    ParameterType type = pv.Parameter.Definition.ParameterType;
                    // The label is the parameter name with its Revit ParameterType in parentheses.
                    // For example, a length parameter "Height" shows as "Height (Length)". The
                    // same ComboBoxItem instance is added to all four boxes.
                    ComboBoxItem cb = new ComboBoxItem(string.Format("{0} ({1})", pv.Parameter.Definition.Name, type.ToString()), pv);
                    MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(cb);
                    BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(cb);
                    IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(cb);
                    LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(cb);
                }

                return;
            }
            
            // Definition rows can repeat a name, so l tracks the rows already shown. A row is
            // skipped when an earlier row has the same name (invariant-culture comparison) and the
            // same IsInstance flag. For example, two instance rows named "Mark" give one entry,
            // while an instance "Mark" and a non-instance "Mark" give two.
            DashboardDS ds = ProjectDataFunctions.ReadProjectFamilyParameterDefinitionTable(categoryItem);
            List<DashboardDS.ProjectFamilyParameterDefinitionRow> l = new List<DashboardDS.ProjectFamilyParameterDefinitionRow>(); 
            foreach (DashboardDS.ProjectFamilyParameterDefinitionRow row in ds.ProjectFamilyParameterDefinition)
            {
                if (!l.Any(f => { return f.Name.Equals(row.Name, StringComparison.InvariantCulture) && f.IsInstance == row.IsInstance; }))
                {
                    // The stored integer is cast directly to the Revit ParameterType enum, and it
                    // is used only for the label text.
                    ParameterType type = (ParameterType)row.ParameterTypeID;
                    ComboBoxItem cb = new ComboBoxItem(string.Format("{0} ({1})", row.Name, type.ToString()), row);

                    MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(cb);
                    BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(cb);
                    IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(cb);
                    LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(cb);
                    l.Add(row);
                }
            }
            
        }

        /// <summary>
        /// Initializes the parameter lists on the left and right of the UI by filling the lists with items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeParameterLists(CategoryItem categoryItem, ref List<ParameterItem> parameterItems)
        {
            // Only key schedules are accepted here. Any other item, or one whose KeySchedule()
            // returns null, throws before the list view is touched.
            if (categoryItem == null)
                throw new ArgumentNullException("categoryItem");

            if (!categoryItem.IsKeySchedule || categoryItem.KeySchedule() == null)
                throw new Exception("The category item is not a valid key schedule");

            // The list is passed by ref so that a null list can be replaced with a new one that
            // the caller then sees. Existing entries are kept and new ones are appended.
            if (parameterItems == null)
                parameterItems = new List<ParameterItem>();

            // Each field row of the key schedule becomes one light-green entry with black text.
            // The entry is added both to the list view and to parameterItems, in the same order.
            foreach (DashboardDS.ProjectScheduleFieldRow psfr in categoryItem.KeySchedule().GetProjectScheduleFieldRows())
            {
                ParameterItem pi = new ParameterItem(psfr, categoryItem);
                ListViewItem lvi = new ListViewItem()
                {
                    Text = psfr.FieldName,
                    Tag = pi,
                    BackColor = System.Drawing.Color.LightGreen,
                    ForeColor = System.Drawing.Color.Black,
                };

                NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(lvi);
                parameterItems.Add(pi);
            }
        }

        /// <summary>
        /// Initializes the parameter lists on the left and right of the UI by filling the lists with items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitializeParameterListsNonScheduleViewSchedule(CategoryItem categoryItem, ref List<ParameterItem> parameterItems)
        {
            if (categoryItem == null)
                throw new ArgumentNullException("categoryItem");

            // This is the counterpart for everything except key schedules, so a key schedule
            // throws here.
            if (categoryItem.IsKeySchedule)
                throw new Exception("The category item is a key schedule; How did you get here?");

            if (parameterItems == null)
                parameterItems = new List<ParameterItem>();

            if (categoryItem.IsMultiCategorySchedule())
            {
                // A multi-category schedule is read from its Revit ViewSchedule. A fresh
                // dictionary is handed to AddMCSFields, which uses it to skip parameter ids
                // already listed during this call.
                ViewSchedule vs = Common.GetViewSchedule(categoryItem.CategoryID());
                Dictionary<ElementId, string> mcsParameterNames = new Dictionary<ElementId, string>();
                ScheduleDefinition sd = vs.Definition;
                AddMCSFields(categoryItem, parameterItems, mcsParameterNames, sd, vs);
            }
            else
            {
                foreach (DashboardDS.ProjectFamilyParameterDefinitionRow row in FamilyParameterDefinitionTableFunctions.GetAllFamilyParameterDefinitionRows(categoryItem))
                {
                    ParameterItem pi = new ParameterItem(row, categoryItem);
                    ListViewItem lvi = new ListViewItem()
                    {
                        Text = row.Name,
                        Tag = pi,
                    };

                    // The background stays light green for rows that are instance or family rows,
                    // and turns light blue for rows that are neither.
                    System.Drawing.Color color = System.Drawing.Color.LightGreen;
                    if (!row.IsInstance && !row.IsFamily)
                    {
                        color = System.Drawing.Color.LightBlue;
                    }
                    
                    lvi.BackColor = color;
                    // Dark slate grey text marks rows that the code treats as not settable:
                    // virtual rows rejected by CanSetVaueOnVirtualParameter, ElementId-stored rows
                    // other than the two listed built-in ids, and read-only rows. Other
                    // non-virtual rows get black text, and virtual rows that can be set keep the
                    // default colour.
                    if (row.IsVirtual)
                    {
                        if(!ParameterFunctions.CanSetVaueOnVirtualParameter(row))
                            lvi.ForeColor = System.Drawing.Color.DarkSlateGray;
                    }
                    else if (row.StorageTypeID == (int)StorageType.ElementId)
                    {
                        lvi.ForeColor = System.Drawing.Color.DarkSlateGray;
                        // These two built-in parameter ids are shown in black even though they
                        // store ElementIds.
                        if (row.IsBuiltIn && (row.BuiltInParameterID == -1005176 || row.BuiltInParameterID == -1005199))
                        {
                            lvi.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                    else
                    {
                        lvi.ForeColor = row.IsReadOnly ? System.Drawing.Color.DarkSlateGray : System.Drawing.Color.Black;
                    }

                    NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(lvi);
                    parameterItems.Add(pi);
                }
            }

            // This runs once for both branches, after all entries have been added.
            AlternateListViewRowsForegroundColors(NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC);
        }

        /// <summary>
        /// Builds one list entry per usable schedulable field of a multi-category schedule. It also
        /// gathers, into a MultiCategoryScheduleParameters for that schedule, the Revit parameters
        /// found for each field on the model's family instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddMCSFields(CategoryItem categoryItem, List<ParameterItem> parameterItems, Dictionary<ElementId, string> mcsParameterNames, ScheduleDefinition sd, ViewSchedule vs)
        {
            MultiCategoryScheduleParameters mcsp = new MultiCategoryScheduleParameters(categoryItem.CategoryID());
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The family-instance list is fetched once and reused by GetMCS for every field.
            List<FamilyInstance> mcsLeftOverInstanceList = Common.ModelFamilyInstances();
            foreach (SchedulableField sf in sd.GetSchedulableFields())
            {
                ElementId pid = sf.ParameterId;
                // A parameter id offered by several schedulable fields is listed only once. The id
                // is recorded at the end of each accepted iteration, and that is also why the
                // Dictionary.Add below cannot hit a duplicate key.
                if (mcsParameterNames.ContainsKey(pid))
                {
                    continue;
                }
                // Only instance and element-type fields are kept. Other schedule field types, such
                // as count or formula fields, are skipped.
                if (sf.FieldType != ScheduleFieldType.ElementType && sf.FieldType != ScheduleFieldType.Instance)
                {
                    continue;
                }
                bool isInstance = sf.FieldType == ScheduleFieldType.Instance;
                if (isInstance)
                {
                    // For an instance field whose id resolves to a ParameterElement, the field is
                    // dropped when its definition is not visible. Ids that do not resolve to a
                    // ParameterElement are kept.
                    Element sFE = Common.Element(Common.Document, sf.ParameterId);
                    if (sFE is ParameterElement)
                    {
                        ParameterElement pe = (ParameterElement)sFE;
                        if (!pe.GetDefinition().Visible)
                        {
                            continue;
                        }
                    }
                }
                ParameterItem pi = new ParameterItem(sf, categoryItem);
                ListViewItem lvi = new ListViewItem()
                {
                    Text = pi.Name,
                    Tag = pi
                };
                // The background starts light green and becomes light blue for element-type
                // fields.
                System.Drawing.Color color = System.Drawing.Color.LightGreen;
                lvi.BackColor = color;
                if (!isInstance)
                {
                    color = System.Drawing.Color.LightBlue;
                }
                lvi.BackColor = color;

                // Every non-null parameter found is registered in mcsp against this field, but
                // only the first one, pl[0], decides the text colour. If nothing is found, the
                // entry keeps the default foreground colour.
                List<Autodesk.Revit.DB.Parameter> pl = GetMCS(pid, isInstance, mcsLeftOverInstanceList);
                Autodesk.Revit.DB.Parameter p = null;
                if (pl != null && pl.Count > 0)
                {
                    p = pl[0];
                    foreach (Autodesk.Revit.DB.Parameter parameter in pl)
                    {
                        if (parameter != null)
                            mcsp.AddParameter(parameter, sf);
                    }
                }
                Autodesk.Revit.DB.Parameter revitParameter = p;
                if (revitParameter != null)
                {
                    if (revitParameter.StorageType == StorageType.ElementId)
                    {
                        lvi.ForeColor = System.Drawing.Color.DarkSlateGray;
                        // The same two built-in ids as in the family-row path are shown in black
                        // despite their ElementId storage.
                        if (pid.IntegerValue == -1005176 || pid.IntegerValue == -1005199)
                        {
                            lvi.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                    else
                    {
                        lvi.ForeColor = revitParameter.IsReadOnly ? System.Drawing.Color.DarkSlateGray : System.Drawing.Color.Black;
                    }
                }

                NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(lvi);
                parameterItems.Add(pi);
                // The key is the parameter id, and the stored value is the field's display name in
                // the current document.
                mcsParameterNames.Add(pid, sf.GetName(Common.Document));
            }
            sw.Stop();
            // mcsp is stored only when there is no entry yet for this schedule. A repeated call
            // for the same schedule therefore keeps the first collected set, and
            // PopulateComboBoxes keeps reading that set.
            if (!_multiCategoryScheduleParameters.Any(m => m.MultiCategorySchedule.Equals(categoryItem.MultiCategorySchedule)))
            {
                _multiCategoryScheduleParameters.Add(mcsp);
            }
        }

        /// <summary>
        /// Gathers the Revit parameters with id pId from the given instances. Ids below -1 are cast
        /// to BuiltInParameter values and read directly; other ids are matched by comparing
        /// Parameter.Id while walking parameter sets. Returns an empty list when nothing matches,
        /// which the caller checks through Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<Autodesk.Revit.DB.Parameter> GetMCS(ElementId pId, bool isFieldBased, List<FamilyInstance> mcsLeftOverInstanceList)
        {
            if (pId == null) throw new ArgumentNullException("pId");
            if (mcsLeftOverInstanceList == null) throw new ArgumentNullException("mcsLeftOverInstanceList");

            List<Autodesk.Revit.DB.Parameter> parameters = new List<Autodesk.Revit.DB.Parameter>();

            foreach (FamilyInstance fi in mcsLeftOverInstanceList)
            {
                bool found = false;
                // For a built-in id and a non-null instance, the parameter is read from the
                // instance, and the instance's type (Symbol) is used when it is missing there or
                // has no value. The result, even if null, is appended and the loop moves to the
                // next instance. For example, three instances give three entries, which is why the
                // caller skips nulls.
                if (fi != null && pId.IntegerValue < -1)
                {
                    Autodesk.Revit.DB.Parameter p = fi.get_Parameter((BuiltInParameter)pId.IntegerValue);
                    if (p == null || !p.HasValue)
                    {
                        p = fi.Symbol.get_Parameter((BuiltInParameter)pId.IntegerValue);
                    }
                    parameters.Add(p);
                    continue;
                }
                // An instance field ends this branch with either continue or break, so it never
                // reaches the type-parameter search below. A match in fi.Parameters stops the
                // whole search with that single parameter.
                if (isFieldBased)
                {
                    #region new
                    ParameterSet ps0 = fi.Parameters;
                    ParameterMap pm = fi.ParametersMap;
                    foreach (Autodesk.Revit.DB.Parameter p in ps0)
                    {
                        if (p.Id == pId)
                        {
                            parameters.Add(p);
                            found = true;
                            break;
                        }
                    }
                    if (found)
                        break;
                    foreach (Autodesk.Revit.DB.Parameter p in pm)
                    {
                        if (p.Id == pId)
                        {
                            parameters.Add(p);
                            break;
                        }
                    }
                    if (!found)
                        continue;
                    break;

                    #endregion
                }

                // Element-type fields search the instance's type parameters, and the first
                // instance whose type has a match ends the loop with that one parameter.
                foreach (Autodesk.Revit.DB.Parameter p in fi.Symbol.Parameters)
                {
                    if (p.Id == pId)
                    {
                        parameters.Add(p);
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }

            return parameters;
        }

        /// <summary>
        /// Returns a single parameter instead of a list. For built-in ids (below -1), the first
        /// instance that has the parameter, on itself or else on its type, wins. For other ids,
        /// each instance's type parameters, instance parameters and ParametersMap are searched in
        /// that order, and the first match ends the search. Returns null when no instance matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Autodesk.Revit.DB.Parameter GetMCS2(ElementId pId, List<FamilyInstance> mcsLeftOverInstanceList)
        {
            if (pId == null) throw new ArgumentNullException("pId");
            if (mcsLeftOverInstanceList == null) throw new ArgumentNullException("mcsLeftOverInstanceList");

            Autodesk.Revit.DB.Parameter rp = null;
            foreach (FamilyInstance fi in mcsLeftOverInstanceList)
            {
                if (fi != null && pId.IntegerValue < -1)
                {
                    rp = fi.get_Parameter((BuiltInParameter)pId.IntegerValue);
                    if (rp == null)
                    {
                        rp = fi.Symbol.get_Parameter((BuiltInParameter)pId.IntegerValue);
                    }
                    if (rp == null)
                        continue;
                    break;
                }

                #region new
                ParameterSet ps0 = fi.Symbol.Parameters;
                ParameterSet ps1 = fi.Parameters;
                ParameterMap pm = fi.ParametersMap;
                foreach (Autodesk.Revit.DB.Parameter p in ps0)
                {
                    if (p.Id == pId)
                    {
                        rp = p;
                        break;
                    }
                }
                if (rp != null)
                    break;
                foreach (Autodesk.Revit.DB.Parameter p in ps1)
                {
                    if (p.Id == pId)
                    {
                        rp = p;
                        break;
                    }
                }
                if (rp != null)
                    break;
                foreach (Autodesk.Revit.DB.Parameter p in pm)
                {
                    if (p.Id == pId)
                    {
                        rp = p;
                        break;
                    }
                }
                if (rp != null)
                    break;

                #endregion
            }

            return rp;
        }

        /// <summary>
        /// Applies saved user settings to the list. An entry matches a saved parameter row when the
        /// names are equal (current-culture comparison) and the instance flags agree. The matched
        /// ParameterItem takes the saved calculated flag and, if one was saved, the saved formula.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SelectParametersFromUserSettings(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null)
                throw new ArgumentNullException("categoryRow");

            foreach (UserSettings2DS.ParameterRow pr in categoryRow.GetParameterRows())
            {
                foreach (ListViewItem lvi in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ParameterItem pi = ParameterItemFunctions.ProjectParameterItemfromListViewItem(lvi);
                    if (pi.Name.Equals(pr.Name, StringComparison.CurrentCulture) && pi.IsInstanceParameter == pr.IsInstance)
                    {
                        pi.SetIsCalculatedParameter(pr.IsCalculated);
                        if (!pr.IsFormulaNull())
                            pi.Formula = pr.Formula;
                        // A clone is moved instead of the original, because a WinForms
                        // ListViewItem cannot belong to two ListViews at once. The clone's checked
                        // state comes from the ParameterItem.
                        ListViewItem clone = (ListViewItem)lvi.Clone();
                        clone.Checked = pi.IsChecked();
                        // An element that is not a view schedule moves its matched entry
                        // unconditionally. For a view schedule the entry moves only when a
                        // schedule field with the same parameter name exists; otherwise it stays
                        // in the list, even though its ParameterItem has already taken the saved
                        // settings.
                        if (!Common.IsViewSchedule(categoryRow.ElementID))
                        {
                            NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add(clone);
                            NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(lvi);
                            continue;
                        }
                        ScheduleField s = Common.ScheduleFields(categoryRow.ElementID).Where(f => pi.ParameterName() == f.GetName()).FirstOrDefault();
                        if (s == null)
                        {
                            continue;
                        }
                        NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add(clone);
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// For each field row of the schedule definition, in row order, the first list entry that
        /// matches is written to the worksheet and removed. The break right after Remove stops
        /// enumerating the collection it just changed, so at most one entry moves per field row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SortUserSelectedParameters(RDS.ProjectScheduleDefinitionRow projectScheduleDefinitionRow, CategoryItem categoryItem, UserSettings2DS userSettings)
        {
            if (projectScheduleDefinitionRow == null)
                throw new ArgumentNullException("projectScheduleDefinitionRow");

            if (categoryItem == null)
                throw new ArgumentNullException("categoryItem");

            // If the workbook has no worksheet for this category, NewCategoryViewSchedule is asked
            // to create one. If that also returns null, the method throws and names the schedule.
            SpreadsheetGear.IWorksheet ws = SpreadsheetFunctions.GetWorkSheetFromWorkbookCollection(categoryItem, Common.GetProjectSpecificStaticData().WorksheetName());
            if (ws == null)
            {
                ws = NewCategoryViewSchedule(categoryItem, userSettings);
                if (ws == null)
                    throw new Exception(string.Format("Could not find a valid worksheet for \"{0}\" category instances.", projectScheduleDefinitionRow.Name));
            }

            foreach (RDS.ProjectScheduleFieldRow projectScheduleFieldRow in projectScheduleDefinitionRow.GetProjectScheduleFieldRows())
            {
                foreach (ListViewItem lvi in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ParameterItem pi = ParameterItemFunctions.ProjectParameterItemfromListViewItem(lvi);
                    bool found = pi.Name.Equals(projectScheduleFieldRow.FieldName, StringComparison.CurrentCulture);

                    // Besides exact name matches, three field names also accept a differently
                    // named entry. For example, the field "Type Name" matches an entry named
                    // "Number of Studs".
                    if (projectScheduleFieldRow.FieldName.Equals("Structural Usage", StringComparison.InvariantCulture) && pi.Name.Equals("Structural_Element_Usage", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }
                    if (projectScheduleFieldRow.FieldName.Equals("Illumination Type", StringComparison.InvariantCulture) && pi.Name.Equals("Light_Loss_Factor", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }
                    if (projectScheduleFieldRow.FieldName.Equals("Type Name", StringComparison.InvariantCulture) && pi.Name.Equals("Number of Studs", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }
                    if (found)
                    {
                        // The false and null arguments mark this path as one without a live
                        // ScheduleField.
                        WriteParameterFieldToProjectScheduleDefinitionRows(lvi, ws, userSettings, false, null);
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(lvi);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as SortUserSelectedParameters, but it is driven by the live schedule
        /// fields of the category's schedule, and it passes true plus the field to the writer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SortUserParametersNonScheduleViewSchedule(CategoryItem categoryItem, UserSettings2DS userSettings)
        {
            if (categoryItem == null) throw new ArgumentNullException("categoryItem");

            SpreadsheetGear.IWorksheet ws = SpreadsheetFunctions.GetWorkSheetFromWorkbookCollection(categoryItem, Common.GetProjectSpecificStaticData().WorksheetName());
            if (ws == null)
            {
                ws = NewCategoryViewSchedule(categoryItem, userSettings);
                if (ws == null)
                    throw new Exception(string.Format("Could not find a valid worksheet for \"{0}\" category instances.", categoryItem.Name));
            }

            foreach (ScheduleField scheduleField in Common.ScheduleFields(categoryItem.CategoryID()))
            {
                foreach (ListViewItem lvi in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ParameterItem pi = ParameterItemFunctions.ProjectParameterItemfromListViewItem(lvi);

                    bool found = pi.Name.Equals(scheduleField.GetName(), StringComparison.CurrentCulture);
                    if (scheduleField.GetName().Equals("Structural Usage", StringComparison.InvariantCulture) && pi.Name.Equals("Structural_Element_Usage", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }
                    if (scheduleField.GetName().Equals("Illumination Type", StringComparison.InvariantCulture) && pi.Name.Equals("Light_Loss_Factor", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }
                    if (scheduleField.GetName().Equals("Type Name", StringComparison.InvariantCulture) && pi.Name.Equals("Number of Studs", StringComparison.InvariantCulture))
                    {
                        found = true;
                    }

                    // A name or alias match also needs the ParameterItem's id to equal the field's
                    // parameter id. For example, an entry "Mark" whose id differs from the
                    // schedule field "Mark" stays in the list.
                    if (found && pi.ParameterID() == scheduleField.ParameterId.IntegerValue)
                    {
                        WriteParameterFieldToProjectScheduleDefinitionRows(lvi, ws, userSettings, true, scheduleField);
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(lvi);
                        break;
                    }
                }
            }
        }
    }
}
