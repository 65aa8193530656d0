/*
 * Settings that choose where a search looks: objects hosted directly in the current drawing, xrefs
 * limited by name, other drawings, and, in LimitToLayout mode, a named layout and optionally one
 * named viewport on it. GetViewport first checks that a specific viewport is named, then resolves
 * the layout through GetLayoutObjectId, then scans that layout's viewports by name. The
 * frozen-layer and viewport-existence checks build on that result. Every lookup uses the caller's
 * transaction and returns null or ObjectId.Null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.DataWizard
{
    [Serializable]
    public partial class DataWizardSourcesSettings
    {
        [DebuggerHidden()]
        public DataWizardSourcesSettings()
        {
            IncludeCurrentDrawingDirectlyHostedObjects = true;
            IncludeXRefs = true;
            IncludedXRefNames = new List<string>();
            IncludedOtherDrawings = new ObservableCollection<string>();
            LayoutName = "Model";
            // The defaults target model space, and LayoutSpecifiesSpecificViewport treats the
            // MS_MODEL viewport name as meaning no specific viewport.
            ViewportName = DataWizard.MS_MODEL;
        }

        public bool IncludeCurrentDrawingDirectlyHostedObjects { get; set; }

        public bool IncludeXRefs { get; set; }

        public SearchMethod SearchMethod { get; set; }

        public bool LayoutPartiallyVisibleObjects { get; set; }

        public List<string> IncludedXRefNames { get; set; }

        public ObservableCollection<string> IncludedOtherDrawings { get; set; }

        public string LayoutName { get; set; }

        public string ViewportName { get; set; }

        internal bool IsViewportFrozenInViewport(ObjectId layerObjectId, Transaction tx, Database db)
        {
            Viewport viewport = GetViewport(tx, db);
            // Returns false when no viewport resolves, so with no specific viewport no layer
            // counts as frozen.
            return viewport != null && viewport.IsLayerFrozenInViewport(layerObjectId);
        }

        internal ObjectId GetLayoutObjectId(Transaction tx, Database db)
        {
            // The layout lookup applies only in LimitToLayout mode; in any other mode the viewport
            // lookups also yield nothing.
            if (SearchMethod != SearchMethod.LimitToLayout) return ObjectId.Null;

            if (string.IsNullOrWhiteSpace(LayoutName)) return ObjectId.Null;

            try
            {
                using (DBDictionary layoutDict = tx.GetObject(db.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    // Any failure here, such as a layout name that is not in the dictionary, is
                    // caught and gives ObjectId.Null.
                    return layoutDict.GetAt(LayoutName);
                }
            }
            catch (System.Exception) { return ObjectId.Null; }
        }

        internal bool LayoutSpecifiesSpecificViewport
        {
            get
            {
                return
                    !string.IsNullOrWhiteSpace(ViewportName)
                    && !ViewportName.Equals(DataWizard.MS_MODEL);
            }
        }

        internal bool LayoutSpecifiesViewport(Transaction tx, Database db)
        {
            using (Viewport vp = GetViewport(tx, db))
            {
                return vp != null;
            }
        }

        internal Viewport GetViewport(Transaction tx, Database db)
        {
            if (!LayoutSpecifiesSpecificViewport) return null;

            try
            {
                ObjectId layoutObjId = GetLayoutObjectId(tx, db);
                if (layoutObjId.IsNull) return null;

                Layout layout = tx.GetObject(layoutObjId, OpenMode.ForRead) as Layout;
                // Skips null ids and takes the first viewport whose name matches ViewportName; if
                // none matches, FirstOrDefault yields the default ObjectId, which is null.
                ObjectId vpObjId = layout.GetViewports().Cast<ObjectId>()
                    .Where(x => !x.IsNull)
                    .FirstOrDefault(x => DataWizard.GetViewportName(x) == ViewportName);

                if (!vpObjId.IsNull) return tx.GetObject(vpObjId, OpenMode.ForRead) as Viewport;
            }
            catch (System.Exception) { }

            return null;
        }
    }
}
