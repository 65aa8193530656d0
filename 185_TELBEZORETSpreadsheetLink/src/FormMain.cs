/*
 * Fills this form's parameter list view and four filter combo boxes for a chosen category or
 * schedule. Parameter definitions come from dashboard data tables or, for schedules, from the
 * schedule's schedulable fields and the family instances in Common.AllFamilyInstances. The
 * identify methods add ListViewItems tagged with ParameterItem objects to
 * NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC. The schedule path also stores a
 * MultiCategoryScheduleParameters entry in _multiCategoryScheduleParameters, which
 * LoadFilterParameters later reads, so for a schedule the identify step must run first.
 * RestoreSelectedParameters and AddScheduleFieldParameters then move matching entries out of that
 * list, either into NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG or through AddParameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TELBEZO.RET.SuiteSettingsDAL;
using RC = TELBEZO.RET.SpreadsheetLink.Properties.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Diagnostics;
using TELBEZO.Revit.DashboardData;
using System.Xml.Linq;
using TELBEZO.Analytics.Client;
using TELBEZO.Products.Data;
using TELBEZO.Client.Shared;
using Autodesk.Revit.DB.Electrical;
using Form = System.Windows.Forms.Form;
using Color = System.Drawing.Color;
namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class FormMain : Form
    {
        /// <summary>
        /// Rebuilds the four filter combo boxes from scratch with identical contents. Every box
        /// first gets an empty entry so a filter can be left unset, and a null category leaves only
        /// that entry.
        /// </summary>
        private void LoadFilterParameters(CategoryItem categoryItem)
        {
            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Clear();
            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Clear();
            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Clear();
            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Clear();
            IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(string.Empty);
            BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(string.Empty);
            MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(string.Empty);
            LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(string.Empty);
            if (categoryItem == null)
            {
                return;
            }

            List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow> list;
            // Schedule categories read their choices from the MultiCategoryScheduleParameters
            // entry stored for this category id. SingleOrDefault needs at most one entry per id,
            // which IdentifyMultiCategoryScheduleParameters keeps by adding only when the id is
            // absent.
            if (categoryItem.IsSchedule)
            {
                using (var enumerator = (from p in this._multiCategoryScheduleParameters
                                         where p.CategoryId == categoryItem.Id
                                         select p).SingleOrDefault<MultiCategoryScheduleParameters>().Values.Values.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        
                        // text is the type label shown in brackets after the parameter name.
                        string text = null;

                        // A data type accepted by Category.IsBuiltInCategory takes the enum name
                        // of ParameterType row 17. Any other type takes its SpecTypeId row's
                        // legacy enum name when one exists, else that row's display name. Any
                        // exception during the lookup is swallowed and leaves text null.
                        try
                        {
                            ForgeTypeId forgeTypeId = enumerator.Current.Parameter.Definition.GetDataType();
                            if (Category.IsBuiltInCategory(forgeTypeId))
                            {
                                text = Common.DashboardDS.ParameterType.FindByID(17).EnumName;
                            }
                            else
                            {
                                TELBEZO.Revit.DashboardData.DashboardDS.SpecTypeIdRow specTypeIdRow = Common.DashboardDS.SpecTypeId.FindBySpecTypeId(forgeTypeId);
                                if (!specTypeIdRow.IsLegacyParameterTypeEnumValueNull())
                                {
                                    text = specTypeIdRow.ParameterTypeRow.EnumName;
                                }
                                else
                                {
                                    text = specTypeIdRow.DisplayName;
                                }
                            }
                        }
                        catch
                        {
                        }
                        
                        // Falls back to "Unknown" so every entry still gets a label.
                        if (text == null)
                        {
                            text = "Unknown";
                        }

                        // One ComboBoxItem instance is shared by all four boxes and carries the
                        // schedule parameter object. A parameter named Width with label Length
                        // displays as "Width (Length)".
                        ComboBoxItem comboBoxItem = new ComboBoxItem(string.Format("{0} ({1})", enumerator.Current.Parameter.Definition.Name, text), enumerator.Current);
                        IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(comboBoxItem);
                        BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(comboBoxItem);
                        MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(comboBoxItem);
                        LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(comboBoxItem);
                    }
                    // Returning here keeps schedule categories out of the project-data path below.
                    return;
                }
            }

            // Other categories take their parameter definitions from the project data set built
            // for this category item.
            var dashboardDS = ProjectDataFunctions.GetProjectData(categoryItem);
            

            // list records the rows already shown, so each name appears once. The first row with a
            // name wins, and later rows with that name are skipped even if their type differs.
            list = new List<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow>();
            using (IEnumerator<TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow> enumerator2 = dashboardDS.ProjectFamilyParameterDefinition.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    //required for capture
                    TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow eachPropertyRow = enumerator2.Current;
                    // string.Equals here is ordinal and case-sensitive, so "Mark" and "mark" both
                    // get entries.
                    if (!list.Any((TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow s) => s.Name.Equals(eachPropertyRow.Name)))
                    {
                        string text2 = null;
                        // The label comes from the ParameterType enum name first. When that is
                        // null or throws, it comes from the SpecTypeId row: its display name,
                        // replaced by its legacy enum name when one exists.
                        if (!eachPropertyRow.IsParameterTypeIDNull())
                        {
                            try
                            {
                                text2 = eachPropertyRow.ParameterTypeRow.EnumName;
                            }
                            catch
                            {
                            }
                        }
                        
                        if (text2 == null && !eachPropertyRow.IsSpecTypeIdTypeIdNull())
                        {
                            try
                            {
                                text2 = eachPropertyRow.SpecTypeIdRow.DisplayName;
                                if (!eachPropertyRow.SpecTypeIdRow.IsLegacyParameterTypeEnumValueNull())
                                {
                                    text2 = eachPropertyRow.SpecTypeIdRow.ParameterTypeRow.EnumName;
                                }
                            }
                            catch
                            {
                            }
                        }
                        if (text2 == null)
                        {
                            text2 = "Unknown";
                        }
                        // Same display format as the schedule path, but the item carries the
                        // definition row. The row is added to list only after the boxes, so the
                        // duplicate check sees it from the next row on.
                        ComboBoxItem comboBoxItem2 = new ComboBoxItem(string.Format("{0} ({1})", eachPropertyRow.Name, text2), eachPropertyRow);
                        IDLOKLDGKNDBIJCIIHKICCMMDAFECNLNLLGJ.Items.Add(comboBoxItem2);
                        BIEJBHLPHLAODMIAFEJHMDOBIDIHOMKKOIDM.Items.Add(comboBoxItem2);
                        MCMHNNKMKMONIDLPAKKJCGEBOJNMANJNNJAP.Items.Add(comboBoxItem2);
                        LJPPFAEAKHOCEEHGFLPHNOPDFHHJJFPBEOJG.Items.Add(comboBoxItem2);
                        list.Add(eachPropertyRow);
                    }
                }
            }
        }
        /// <summary>
        /// Appends one list view entry per field of the key schedule's definition, light green with
        /// black text, and adds the matching ParameterItem to parameterItems. The list is passed by
        /// ref so a null argument can be replaced with a new list. Throws for a null category, a
        /// category that is not a key schedule, or one without a schedule definition.
        /// </summary>
        private void IdentifyKeyScheduleParameters(CategoryItem categoryItem, ref List<ParameterItem> parameterItems)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageCategoryItemNull);
            }
            if (categoryItem.IsKeySchedule == false||categoryItem.GetScheduleDefinitionOrNull()==null)
            {
                throw new Exception(RC.ErrorMessageCouldNotFindProjectScheduleForCategory);
            }
            if (parameterItems == null)
            {
                parameterItems = new List<ParameterItem>();
            }
            // The definition is fetched again here; the check above guarantees it was non-null a
            // moment earlier.
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleFieldRow projectScheduleFieldRow in categoryItem.GetScheduleDefinitionOrNull().GetProjectScheduleFieldRows())
            {
                ParameterItem parameterItem = new ParameterItem(projectScheduleFieldRow, categoryItem);
                ListViewItem listViewItem = new ListViewItem
                {
                    Text = projectScheduleFieldRow.FieldName,
                    Tag = parameterItem,
                    BackColor = Color.LightGreen,
                    ForeColor = Color.Black
                };
                NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(listViewItem);
                parameterItems.Add(parameterItem);
            }
        }
        /// <summary>
        /// Adds the available parameters of a category to the list view and to parameterItems,
        /// creating the list when null. Key schedules are rejected and go through
        /// IdentifyKeyScheduleParameters instead. Schedules are expanded from their schedulable
        /// fields, and other categories from the family parameter definition table. Column width is
        /// refit once, after all entries are added.
        /// </summary>
        private void IdentifyCategoryParameters(CategoryItem categoryItem, ref List<ParameterItem> parameterItems)
        {
            if (categoryItem == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageCategoryItemNull);
            }
            if (categoryItem.IsKeySchedule == true)
            {
                throw new Exception(RC.ErrorMessageCantUseKeySchedulesWithFamilyDefinitionTableProperties);
            }
            if (parameterItems == null)
            {
                parameterItems = new List<ParameterItem>();
            }

            if (categoryItem.IsSchedule)
            {
                Autodesk.Revit.DB.ViewSchedule viewSchedule = Common.GetViewSchedule(categoryItem.Id);
                // Starts empty and is filled by the callee with parameter id to field name pairs;
                // it also keeps a repeated field from being listed twice.
                Dictionary<Autodesk.Revit.DB.ElementId, string> elementIDList = new Dictionary<Autodesk.Revit.DB.ElementId, string>();
                Autodesk.Revit.DB.ScheduleDefinition scheduleDefinition = viewSchedule.Definition;
                IdentifyMultiCategoryScheduleParameters(categoryItem, parameterItems, elementIDList, scheduleDefinition, viewSchedule);
            }
            else
            {
                foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectFamilyParameterDefinitionRow projectFamilyParameterDefinitionRow in FamilyParameterDefinitionTableFunctions.AvailableParametersViaCategoryItem(categoryItem))
                {
                    ParameterItem parameterItem = new ParameterItem(projectFamilyParameterDefinitionRow, categoryItem);
                    ListViewItem listViewItem = new ListViewItem
                    {
                        Text = projectFamilyParameterDefinitionRow.Name,
                        Tag = parameterItem
                    };
                    // Light green marks instance or family parameters, and only rows that are
                    // neither get light blue.
                    Color backColor = Color.LightGreen;
                    if (!projectFamilyParameterDefinitionRow.IsInstance && !projectFamilyParameterDefinitionRow.IsFamily)
                    {
                        backColor = Color.LightBlue;
                    }
                    listViewItem.BackColor = backColor;
                    // A virtual parameter is greyed only when ParameterFunctions reports its value
                    // cannot be set; otherwise it keeps the default text colour.
                    if (projectFamilyParameterDefinitionRow.IsVirtual == true)
                    {
                        if (!ParameterFunctions.CanSetVaueOnVirtualParameter(projectFamilyParameterDefinitionRow))
                        {
                            listViewItem.ForeColor = Color.DarkSlateGray;
                        }
                    }
                    else
                    {
                        // Rows with StorageTypeID 4 are greyed, except two specific built-in
                        // parameter ids that stay black. The schedule path below gives the same
                        // two ids the same exception.
                        if (projectFamilyParameterDefinitionRow.StorageTypeID == 4)
                        {
                            listViewItem.ForeColor = Color.DarkSlateGray;
                            if (projectFamilyParameterDefinitionRow.IsBuiltIn&&(projectFamilyParameterDefinitionRow.BuiltInParameterID==-1005176|| projectFamilyParameterDefinitionRow.BuiltInParameterID==-1005199))
                            {
                                listViewItem.ForeColor = Color.Black;
                            }
                        }
                        else
                        {
                            // All remaining rows are black when writable and grey when read-only.
                            listViewItem.ForeColor = ((!projectFamilyParameterDefinitionRow.IsReadOnly) ? Color.Black : Color.DarkSlateGray);
                        }
                    }
                    NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(listViewItem);
                    parameterItems.Add(parameterItem);
                }
            }
            UpdateColumnWidth(NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC);
        }
        /// <summary>
        /// Lists one entry per distinct instance or type schedulable field. It also collects the
        /// matching Revit parameters from every family instance into a
        /// MultiCategoryScheduleParameters stored for LoadFilterParameters. fieldNames is shared
        /// with the caller: ids already in it are skipped, and each added id is recorded with its
        /// field name.
        /// </summary>
        private void IdentifyMultiCategoryScheduleParameters(CategoryItem categoryItem, List<ParameterItem> parameterItems, Dictionary<ElementId, string> fieldNames, ScheduleDefinition scheduleDefinition, ViewSchedule viewSchedule)
        {
            MultiCategoryScheduleParameters multiCategoryScheduleParameters = new MultiCategoryScheduleParameters(categoryItem.Id);
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            List<FamilyInstance> ledFamilyInstancesList = Common.AllFamilyInstances;
            
            foreach (SchedulableField schedulableField in scheduleDefinition.GetSchedulableFields())
            {
                Autodesk.Revit.DB.ElementId parameterId = schedulableField.ParameterId;
                // Schedulable fields of any other ScheduleFieldType are skipped.
                if (!fieldNames.ContainsKey(parameterId) && (schedulableField.FieldType == ScheduleFieldType.Instance || schedulableField.FieldType == ScheduleFieldType.ElementType))
                {
                    bool flag = schedulableField.FieldType == ScheduleFieldType.Instance;
                    // Type fields always pass. An instance field passes unless its id resolves to
                    // a ParameterElement whose definition is not visible, so ids that resolve to
                    // nothing or to other element kinds pass as well.
                    if ((!flag) || !(Common.GetElement(Common.Document, parameterId) is ParameterElement parameterElement) || parameterElement.GetDefinition().Visible)
                    {
                        ParameterItem parameterItem = new ParameterItem(schedulableField, categoryItem);
                        ListViewItem listViewItem = new ListViewItem
                        {
                            Text = parameterItem.Name,
                            Tag = parameterItem,
                            BackColor = Color.LightGreen
                        }
                        ;
                        // Type-level fields get a light blue background, as in the family table
                        // path.
                        if (!flag)
                        {
                            listViewItem.BackColor = Color.LightBlue;
                        }
                        // The first parameter found sets the text colour, and every non-null one
                        // is registered for filtering. Built-in lookups can return nulls, which
                        // the loop below filters out.
                        List<Autodesk.Revit.DB.Parameter> list = GetParameters(parameterId, flag, ledFamilyInstancesList);
                        
                        Autodesk.Revit.DB.Parameter parameter = null;
                        if (list != null && list.Count > 0)
                        {
                            parameter = list[0];
                            foreach (Autodesk.Revit.DB.Parameter parameter2 in list)
                            {
                                if (parameter2 != null)
                                {
                                    multiCategoryScheduleParameters.Add(parameter2, schedulableField);
                                }
                            }
                        }
                        // When no instance yields the parameter, the entry keeps the default text
                        // colour.
                        if (parameter != null)
                        {
                            // Element id valued parameters are greyed, except the same two
                            // built-in ids as in IdentifyCategoryParameters; other parameters
                            // follow IsReadOnly.
                            if (parameter.StorageType == Autodesk.Revit.DB.StorageType.ElementId)
                            {
                                listViewItem.ForeColor = Color.DarkSlateGray;
                                if (parameterId.IntegerValue == -1005176 || parameterId.IntegerValue == -1005199)
                                {
                                    listViewItem.ForeColor = Color.Black;
                                }
                            }
                            else
                            {
                                listViewItem.ForeColor = ((((Autodesk.Revit.DB.APIObject)parameter).IsReadOnly == false) ? Color.Black : Color.DarkSlateGray);
                            }
                        }
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Add(listViewItem);
                        parameterItems.Add(parameterItem);
                        // Cannot collide, because ids already present were filtered out by the
                        // check above.
                        fieldNames.Add(parameterId, schedulableField.GetName(Common.Document));
                    }
                }
            }
            stopwatch.Stop();
            // Only the first collection per category id is kept. A later call for the same
            // category builds a fresh set and drops it, so filters keep the values from the first
            // call.
            if (!this._multiCategoryScheduleParameters.Any(p => p.CategoryId == multiCategoryScheduleParameters.CategoryId))
            {
                this._multiCategoryScheduleParameters.Add(multiCategoryScheduleParameters);
            }
        }
    
       
        /// <summary>
        /// Collects Parameter objects with the given id from the family instances. Ids below -1 are
        /// cast to BuiltInParameter, and each non-null instance adds one result, which may be null.
        /// For other ids the scan searches instance parameters or, for type fields, the symbol's
        /// parameters. It stops at the first instance whose set holds the id.
        /// </summary>
        private static List<Autodesk.Revit.DB.Parameter> GetParameters(Autodesk.Revit.DB.ElementId parameterId, bool isInstance, List<FamilyInstance> familyInstances)
        {
            if (parameterId == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageScheduleFieldElementIDNull);
            }
            if (familyInstances == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageLedFamilyInstancesListNull);
            }
            List<Autodesk.Revit.DB.Parameter> list = new List<Autodesk.Revit.DB.Parameter>();
            foreach (FamilyInstance familyInstance in familyInstances)
            {
                bool flag = false;
                // -1 is the integer value of ElementId.InvalidElementId, so only ids below it are
                // cast to a BuiltInParameter.
                if (familyInstance != null && parameterId.IntegerValue < -1)
                {
                    Autodesk.Revit.DB.Parameter parameter = familyInstance.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)parameterId.IntegerValue);
                    // HasValue is tested so that an instance parameter that exists but holds
                    // nothing falls back to the type's parameter.
                    if (parameter == null || !parameter.HasValue)
                    {
                        parameter = familyInstance.Symbol.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)parameterId.IntegerValue);
                    }
                    list.Add(parameter);
                }
                else if (isInstance)
                {
                    Autodesk.Revit.DB.ParameterSet parameters = familyInstance.Parameters;
                    ParameterMap parametersMap = familyInstance.ParametersMap;
                    foreach (Autodesk.Revit.DB.Parameter parameter2 in parameters)
                    {
                        if (parameter2.Id == parameterId)
                        {
                            list.Add(parameter2);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                    // A match found only in ParametersMap is added without setting flag, so the
                    // scan goes on to later instances and can add further entries.
                    foreach (Autodesk.Revit.DB.Parameter parameter3 in parametersMap)
                    {
                        if (parameter3.Id == parameterId)
                        {
                            list.Add(parameter3);
                            break;
                        }
                    }
                    if (!flag)
                    {
                        continue;
                    }
                    break;
                }
                else
                {
                    // Type fields are looked up on the instance's symbol, and the first instance
                    // whose symbol has the id ends the scan.
                    foreach (Autodesk.Revit.DB.Parameter parameter4 in familyInstance.Symbol.Parameters)
                    {
                        if (parameter4.Id == parameterId)
                        {
                            list.Add(parameter4);
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        break;
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Returns the first parameter with the given id across the instances, or null when none
        /// has it or the list is empty. For built-in ids the instance is tried before its symbol,
        /// with no HasValue check, and the scan moves on only when both are null. For other ids
        /// each instance is searched in order: symbol parameters, then instance parameters, then
        /// ParametersMap.
        /// </summary>
        private static Autodesk.Revit.DB.Parameter GetParameter(Autodesk.Revit.DB.ElementId parameterId, List<FamilyInstance> familyInstances)
        {
            if (parameterId == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageScheduleFieldElementIDNull);
            }
            if (familyInstances == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageLedFamilyInstancesListNull);
            }
            Autodesk.Revit.DB.Parameter parameter = null;
            foreach (FamilyInstance familyInstance in familyInstances)
            {
                if (familyInstance != null && parameterId.IntegerValue < -1)
                {
                    parameter = familyInstance.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)parameterId.IntegerValue);
                    if (parameter == null)
                    {
                        parameter = familyInstance.Symbol.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)parameterId.IntegerValue);
                    }
                    if (parameter == null)
                    {
                        continue;
                    }
                    break;
                }
                else
                {
                    Autodesk.Revit.DB.ParameterSet parameters = familyInstance.Symbol.Parameters;
                    Autodesk.Revit.DB.ParameterSet parameters2 = familyInstance.Parameters;
                    ParameterMap parametersMap = familyInstance.ParametersMap;
                    foreach (Autodesk.Revit.DB.Parameter parameter2 in parameters)
                    {
                        if (parameter2.Id == parameterId)
                        {
                            parameter = parameter2;
                            break;
                        }
                    }
                    if (parameter != null)
                    {
                        break;
                    }
                    foreach (Autodesk.Revit.DB.Parameter parameter3 in parameters2)
                    {
                        if (parameter3.Id == parameterId)
                        {
                            parameter = parameter3;
                            break;
                        }
                    }
                    if (parameter != null)
                    {
                        break;
                    }
                    foreach (Autodesk.Revit.DB.Parameter parameter4 in parametersMap)
                    {
                        if (parameter4.Id == parameterId)
                        {
                            parameter = parameter4;
                            break;
                        }
                    }
                    if (parameter != null)
                    {
                        break;
                    }
                }
            }
            return parameter;
        }
        /// <summary>
        /// Reapplies saved selections for a category. For each saved ParameterRow, list entries
        /// with the same name (current-culture, case-sensitive) and the same instance flag get the
        /// saved calculated flag and formula. A checked clone then moves into
        /// NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.
        /// </summary>
        private void RestoreSelectedParameters(UserSettings2DS.CategoryRow categoryRow)
        {
            if (categoryRow == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageCategoryRowNull);
            }

            foreach (UserSettings2DS.ParameterRow parameterRow2 in categoryRow.GetParameterRows())
            {
                foreach (object obj in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ListViewItem listViewItem = (ListViewItem)obj;
                    ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItem);
                    if (parameterItem.Name.Equals(parameterRow2.Name, StringComparison.CurrentCulture) && parameterItem.IsInstanceParameter == parameterRow2.IsInstance)
                    {
                        parameterItem.SetIsCalculatedParameter(parameterRow2.IsCalculated);
                        // A null saved formula leaves the ParameterItem's existing formula
                        // unchanged.
                        if (!parameterRow2.IsFormulaNull())
                        {
                            parameterItem.Formula = parameterRow2.Formula;
                        }
                        // A clone is added because a WinForms ListViewItem can belong to only one
                        // ListView at a time. Its checked state comes from the ParameterItem
                        // rather than the original item.
                        ListViewItem listViewItem2 = (ListViewItem)listViewItem.Clone();
                        listViewItem2.Checked = parameterItem.IsChecked();
                        // For a multi-category schedule the entry moves only while the schedule
                        // still has a field whose parameter id equals the item's ID. A saved
                        // parameter whose field has since left the schedule stays in the available
                        // list.
                        if (!Common.IsMultiCategoryScheduleElement(categoryRow.ElementID))
                        {
                            NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add(listViewItem2);
                            NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(listViewItem);
                        }
                        else if (Common.GetScheduleFields(categoryRow.ElementID).Where((ScheduleField f) => f.ParameterId.IntegerValue == parameterItem.ID).FirstOrDefault<ScheduleField>() != null)
                        {
                            NJJKNGCDFKLDBPMCKNKJEIMGFIJNOEMALNIG.Items.Add(listViewItem2);
                            NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(listViewItem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves list entries that match the schedule definition's fields onto the category's
        /// worksheet through AddParameter. The worksheet is looked up in the active workbook first.
        /// If it is missing, SpecifyProjectParameterNames is asked for one, and when that also
        /// returns null an exception naming the schedule is thrown.
        /// </summary>
        private void AddScheduleFieldParameters(TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleDefinitionRow scheduleDefinitionRow, CategoryItem categoryItem, UserSettings2DS userSettings)
        {
            if (scheduleDefinitionRow == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageProjectScheduleDefinitionRowNull);
            }
            if (categoryItem == null)
            {
                throw new ArgumentNullException(RC.ErrorMessageCategoryItemNull);
            }
            SpreadsheetGear.IWorksheet worksheet = SpreadsheetFunctions.GetWorksheetForCategoryItem(categoryItem, Common.FormSpreadsheet.GetActiveWorkbook());
            if (worksheet == null)
            {
                worksheet = SpecifyProjectParameterNames(categoryItem, userSettings);
                if (worksheet == null)
                {
                    throw new Exception(string.Format(RC.WorksheetNameNotFound, scheduleDefinitionRow.Name));
                }
            }
            foreach (TELBEZO.Revit.DashboardData.DashboardDS.ProjectScheduleFieldRow projectScheduleFieldRow in scheduleDefinitionRow.GetProjectScheduleFieldRows())
            {
                foreach (object obj in NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items)
                {
                    ListViewItem listViewItem = (ListViewItem)obj;
                    ParameterItem parameterItem = ParameterItemFunctions.GetParameterItem(listViewItem);
                    // Names are matched under the current culture. Three field names also accept a
                    // fixed alias under the invariant culture: field "Assembly Mark" matches an
                    // entry named "__Schedulable Field for Assembly: Mark".
                    bool flag = parameterItem.Name.Equals(projectScheduleFieldRow.FieldName, StringComparison.CurrentCulture);
                    if (projectScheduleFieldRow.FieldName.Equals("Area", StringComparison.InvariantCulture) && parameterItem.Name.Equals("__Schedulable Field for Area: Area", StringComparison.InvariantCulture))
                    {
                        flag = true;
                    }
                    if (projectScheduleFieldRow.FieldName.Equals("Volume", StringComparison.InvariantCulture) && parameterItem.Name.Equals("__Schedulable Field for Volume: Volume", StringComparison.InvariantCulture))
                    {
                        flag = true;
                    }
                    if (projectScheduleFieldRow.FieldName.Equals("Assembly Mark", StringComparison.InvariantCulture) && parameterItem.Name.Equals("__Schedulable Field for Assembly: Mark", StringComparison.InvariantCulture))
                    {
                        flag = true;
                    }
                    if (flag)
                    {
                        // The break moves on to the next field once a match is handed to
                        // AddParameter, so each field moves at most one entry. Enumeration stops
                        // right after the entry is removed from the collection being walked.
                        AddParameter(listViewItem, worksheet, userSettings, false,null);
                        NCGIBNOEALJNLHAENLNAJFEFOCIHFHKOFBFC.Items.Remove(listViewItem);
                        break;
                    }
                }
            }
        }
    }
}
