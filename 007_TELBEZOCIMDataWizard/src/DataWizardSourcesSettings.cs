/*
 * Settings that decide which drawing objects the data wizard gathers: search method, layout and
 * viewport limits, paper space, and which current-drawing, xref and other-drawing sources to
 * include. The layout and viewport helpers chain together. A viewport is resolved only when a
 * specific viewport name is set. Its layout is resolved only under the LimitToLayout method with a
 * non-blank layout name. Every helper reports failure as ObjectId.Null, null or false rather than
 * throwing.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.C3D.Shared2025.Hosts.AutoCAD.Data.Queries;
using Exception = System.Exception;

namespace TELBEZO.CIM.DataWizard
{
    [Serializable]
    public class DataWizardSourcesSettings  
    {
        public SearchMethod SearchMethod { get; set; }
        public bool LayoutPartiallyVisibleObjects { get; set; }
        public bool IncludePaperSpaceObjects { get; set; }

        internal bool IsLayerFrozenInViewport(ObjectId layerId, Transaction transaction, Database database)
        {
            var viewport = GetViewport(transaction, database);
            return (viewport != null && viewport.IsLayerFrozenInViewport(layerId));
        }

        internal ObjectId GetLayout(Transaction transaction, Database database)
        {
            if (SearchMethod != SearchMethod.LimitToLayout)
            {
                return ObjectId.Null;
            }
            if (string.IsNullOrWhiteSpace(LayoutName))
            {
                return ObjectId.Null;
            }
            // Any failure in the lookup, including a layout name not in the dictionary, is turned
            // into ObjectId.Null for callers.
            try
            {
                using(var lm = transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    return lm.GetAt(LayoutName);
                }

            }
            catch (Exception e)
            {
                return ObjectId.Null;
            }
        }

        internal bool HasSelectedViewport
        {
            get
            {
                // "<All Viewports>" is the default placeholder and means no single viewport is
                // chosen.
                return (!string.IsNullOrWhiteSpace(ViewportName) && !ViewportName.Equals("<All Viewports>"));
            }
        }

        internal bool FoundSelectedViewport(Transaction trans, Database db)
        {
            // The viewport is opened only to test that it exists and is disposed straight away.
            using (var vp = GetViewport(trans, db))
            {
                return (vp!=null);
            }

        }

        internal Viewport GetViewport(Transaction transaction, Database database)
        {
            if (!HasSelectedViewport)

            {
                return null;
            }

            try
            {
                var layout = GetLayout(transaction, database);
                if (layout.IsNull) return null;

                // The layout's viewports are matched by display name. FirstOrDefault on ObjectId
                // yields the default value, which the next check treats as not found.
                var vpId = (transaction.GetObject(layout, OpenMode.ForRead) as Layout).GetViewports().Cast<ObjectId>().Where(id => !id.IsNull).FirstOrDefault(id => id.GetViewportDisplayName() == ViewportName);
                if (!vpId.IsNull)
                {
                    return transaction.GetObject(vpId, OpenMode.ForRead) as Viewport;

                }
            }
            catch (Exception e)
            {

            }
            return null;
        }


        /// <summary>
        /// By default only the current drawing and its xrefs are searched. An empty
        /// IncludedXRefNames list is the starting value.
        /// </summary>
        public bool IncludeCurrentDrawingDirectlyHostedObjects { get; set; } = true;
        public bool IncludeXRefs { get; set; } = true;
        public List<string> IncludedXRefNames { get; set; } = new List<string>();
        public ObservableCollection<string> IncludedOtherDrawings { get; set; } = new ObservableCollection<string>();
        public string LayoutName { get; set; } = "Layout1";
        public string ViewportName { get; set; } = "<All Viewports>";
    }
}
