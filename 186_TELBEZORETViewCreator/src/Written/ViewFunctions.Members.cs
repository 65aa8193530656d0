using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>ViewFunctions' members that its callers use and no file holds, written from their calls.</summary>
    internal static partial class ViewFunctions
    {
        /// <summary>A project file, not a family.</summary>
        internal static bool IsRVTDocument(Document doc) => doc != null && !doc.IsFamilyDocument;

        /// <summary>The views drawn on the level.</summary>
        internal static List<View> GetViewsForLevel(Level level)
        {
            return GetAllViews(level.Document).Where(v => v.GenLevel != null && v.GenLevel.Id == level.Id).ToList();
        }

        /// <summary>The active document's schedules by element id.</summary>
        internal static Dictionary<int, ViewSchedule> GetViewSchedules()
        {
            Document doc = Common.GetRevitDocument(false);
            return doc == null ? new Dictionary<int, ViewSchedule>() : GetAllViewSchedules(doc).ToDictionary(s => s.Id.IntegerValue);
        }
    }
}
