/*
 * Holds the data that links Revit elements to spreadsheet-backed view sets, along with small
 * predicate objects used to search lists of those view sets and of Revit views. Each filter class
 * keeps its search values in public fields, which must be set before its match method is used as a
 * predicate, and most of their name comparisons ignore case. ScheduleXLElementData writes a
 * two-field extensible storage entity onto an element so that TryGetElementLink can later recover
 * the linked view id, and both go through GetOrCreateLinkSchema. ScheduleXLView keeps its Revit
 * views in a list ordered by AddViewSorted, and ScheduleXLRevitViewData is the record kept for
 * each of those views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using TELBEZO.Revit.ExtensibleStorageTools;
using TELBEZO.Revit.Shared;

namespace TELBEZO.RET.ScheduleXL
{
    internal partial class ScheduleXL
    {
        private sealed partial class ScheduleFieldFilter
        {
            /// <summary>
            /// The name each schedulable field is compared against, ignoring case.
            /// </summary>
            private const string MatchedFieldName = "FieldName";

            internal bool MatchesFieldName(SchedulableField sf)
            {
                // GetName needs the document, so viewSchedule must be set before this predicate
                // runs.
                return string.Equals(sf.GetName(viewSchedule.Document), MatchedFieldName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// viewId must be set first; an element matches only if it carries a stored link and that
        /// link points to this view.
        /// </summary>
        private sealed class ViewIdFilter
        {
            public ElementId viewId;

            internal bool MatchesViewId(Element e)
            {
                ElementId linkedViewId;
                // On failure TryGetElementLink gives InvalidElementId, but the && short-circuits,
                // so the comparison only runs for a real link.
                return ScheduleXLElementData.TryGetElementLink(e, out linkedViewId) && viewId.Equals(linkedViewId);
            }
        }

        private sealed class OldDraftingViewNameFilter
        {
            public string viewSetName;

            internal bool MatchesOldDraftingViewName(ScheduleXLView v)
            {
                // Only old drafting views match, so a spreadsheet view with the same name is
                // skipped; NonOldDraftingViewNameFilter is the complement.
                return v.IsOldDraftingView && string.Equals(v.Name, viewSetName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class ViewMatchFilter
        {
            public ScheduleXLView view;
            /// <summary>
            /// Selects which entry of view.Views is being looked for; it must be in range for that
            /// list.
            /// </summary>
            public int index;
            public Func<View, bool> uniqueIdOrIdMatch;
            public Func<View, bool> nameAndViewTypeMatch;

            internal bool MatchesUniqueIdOrId(View v)
            {
                // Either key is enough: the UniqueId compared ignoring case, or the stored integer
                // Id against the Revit view's current integer id.
                return string.Equals(v.UniqueId, view.Views[index].UniqueId, StringComparison.InvariantCultureIgnoreCase) || v.Id.IntegerValue == view.Views[index].Id;
            }

            internal bool MatchesNameAndViewType(View v)
            {
                // Fallback match on name, ignoring case, plus the owning view set's type, which is
                // stored as an int and so is compared to the cast ViewType.
                return string.Equals(v.Name, view.Views[index].Name, StringComparison.InvariantCultureIgnoreCase) && view.ViewType == (int)v.ViewType;
            }
        }

        private sealed class NonOldDraftingViewNameFilter
        {
            public string name;

            internal bool MatchesNonOldDraftingName(ScheduleXLView v)
            {
                return !v.IsOldDraftingView && string.Equals(v.Name, name, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class ScheduleIdFilter
        {
            public ElementId elementId;

            internal bool MatchesScheduleId(ViewSchedule v)
            {
                // ElementId equality compares id values, not object references.
                return v.Id.Equals(elementId);
            }
        }

        private sealed class ViewNameTypeFilter
        {
            public string originalViewName;
            public int originalViewType;

            internal bool MatchesNameAndType(ScheduleXLView v)
            {
                // Same name-and-type test that ScheduleXLView.Equals uses.
                return v.MatchesNameAndType(originalViewName, originalViewType);
            }
        }

        private sealed class RenamedViewFilter
        {
            public ViewType newViewType;
            public string namePrefix;
            public string nameSuffix;
            public string newName;

            internal bool MatchesRenamedView(View v)
            {
                // The candidate's current name is passed through TransformViewName with the prefix
                // and suffix, so a view matches when transforming its name would give newName and
                // its type is newViewType.
                return v.ViewType == newViewType && string.Equals(ScheduleXL.TransformViewName(v.Name, namePrefix, nameSuffix), newName, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class ViewTypeNameFilter
        {
            public ViewType viewType;
            public string result;

            internal bool MatchesViewTypeAndName(View view)
            {
                return view.ViewType == viewType && string.Equals(view.Name, result, StringComparison.InvariantCultureIgnoreCase);
            }
        }

        private sealed class ReplacementFilter
        {
            public KeyValuePair<ScheduleXLView, string> replacement;

            internal bool MatchesReplacementKey(ScheduleXLView v)
            {
                // Equals compares name (ignoring case) and view type, so any entry with the same
                // name and type as the key matches, not only the same object.
                return v.Equals(replacement.Key);
            }
        }

        private sealed class CurrentPathFilter
        {
            public string currentPath;

            internal bool MatchesCurrentPath(ScheduleXLView v)
            {
                // Entries with a null or empty path never match, including old drafting views,
                // whose constructor sets an empty path; the stored path is expanded with
                // GetFullPath, so currentPath must already be a full path for a match.
                return !string.IsNullOrEmpty(v.FilePath) && string.Equals(Path.GetFullPath(v.FilePath), currentPath, StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }

    [Serializable]
    public class ScheduleXLData
    {
        public List<ScheduleXLView> Views;
        public int Version;
    }

    /// <summary>
    /// Class for serializing schedule xl data onto a ViewSchedule Element
    /// </summary>     
    internal partial class ScheduleXLElementData
    {
        internal static void StoreElementLink(Element element, ElementId viewId)
        {
            // Convenience overload that resolves the schema first.
            StoreElementLink(GetOrCreateLinkSchema(), element, viewId);            
        }

        /// <summary>
        /// Sets ScheduleXLElementData onto a ViewSchedule Element
        /// </summary>
        /// <param name="schema">The ScheduleXLElementData Schema</param>
        /// <param name="element">Element to set data onto (must be either a ViewSchedule, DraftingView, or View with a sheetId param)</param>
        /// <param name="viewId">View to store the data in (what's in column A/B)</param>
        internal static void StoreElementLink(Schema schema, Element element, ElementId viewId)
        {
            var entity = new Entity(schema);
            // The host element's own id is stored next to the view id; TryGetElementLink later
            // requires it to equal the element it is read from.
            entity.Set(Constants.FIELD_ELEMENT, element.Id);
            entity.Set(Constants.FIELD_VIEW, viewId);
            // SetEntity overwrites any existing entity of this schema on the element, so each
            // element holds at most one link.
            element.SetEntity(entity);
        }

        internal static bool TryGetElementLink(Element element, out ElementId viewId)
        {
            return TryGetElementLink(GetOrCreateLinkSchema(), element, out viewId);
        }

        /// <summary>
        /// Returns the associated viewId for the Element
        /// </summary>
        /// <param name="schema">The ScheduleXLElementData Schema</param>
        /// <param name="element">A ViewSchedule element</param>
        /// <param name="viewId">The resulting associated viewId</param>
        /// <returns>True if the Element is storing viewId in its data, and false otherwise.</returns>
        internal static bool TryGetElementLink(Schema schema, Element element, out ElementId viewId)
        {
            var result = false;

            // Set before any check so callers get InvalidElementId whenever the result is false.
            viewId = ElementId.InvalidElementId;

            var entity = element.GetEntity(schema);

            // An empty SchemaGUID means GetEntity found nothing; the last test rejects an entity
            // whose stored element id differs from its host, so data that ends up on another
            // element counts as no link.
            if (entity!=null && entity.SchemaGUID != new Guid() && entity.Get<ElementId>(Constants.FIELD_ELEMENT).Equals(element.Id))
            {
                result = true;
                viewId = entity.Get<ElementId>(Constants.FIELD_VIEW);
            }

            return result;
        }

        /// <summary>
        /// Returns the Schema for ScheduleXLElementData
        /// </summary>
        /// <returns></returns>
        internal static Schema GetOrCreateLinkSchema()
        {
            // The lookup is by schema name, not by GUID.
            var schema = RevitExtensibleStorageFunctions.GetSchema(Constants.SCHEMA);

            // the schema for ScheduleXLElementData doesn't exist, so build it.
            if (schema == null)
            {
                // Create a new schema
                var schemaBuilder = new SchemaBuilder(Guid.NewGuid());
                schemaBuilder.SetSchemaName(Constants.SCHEMA);
                // Two ElementId fields, the host element and the linked view, matching what
                // StoreElementLink writes.
                schemaBuilder.AddSimpleField(Constants.FIELD_ELEMENT, typeof(ElementId));
                schemaBuilder.AddSimpleField(Constants.FIELD_VIEW, typeof(ElementId));

                schema = schemaBuilder.Finish();
            }

            return schema;
        }
    }

    /// <summary>
    /// Class for serializing a xl views onto a ViewSchedule Element
    /// </summary>  
    [Serializable]
    public partial class ScheduleXLView
    {
        public List<string> ViewNames;
        public List<string> ViewUniqueIds;
        public List<int> ViewElementIds;
        public string Name;
        public string FilePath;
        public string WorksheetName;
        public SpreadsheetSegmentProperties SpreadsheetSegmentProperties;
        public DateTime LastUpdatedUTC;
        public bool AutoUpdate;
        public bool IsOldDraftingView;
        /// <summary>
        /// The int value of Revit's ViewType enum; comparisons cast the Revit value to int.
        /// </summary>
        public int ViewType;
        public TableStatus TableStatus;
        public GraphicsOptions GraphicsOptions;
        /// <summary>
        /// Revit views in this view set, kept in order by AddViewSorted.
        /// </summary>
        public List<ScheduleXLRevitViewData> Views;
        /// <summary>
        /// Inserts at the sorted position: it finds the prefix and suffix the new name shares with
        /// every existing name, ignoring case, so COMPARE can order by the number between them. For
        /// existing Sheet 2 and Sheet 10 and new Sheet 3, start is 6 and end is 0; 3 is not below 2
        /// but is below 10, so it goes in at index 1.
        /// </summary>
        internal void AddViewSorted(string name, string filePath, int id)
        {
            var previousNames = new List<string>();
            previousNames.AddRange(Views.Select(v => v.Name));

            // With an empty list every prefix matches, so start becomes name.Length, end stays 0,
            // and the entry is inserted at index 0.
            var start = 0;
            for (int i = 1; i <= name.Length; i++)
            {
                var subString = name.Substring(0, i).ToLower();
                bool allMatch = true;
                foreach(var previousString in previousNames)
                {
                    // A name shorter than i cannot share that prefix, and this check also keeps
                    // Substring in range.
                    if (i > previousString.Length || !string.Equals(subString, previousString.Substring(0, i).ToLower()))
                    {
                        allMatch = false;
                        break;
                    }
                }

                if (!allMatch)
                {
                    break;
                }
                start = i;
            }

            var end = 0;
            // The suffix cannot overlap the prefix within the new name, but it can within a
            // shorter existing name, which COMPARE guards against.
            for (int i = 1; i <= name.Length - start; i++)
            {
                var subString = name.Substring(name.Length - i, i).ToLower();
                bool allMatch = true;
                foreach(var previousString in previousNames)
                {
                    if (i > previousString.Length || !string.Equals(subString, previousString.Substring(previousString.Length - i, i).ToLower()))
                    {
                        allMatch = false;
                        break;
                    }
                }

                if (!allMatch)
                {
                    break;
                }
                end = i;
            }

            var insertIndex = 0;
            // Stops at the first entry the new name sorts before; entries that compare equal are
            // passed, so the new one goes after them.
            foreach(var view in Views)
            {
                if (COMPARE(name, view.Name, start, end)<0)
                {
                    break;
                }
                ++insertIndex;
            }

            // The second argument is stored as UniqueId; the View overload passes the view's
            // UniqueId there.
            Views.Insert(insertIndex, new ScheduleXLRevitViewData(){ Name = name, UniqueId = filePath, Id = id});                        
        }

        /// <summary>
        /// Compares by the integers between the shared prefix and suffix when both middles parse,
        /// and otherwise by a case-insensitive string compare.
        /// </summary>
        private int COMPARE(string left, string right, int start, int end)
        {
            int leftAsInt;
            int rightAsInt;

            // The length checks prevent a negative Substring length: for existing aa and new aaa,
            // start is 2 and end is 1, so aa leaves 2-2-1 = -1 characters and the string compare
            // is used.
            if (left.Length - start - end >= 0 && right.Length - start - end >= 0 && int.TryParse(left.Substring(start, left.Length - start - end), out leftAsInt) && int.TryParse(right.Substring(start, right.Length - start - end), out rightAsInt))
            {
                if (leftAsInt>rightAsInt)
                {
                    return 1;
                }

                else if (leftAsInt<rightAsInt)
                {
                    return -1;
                }

                else
                {
                    return 0;
                }
            }
            else
            {
                // With ignoreCase true, string.Compare uses the current culture's rules.
                return string.Compare(left, right, true);
            }
        }

        internal void AddViewSorted(View view)
        {
            // Keys the entry by the view's UniqueId and current integer id.
            AddViewSorted(view.Name, view.UniqueId, view.Id.IntegerValue);     
        }

        internal void RemoveViewAt(int index)
        {
            Views.RemoveAt(index);
        }

        internal void ResetViews()
        {
            // Assigns a new list instead of clearing the old one, so any other holder of the old
            // list keeps its entries.
            Views = new List<ScheduleXLRevitViewData>();
        }

        internal int GetViewCount()
        {
            return Views.Count;
        }

        /// <summary>
        /// Used for deserialization; it leaves Views null, so the list methods need Views filled by
        /// the deserializer or by ResetViews first.
        /// </summary>
        public ScheduleXLView()
        {
            this.ViewType = (int)Autodesk.Revit.DB.ViewType.Undefined;
        }

        /// <summary>
        /// Builds a spreadsheet-linked view set; IsOldDraftingView is false and the view list
        /// starts empty.
        /// </summary>
        internal ScheduleXLView(string name, string filePath, SpreadsheetSegmentProperties spreadsheetSegmentProperties, GraphicsOptions graphicsOptions, ViewType viewType, DateTime lastUpdatedUTC, bool autoUpdate, TableStatus tableStatus)
        {
            this.Name = name;
            this.IsOldDraftingView = false;
            this.ViewType = (int)viewType;
            this.FilePath = filePath;
            this.SpreadsheetSegmentProperties = spreadsheetSegmentProperties;
            // SpecifyKind only relabels the value as UTC without converting it, so callers must
            // pass a time that is already UTC.
            this.LastUpdatedUTC = DateTime.SpecifyKind(lastUpdatedUTC, DateTimeKind.Utc);
            this.AutoUpdate = autoUpdate;
            this.TableStatus = tableStatus;
            // Stores the result of Clone rather than the caller's object.
            this.GraphicsOptions = graphicsOptions.Clone();
            ResetViews();
        }

        /// <summary>
        /// Builds an old drafting view set with no file path, no segment properties, no auto update
        /// and status Unknown; LastUpdatedUTC keeps its default, and GetLastUpdatedLabel shows
        /// Local File instead.
        /// </summary>
        internal ScheduleXLView(string name, GraphicsOptions graphicsOptions)
        {
            this.Name = name;
            this.IsOldDraftingView = true;
            this.ViewType = (int)Autodesk.Revit.DB.ViewType.DraftingView;
            this.FilePath = string.Empty;
            this.SpreadsheetSegmentProperties = null;
            this.AutoUpdate = false;
            this.TableStatus = TableStatus.Unknown;
            this.GraphicsOptions = graphicsOptions.Clone();
            ResetViews();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Equal when view types match and names match ignoring case; any other object falls back
        /// to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ScheduleXLView)
            {
                var otherView = obj as ScheduleXLView;

                return MatchesNameAndType(otherView.Name, otherView.ViewType);
            }

            return base.Equals(obj);
        }

        internal bool MatchesNameAndType(string name, int viewType)
        {
            return (ViewType == viewType) && string.Equals(Name, name, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal string GetLastUpdatedLabel()
        {
            // Converts the stored UTC time to local time and formats it with a 12-hour clock and
            // AM/PM marker; the slash is replaced by the current culture's date separator.
            return (IsOldDraftingView) ? "Local File" : LastUpdatedUTC.ToLocalTime().ToString("MM/dd/yyyy hh:mm:ss tt");
        }

        internal void SetLastUpdatedUTC(DateTime lastUpdatedUTC)
        {
            // Same relabelling as the constructor, so ToLocalTime in GetLastUpdatedLabel treats
            // the value as UTC.
            LastUpdatedUTC = DateTime.SpecifyKind(lastUpdatedUTC, DateTimeKind.Utc);
        }
    }

    /// <summary>
    /// Models if the actual data of a view set object.
    /// </summary>
    [Serializable]
    public partial class ScheduleXLRevitViewData
    {
        #region Members
        /// <summary>
        /// Backing fields; idField holds the integer form of a Revit ElementId, as
        /// AddViewSorted(View) passes IntegerValue.
        /// </summary>
        int idField;
        string uniqueIdField;
        string nameField;
        #endregion

        #region Properties
        public int Id
        {
            get
            {
                return this.idField;
            }
            
            set
            {
                this.idField = value;
            }
        }

        public string UniqueId
        {
            get
            {
                return this.uniqueIdField;
            }
            set
            {
                this.uniqueIdField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        #endregion

        internal ElementId ToElementId()
        {
            // Rebuilds an ElementId from the stored integer only; the UniqueId plays no part here.
            return new Autodesk.Revit.DB.ElementId(this.Id);
        }
    }
}
