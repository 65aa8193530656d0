/*
 * Keeps sets of Revit views that are tied to spreadsheet segments in the document's extensible
 * storage, and handles loading, upgrading, saving and renaming them. Loading starts in
 * GetScheduleXLViews, which calls GetOLEViews to read the current XML record (ScheduleXLData) or,
 * failing that, the older legacy schemas. LoadOLEViews then rebinds each set's stored names and
 * unique ids to views from GetDocDrafts and drops sets that end up with no views. Drafting views
 * flagged by the indicator parameter are then merged in, grouped by their name once prefix, suffix
 * and trailing numbers are stripped. Saving rewrites the whole list and, when asked to commit,
 * erases both legacy schemas so later loads cannot pick up stale entries.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using TELBEZO.Revit.ExtensibleStorageTools;
using SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class ScheduleXL
    {
        #region Dirty



        /// <summary>
        /// Assigns the new name to the in-memory set before the comparison, so the set is renamed
        /// even when the name is unchanged and no storage work happens. Otherwise the member views
        /// are renamed and the set is re-stored under the old name's slot, all inside one
        /// transaction group, which Assimilate turns into a single undo step.
        /// </summary>
        internal static void RenameScheduleXLViewSet(Document doc, ScheduleXLView set, string newName)
        {
            // Declared outside the using block so the catch can roll it back. If the failure
            // happens before the group exists, RollBack throws on null, and the empty catch
            // absorbs that.
            TransactionGroup transGroup = null;
            // Raised for the whole operation and lowered again after the try/catch on both the
            // success and the error path.
            App.IgnoreChanges = true;
            try
            {
                string oldName = set.Name;
                set.Name = newName;
                if (!String.Equals(oldName, newName))
                {
                    using (transGroup = new TransactionGroup(doc))
                    {
                        transGroup.Start("Scheduler - rename set");
                        using (Transaction t = new Transaction(doc))
                        {
                            if (t.Start("Scheduler - rename set") == TransactionStatus.Started)
                            {
                                // Post-incremented inside the call, so views are numbered from 1.
                                // With three views, they get 1, 2 and 3, each alongside a total of
                                // 3.
                                int index = 1;
                                foreach (ScheduleXLRevitViewData vi in set.Views)
                                {
                                    View rView = doc.GetElement(vi.GetScheduleElementId()) as View;
                                    string viewName = GetScheduleXLViewName(newName, set.GraphicsOptions, index++, set.GetViewCount());
                                    RenameScheduleXLView(rView, viewName);
                                }
                                t.Commit();
                            }
                        }
                        // Runs after the rename transaction has committed but still inside the
                        // group. oldName lets StoreScheduleXLViewSets find and replace the stored
                        // entry that has the same view type.
                        StoreScheduleXLViewSets(doc, set, (int)set.ViewType, oldName);
                        transGroup.Assimilate();
                    }
                }
            }
            catch (Exception e)
            {
                try
                {
                    transGroup.RollBack();
                }
                catch
                {

                }
                Common.ShowErrorWindow(e, "Scheduler - OLE - RenameScheduleXLSet", null);
            }
            App.IgnoreChanges = false;
        }
        /// <summary>
        /// True only when the view is non-null, has the indicator parameter, and that parameter
        /// reads exactly 1. A missing parameter or any other value gives false.
        /// </summary>
        static bool IsDrawingView(ViewDrafting v)
        {
            Parameter oleIndicatorParameter = null;
            if (v != null)
                oleIndicatorParameter = v.get_Parameter(OleIndicatorParameter);
            return oleIndicatorParameter != null && oleIndicatorParameter.AsInteger() == 1;
        }



        /// <summary>
        /// Starts from the stored sets and then adds every flagged drafting view, grouping views by
        /// their stripped name without regard to case. A name with no stored set gets a new set
        /// that uses the current graphics options. On any exception the error window is shown and
        /// whatever list was built so far is returned, which is empty if GetOLEViews itself failed.
        /// </summary>
        internal static List<ScheduleXLView> GetScheduleXLViews(Document doc, bool updateTableStatus)
        {
            List<ScheduleXLView> views = new List<ScheduleXLView>();
            try
            {
                views = GetOLEViews(doc, updateTableStatus);
                List<ViewDrafting> drafts = new FilteredElementCollector(doc).OfClass(typeof(ViewDrafting)).Cast<ViewDrafting>().Where(v => IsDrawingView(v)).ToList();
                if (drafts.Count > 0)
                {
                    // Loaded once, and only when at least one flagged drafting view exists.
                    GraphicsOptions gfxOptions = GraphicsOptions.Load();
                    foreach (ViewDrafting vd in drafts)
                    {
                        string viewSetName = GetOLEViewName(vd.Name, gfxOptions.NamePrefix, gfxOptions.NameSuffix);

                        ScheduleXLView view = views.FirstOrDefault(v => String.Equals(v.Name, viewSetName, StringComparison.InvariantCultureIgnoreCase));

                        if (view == null)
                        {
                            view = new ScheduleXLView(viewSetName, gfxOptions);
                            views.Add(view);
                        }
                        view.AddRevitView(vd);
                    }
                }
            }
            catch (Exception e)
            {
                Common.ShowErrorWindow(e, "Scheduler - OLE - GetOLESets", null);
            }
            return views;
        }



        /// <summary>
        /// Strips in a fixed order: a trailing integer after CopyNumberSeparator, then one leading
        /// prefix, then one trailing suffix, then a trailing integer after SectionNumberSeparator.
        /// The expected shape is therefore prefix + base + section number + suffix + copy number.
        /// An empty prefix or suffix leaves the name unchanged at that step.
        /// </summary>
        internal static string GetOLEViewName(string text, string prefix, string suffix)
        {
            string name = RemovePrefixOrSuffixFromString(text, CopyNumberSeparator);

            if (name.StartsWith(prefix))
            {
                name = name.Substring(prefix.Length);
            }
            if (name.EndsWith(suffix))
            {
                name = name.Substring(0, name.Length - suffix.Length);
            }

            return RemovePrefixOrSuffixFromString(name, SectionNumberSeparator);
        }
        /// <summary>
        /// Storage is read first. LoadOLEViews then checks the version and resolves the stored sets
        /// against views in the model.
        /// </summary>
        internal static List<ScheduleXLView> GetOLEViews(Document doc, bool updateTableStatus)
        {
            // Load the views from the Document storage
            Int32 version;
            List<ScheduleXLView> views;
            LoadOLEViewsSchema(doc, out version, out views);

            return LoadOLEViews(doc, updateTableStatus, version, views);


        }
        /// <summary>
        /// When the stored version is newer than StorageVersion, shows a warning and returns an
        /// empty list. Otherwise, each set without a Views list is rebuilt from its parallel
        /// ViewNames, ViewUniqueIds and ViewElementIds lists, which must each hold at least
        /// ViewNames.Count entries. Every set, legacy or not, is then passed through
        /// LoadLegacyViesIntoSchedule.
        /// </summary>
        static List<ScheduleXLView> LoadOLEViews(Document doc, bool updateTableStatus, int version, List<ScheduleXLView> views)
        {
            List<ScheduleXLView> result = new List<ScheduleXLView>();
            if (version <= StorageVersion)
            {
                if (views != null)
                {
                    // We need the list of all user schedules in the model, doesn't matter what their 
                    // categories are, since ScheduleXL can move any of the views to any schedule
                    List<View> schedules = GetDocDrafts(doc);

                    foreach (ScheduleXLView item in views)
                    {
                        if (item.Views == null || item.Views.Count == 0)
                        {
                            // Upgrade any legacy data to the new format - load views that were saved in the old format.
                            item.InitializeForLoad();
                            for (int i = 0; i < item.ViewNames.Count; i++)
                            {
                                item.AddRevitView(item.ViewNames[i], item.ViewUniqueIds[i], item.ViewElementIds[i]);
                            }
                        }

                        // An entry equal to one already kept, by ScheduleXLView's own equality, is
                        // skipped.
                        if (!result.Contains(item))
                        {
                            LoadLegacyViesIntoSchedule(item, schedules);

                            // Sets whose views all vanished from the model are dropped, so
                            // SaveScheduleXLViews will not write them back.
                            if (item.GetViewCount() > 0)
                            {
                                if (updateTableStatus)
                                    UpdateStatus(item);
                                result.Add(item);
                            }
                        }
                    }
                }

            }
            else
            {
                TaskDialog td = new TaskDialog("Warning - Drawing copies from a newer version");
                td.MainInstruction = "Table Manager has found drawing copies that were stored from a later version of Cove.Tool.SchedulerXL. Please upgrade your installation to the latest version. "
                                    + "Using an older version of Scheduler XL against drawing copies from newer versions of Scheduler XL could cause data loss, and therefore is not recommended or supported.";
                td.MainContent = "\n\nClick the Table Mgmt wrench to visit the Account Management window to update.";
                td.Show();
            }
            return result;
        }
        /// <summary>
        /// Convenience overload that fetches the candidate views from the document itself.
        /// </summary>
        private static void LoadLegacyViesIntoSchedule(ScheduleXLView set, Document doc)
        {
            LoadLegacyViesIntoSchedule(set, GetDocDrafts(doc));
        }
        /// <summary>
        /// For each stored position, looks for a view by name first and by unique id second, so a
        /// view that was renamed in Revit is still found. Positions with no match are discarded.
        /// For example, with stored views A, B and C where B was deleted, the set is rebuilt with A
        /// and C. The loop indexes ViewNames and ViewUniqueIds up to GetViewCount() - 1, so both
        /// lists must be at least that long.
        /// </summary>
        private static void LoadLegacyViesIntoSchedule(ScheduleXLView set, List<View> schedules)
        {
            List<View> foundViews = new List<View>();

            // Walks the stored names from last to first, inserting each match at the front, so
            // foundViews keeps the stored order, and that is the order in which they are re-added
            // after InitializeForLoad.
            int index = set.GetViewCount() - 1;
            while (index > -1)
            {
                View view = schedules.FirstOrDefault(s => s.Name == set.ViewNames[index])
                             ?? schedules.FirstOrDefault(s => s.UniqueId == set.ViewUniqueIds[index]);
                if (view != null)
                {
                    foundViews.Insert(0, view);
                }

                index--;
            }

            set.InitializeForLoad();
            foreach (View view in foundViews)
            {
                set.AddRevitView(view);
            }
        }
        private static void LoadOLEViewsSchema(Document doc, out int version, out List<ScheduleXLView> views)
        {
            // Same add-in id, schema GUID, field GUID, vendor name and access levels as in
            // SaveScheduleXLViews, so load and save address the same storage entity.
            var doccfs = new DocumentStorageFunctions(Common.GetAddinId(), doc, StorageSchemaGuid, StorageFieldGuid,
                "Cove.Tool.ScheduleXL", TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Vendor, TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Vendor);

            version = 0;
            views = new List<ScheduleXLView>();
            if (doccfs.IsDataStoredInDocument(doc))
            {
                // The version comes from the record itself and is checked against StorageVersion
                // later, in LoadOLEViews.
                ScheduleXLData data = doccfs.LoadXMLSerializableObjectFromDocument<ScheduleXLData>(doc);
                views = data.Views;
                version = data.Version;
            }
            else
            {
                views = LoadOLEViewsLegacy(doc);
                version = 2; // Converted when loaded, so it will be saved in the new method
            }
        }
        /// <summary>
        /// Reads the version from the legacy schema and returns an empty list if that version is
        /// newer than StorageVersion. Otherwise it starts from the oldest delimited format
        /// (GetOLEViewsLegacy) and appends one set for each XML string in the views field.
        /// </summary>
        private static List<ScheduleXLView> LoadOLEViewsLegacy(Document doc)
        {
            List<ScheduleXLView> schedules = new List<ScheduleXLView>();
            Schema schema;
            schema = LoadOLESchema();
            Int32 version;
            version = RevitExtensibleStorageFunctions.GetPropertyValueFromSchemaEntityInDocument<Int32>(doc, schema, VersionFieldName);
            if (version <= StorageVersion)
            {
                schedules = GetOLEViewsLegacy(doc);
                GetDocDrafts(doc);
                IList<string> items = RevitExtensibleStorageFunctions.GetPropertyValueFromSchemaEntityInDocument<IList<string>>(doc, schema, ViewsFieldName);
                if (items != null && items.Count > 0)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ScheduleXLView));
                    foreach (string item in items)
                    {
                        TextReader reader = new StringReader(item);
                        ScheduleXLView set = (ScheduleXLView)ser.Deserialize(reader);
                        // Fills in defaults that older XML lacks: view type Schedule, and a
                        // worksheet segment built from WorksheetName.
                        if ((ViewType)set.ViewType == ViewType.Undefined)
                            set.ViewType = (int)ViewType.Schedule;
                        if (set.SpreadsheetSegmentProperties == null)
                            set.SpreadsheetSegmentProperties = new SpreadsheetSegmentProperties(set.WorksheetName, SegmentType.Worksheet);
                        if (set.ViewUniqueIds == null)
                            set.ViewUniqueIds = new List<string>();
                        // When no unique ids were saved, the names are copied in, so the parallel
                        // lists line up for the index-based lookups in LoadLegacyViesIntoSchedule.
                        if (set.ViewUniqueIds == null || set.ViewUniqueIds.Count == 0)
                            set.ViewUniqueIds.AddRange(set.ViewNames); // Upgrade older data, which doesn't have UniqueIds

                        schedules.Add(set);
                    }
                }
            }
            return schedules;
        }
        /// <summary>
        /// The status is NotFound unless the file exists. An .xls or .xlsm file is counted as
        /// present without being opened. Any other file is opened with SpreadsheetGear and must
        /// contain the set's segment, and a failure to open gives Unknown. An EditedByUser flag
        /// from the previous status is always carried over.
        /// </summary>
        private static void UpdateStatus(ScheduleXLView view)
        {
            TableStatus tblStatus = TableStatus.NotFound;

            if (File.Exists(view.FilePath))
            {
                bool xlsExists = false;
                string ext = Path.GetExtension(view.FilePath);
                if (String.Equals(ext, ".xls", StringComparison.InvariantCultureIgnoreCase) ||
                    String.Equals(ext, ".xlsm", StringComparison.InvariantCultureIgnoreCase))
                {
                    xlsExists = true;
                }
                else
                {
                    try
                    {
                        IWorkbook xls = Factory.GetWorkbook(view.FilePath);
                        xlsExists = Common.FindWorkSheetFromExistingViewSegment(xls, view.SpreadsheetSegmentProperties, false) != null;
                    }
                    catch
                    {
                        tblStatus = TableStatus.Unknown;
                    }
                }

                if (xlsExists)
                {
                    FileInfo xlsInfo = new FileInfo(view.FilePath);
                    // DateTime.CompareTo returns -1, 0 or 1, so "< 1" means the file was written
                    // no later than the last update. For example, a file written at 10:05 with
                    // LastUpdatedUTC at 10:00 is OutOfDate. SpecifyKind only relabels the stored
                    // time as UTC; it does not convert it.
                    if (xlsInfo.LastWriteTimeUtc.CompareTo(DateTime.SpecifyKind(view.LastUpdatedUTC, DateTimeKind.Utc)) < 1)
                        tblStatus = TableStatus.UpToDate;
                    else
                        tblStatus = TableStatus.OutOfDate;

                }
            }
            if (view.TableStatus.HasFlag(TableStatus.EditedByUser))
                tblStatus = tblStatus | TableStatus.EditedByUser;
            view.TableStatus = tblStatus;
        }
        /// <summary>
        /// Parses the oldest format: a single string in the managed-content schema, read only when
        /// its version parses as an integer no greater than 1. Entries are split by EntrySeparator
        /// and fields by ValueSeparator. Entries with fewer than nine fields are skipped, and only
        /// the first entry for a given name is used. Bad numbers or dates throw, because nothing
        /// here catches them.
        /// </summary>
        private static List<ScheduleXLView> GetOLEViewsLegacy(Document doc)
        {
            List<ScheduleXLView> views = new List<ScheduleXLView>();
            List<ViewSchedule> schedules = GetDocSchedules(doc);
            Schema schema = GetManagedContentSchema();
            int version;
            if (schema != null
                && int.TryParse(RevitExtensibleStorageFunctions.GetPropertyValueFromSchemaEntityInDocument<string>(doc, schema, VersionFieldName), out version)
                && version <= 1)
            {
                GraphicsOptions gfxOptions = GraphicsOptions.Load();
                string data = RevitExtensibleStorageFunctions.GetPropertyValueFromSchemaEntityInDocument<string>(doc, schema, ViewsFieldName);
                if (!String.IsNullOrWhiteSpace(data))
                {
                    string[] entries = data.Split(new char[] { EntrySeparator });
                    if (entries.Length != 0)
                    {
                        foreach (string entry in entries)
                        {
                            string[] values = entry.Split(new char[] { ValueSeparator });
                            if (values.Length > 8)
                            {
                                // Field layout: 0 name, 1 file path, 2 worksheet, 3 columns per
                                // table, 4 rows per column, 5 last update, 6 stored flag, 7
                                // edited-by-user flag, and 8 onward the element ids of the
                                // schedules.
                                string name = values[0];
                                ScheduleXLView view = views.FirstOrDefault(v => v.Name == name);
                                if (view == null)
                                {
                                    string filePath = values[1];
                                    string worksheetName = values[2];
                                    int columnsPerTable = Convert.ToInt32(values[3]);
                                    int rowsPerColumn = Convert.ToInt32(values[4]);
                                    DateTime lastUpdatedUtc = DateTime.SpecifyKind(DateTime.Parse(values[5]), DateTimeKind.Utc);
                                    bool storedFlag = Convert.ToBoolean(values[6]);
                                    bool editedByUser = Convert.ToBoolean(values[7]);
                                    TableStatus tblStatus = TableStatus.NotFound;
                                    if (editedByUser)
                                        tblStatus = tblStatus | TableStatus.EditedByUser;

                                    GraphicsOptions options = gfxOptions.Clone();
                                    // Multiple tables are enabled if either count is positive. For
                                    // example, columns 2 and rows 0 give MultipleTables with "2"
                                    // and "0", while 0 and 0 turn it off and set both fields to
                                    // empty strings.
                                    options.MultipleTables = columnsPerTable > 0 || rowsPerColumn > 0;
                                    if (options.MultipleTables)
                                    {
                                        options.ColumnsPerTable = columnsPerTable.ToString();
                                        options.RowsPerColumn = rowsPerColumn.ToString();
                                    }
                                    else
                                    {
                                        options.ColumnsPerTable = String.Empty;
                                        options.RowsPerColumn = String.Empty;
                                    }

                                    view = new ScheduleXLView(name, filePath, new SpreadsheetSegmentProperties(worksheetName, SegmentType.Worksheet), options, ViewType.Schedule, lastUpdatedUtc, storedFlag, tblStatus);
                                    // Ids that no longer match a schedule in the model are
                                    // skipped, and a set left with no schedules is not returned.
                                    for (int i = 8; i < values.Length; i++)
                                    {
                                        ElementId elementId = new ElementId(int.Parse(values[i]));
                                        ViewSchedule schedule = schedules.FirstOrDefault(s => s.Id == elementId);
                                        if (schedule != null)
                                            view.AddRevitView(schedule);
                                    }

                                    if (view.GetViewCount() > 0)
                                        views.Add(view);
                                }
                            }
                        }
                    }
                }
            }
            return views;
        }
        /// <summary>
        /// Writes a full replacement record at StorageVersion, leaving out old drafting-view sets
        /// and empty sets. Callers must therefore pass every set they want kept. When commit is
        /// true, both legacy schemas are then erased in a separate transaction. Any failure in that
        /// step is swallowed, and the new record is already written by then.
        /// </summary>
        internal static void SaveScheduleXLViews(Document doc, List<ScheduleXLView> views, bool commit)
        {
            ScheduleXLData data = new ScheduleXLData();
            data.Version = StorageVersion;
            data.Views = new List<ScheduleXLView>();
            foreach (ScheduleXLView view in views)
            {
                if (!view.IsOldDraftingView && view.GetViewCount() > 0)
                    data.Views.Add(view);
            }
            DocumentStorageFunctions doccfs = new DocumentStorageFunctions(Common.GetAddinId(), doc, StorageSchemaGuid,
                StorageFieldGuid, "Cove.Tool.ScheduleXL", TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Vendor, TELBEZO.Revit.ExtensibleStorageTools.AccessLevel.Vendor);

            doccfs.SaveXMLSerializableObjectToDocument(doc, data, null, true);
            Transaction t = null;
            try
            {
                if (commit)
                {
                    // Clear the data from the old legacy formats, so the next loading doesn't show
                    // the Views from the legacy save.

                    using (t = new Transaction(doc))
                    {
                        if (t.Start("Scheduler - Delete OLE") == TransactionStatus.Started)
                        {


                            Schema s = LoadOLESchema();
                            if (s != null)
                            {
                                try
                                {
                                    Schema.EraseSchemaAndAllEntities(s, false);
                                }
                                catch
                                {
                                }
                            }

                            s = GetManagedContentSchema();
                            if (s != null)
                            {
                                try
                                {
                                    Schema.EraseSchemaAndAllEntities(s, false);
                                }
                                catch
                                {
                                }
                            }
                            t.Commit();
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Reloads every stored set without refreshing table status. It removes the first set whose
        /// name matches originalName exactly (case-sensitive) and whose view type matches, appends
        /// the given set, and saves everything with legacy cleanup. If no set matches, as for a new
        /// set, the set is simply added.
        /// </summary>
        internal static void StoreScheduleXLViewSets(Document doc, ScheduleXLView view, int viewType, string originalName)
        {
            int objViewType = viewType;
            string origName = originalName;
            List<ScheduleXLView> views = GetScheduleXLViews(doc, false);

            ScheduleXLView search = views.FirstOrDefault(s => s.Name == origName && (int)s.ViewType == objViewType);
            if (search != null)
            {
                views.Remove(search);
            }
            views.Add(view);
            SaveScheduleXLViews(doc, views, true);
        }

        /// <summary>
        /// Splits text with pattern as a regular expression, rejoins every piece except the last
        /// using the pattern text, and keeps the last piece only when it does not parse as an
        /// integer after trimming. With pattern "#", "Doors#Level#2" becomes "Doors#Level",
        /// "Doors#A" stays unchanged, and text without a match is returned as is. Empty text gives
        /// an empty string.
        /// </summary>
        static string RemovePrefixOrSuffixFromString(string text, string pattern)
        {
            string cKName = "";
            string[] cKNameArr = Regex.Split(text, pattern);
            if (cKNameArr.Length > 0)
                cKName = cKNameArr[0];

            if (cKNameArr.Length > 1)
            {
                for (int i = 1; i < cKNameArr.Length - 1; i++)
                {
                    cKName = cKName + pattern + cKNameArr[i];
                }
                int addEnd;
                if (!int.TryParse(cKNameArr[cKNameArr.Length - 1].Trim(), out addEnd))
                {
                    cKName = cKName + pattern + cKNameArr[cKNameArr.Length - 1];
                }
            }
            return cKName;
        }
        #endregion
        #region Clean


        /// <summary>
        /// Returns every ViewSchedule element in the document. The oldest-format loader resolves
        /// stored element ids against this list.
        /// </summary>
        internal static List<ViewSchedule> GetDocSchedules(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule)).Cast<ViewSchedule>().ToList();

        }

        /// <summary>
        /// Looks up the schema by LegacySchemaGuid; callers check for a null result before erasing
        /// it.
        /// </summary>
        static Schema LoadOLESchema()
        {
            return RevitExtensibleStorageFunctions.GetSchema(LegacySchemaGuid);
        }
        /// <summary>
        /// Looks up the schema by ManagedContentSchemaGuid; callers check for a null result before
        /// using it.
        /// </summary>
        static Schema GetManagedContentSchema()
        {
            return RevitExtensibleStorageFunctions.GetSchema(ManagedContentSchemaGuid);
        }
        /// <summary>
        /// Returns false when another view of the requested type already reduces to newName through
        /// GetOLEViewName, ignoring case, and true otherwise. The search is skipped when this is a
        /// rename that keeps the same name (ignoring case) and the same type. For example, renaming
        /// "Doors" to "doors" returns true without looking at any views.
        /// </summary>
        internal static bool CheckCommercialOrAcademicLimitReached(Document doc, string newName, string oldName, ViewType viewType, ViewType setViewType, string namePrefix, string nameSuffix)
        {
            List<View> views = GetDocDrafts(doc);

            if (String.IsNullOrEmpty(oldName) || !String.Equals(oldName, newName, StringComparison.InvariantCultureIgnoreCase) || setViewType != viewType)
            {
                View existing = views.FirstOrDefault(v => v.ViewType == viewType
                    && String.Equals(GetOLEViewName(v.Name, namePrefix, nameSuffix), newName, StringComparison.InvariantCultureIgnoreCase));
                if (existing != null)
                    return false;
            }

            return true;
        }


        // We are using drafting views now for OLE, so this will catch all, and then just don't
        // include ones with the param
        static List<ViewDrafting> GetOLEDrafts(Document doc)
        {
            // Unlike the query in GetScheduleXLViews, this applies no indicator-parameter filter
            // and returns every drafting view.
            FilteredElementCollector schedules = new FilteredElementCollector(doc);
            return schedules.OfClass(typeof(ViewDrafting))
                                                .Cast<ViewDrafting>().ToList();
        }

        #endregion
    }
}
