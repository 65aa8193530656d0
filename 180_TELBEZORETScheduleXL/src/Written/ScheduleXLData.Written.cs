using System;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.RET.ScheduleXL
{
    /// <summary>Each name the pieces give the tagging of a drawn element with its view (StoreElementLink), joined here.</summary>
    internal partial class ScheduleXLElementData
    {
        internal static Schema GetScheduleXLShapeDataSchema() => GetOrCreateLinkSchema();
        internal static void PopulateElement(Schema schema, Element element, ElementId viewId) => StoreElementLink(schema, element, viewId);
        internal static void AddScheduleXLData(Schema schema, Element element, ElementId viewId) => StoreElementLink(schema, element, viewId);
        internal static void SetData(Schema schema, Element element, ElementId viewId) => StoreElementLink(schema, element, viewId);
    }

    /// <summary>The names the pieces give a stored view's id, joined here.</summary>
    public partial class ScheduleXLRevitViewData
    {
        internal ElementId GetElementId() => ToElementId();
        internal ElementId GetView() => ToElementId();
        internal ElementId GetScheduleElementId() => ToElementId();
    }

    /// <summary>
    /// A linked range's record: what the pieces call that no piece holds (its views under other names, its file's full
    /// path, its identity).
    /// </summary>
    public partial class ScheduleXLView
    {
        /// <summary>Views made by the older drafting method: their text was read from the views, not linked to a file.</summary>
        internal bool IsParsed => IsOldDraftingView;

        /// <summary>Name and kind identify a record (as Equals does).</summary>
        internal string UniqID => ViewType + ":" + Name;

        internal string FileNameFullPath => string.IsNullOrEmpty(FilePath) ? string.Empty : Path.GetFullPath(FilePath);
        internal string LinkedViewFilePath => FileNameFullPath;

        /// <summary>The file's full path when the stored path is not already that (a relative path), else empty.</summary>
        internal string GetLinkedSheetFilePathOnlyIfDifferent() =>
            string.Equals(FileNameFullPath, FilePath ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) ? string.Empty : FileNameFullPath;

        internal int GetNumberOfLivingViews() => GetViewCount();
        internal void AddNewlyCreatedDraftingView(View view) => AddViewSorted(view);
        internal void AddRevitView(View view) => AddViewSorted(view);
        internal void AddRevitView(string name, string uniqueId, int id) => AddViewSorted(name, uniqueId, id);
        internal void InitializeForLoad() => ResetViews();

        /// <summary>When the kind of view changes, the old views are no longer this record's.</summary>
        internal void ReleaseCrossReferences() => ResetViews();

        internal void SetLastUpdateTime(DateTime utc) => SetLastUpdatedUTC(utc);
    }
}
