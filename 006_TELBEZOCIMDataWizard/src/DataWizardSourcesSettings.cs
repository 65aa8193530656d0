using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Holds user settings picked in Wizard Sources Preferences and contains
    /// logic for determining whether an object should be included or not based
    /// on those settings.
    /// </summary>
    [Serializable]
    public class DataWizardSourcesSettings
    {
        /// <summary>
        /// Whether to include the objects hosted directly in the current drawing.
        /// </summary>
        public bool IncludeCurrentDrawingDirectlyHostedObjects
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to include the objects from Xrefs.
        /// </summary>
        public bool IncludeXRefs
        {
            get;
            set;
        }

        /// <summary>
        /// Which search method to use, i.e. everywhere, Model Space only, limit 
        /// search to specific layout, or limit to named layout and viewport.
        /// </summary>
        public SearchMethod SearchMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to remove layout-partially-visible objects.
        /// </summary>
        public bool LayoutPartiallyVisibleObjects
        {
            get;
            set;
        }

        /// <summary>
        /// Whether to include objects hosted in Paper Space.
        /// </summary>
        /// <remarks>
        /// Applicable only when Search Method is either "Limit to Layout" or 
        /// "Limit to Layout and Viewport".
        /// </remarks>
        public bool IncludePaperSpaceObjects
        {
            get;
            set;
        }

        /// <summary>
        /// Names of the Xrefs to include.
        /// </summary>
        public List<string> IncludedXRefNames
        {
            get;
            set;
        }

        /// <summary>
        /// Other drawings to include.
        /// </summary>
        public ObservableCollection<string> IncludedOtherDrawings
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the layout to limit the search to.
        /// </summary>
        public string LayoutName { get; set; }

        /// <summary>
        /// The name of the viewport to limit the search to.
        /// </summary>
        public string ViewportName { get; set; }

        /// <summary>
        /// This variable is used to track whether the limit to viewport option is
        /// set and the viewport name is valid. Limit to viewport makes sense only
        /// if it picks a valid viewport within the currrently set layout. This variable
        /// indicates if this is the case or not. Sort of a short hand way of checking
        /// both if the limit to viewport option is set and if a specific viewport name
        /// is specified.
        /// </summary>
        internal bool ValidViewportNameSet
        {
            // The "<Select...>" placeholder set by the constructor counts as no viewport, so a
            // fresh instance never limits the search to a viewport.
            get { return !string.IsNullOrWhiteSpace(ViewportName) && !ViewportName.Equals("<Select...>"); }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DataWizardSourcesSettings()
        {
            // Defaults include the current drawing and all Xrefs and point the layout at "Model",
            // so an untouched settings object searches broadly.
            IncludeCurrentDrawingDirectlyHostedObjects = true;
            IncludeXRefs = true;
            IncludedXRefNames = new List<string>();
            IncludedOtherDrawings = new ObservableCollection<string>();
            LayoutName = "Model";
            // This placeholder keeps ValidViewportNameSet false until a real viewport name is
            // chosen.
            ViewportName = "<Select...>";
        }
          
        /// <summary>
        /// Whether an object is in the viewport layer state.
        /// Frozen layers should be removed from reports.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tr"></param>
        /// <param name="sourceDb"></param>
        /// <returns></returns>
        internal bool AreLayersFrozen(ObjectId id, Transaction tr, Database sourceDb)
        {
            // GetViewport returns null for any missing setting, missing layout, unmatched name or
            // error, and all of those leave the object in the report.
            var vp = GetViewport(tr, sourceDb);

            // Don't do anything, since there is no viewport.
            if (vp == null)
            {
                return false;
            }

            // The check runs against the viewport's frozen-layer list, so layers frozen only in
            // other viewports do not count.
            return vp.IsLayerFrozenInViewport(id);
        }

        /// <summary>
        /// Gets the layout set by the user in preferences. If none is found or if
        /// there is any error, then it returns null.
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="sourceDb"></param>
        /// <returns></returns>
        internal ObjectId GetLayoutFromPrefs(Transaction tr, Database sourceDb)
        {
            // If we are not supposed to limit to layout, then don't do anything.
            if(SearchMethod != SearchMethod.LimitToLayout)
            {
                // Only LimitToLayout resolves a layout, so every other search method also makes
                // GetViewport return null even when a viewport name is set.
                return ObjectId.Null;
            }
                
            // If not set, then don't do anything.
            if(string.IsNullOrWhiteSpace(LayoutName))
            {
                return ObjectId.Null;
            }
                
            // GetAt throws when the name is not in the layout dictionary, and the catch turns that
            // into ObjectId.Null.
            try
            {
                // Get the dictionary.
                using (DBDictionary layoutDict = tr.GetObject(sourceDb.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    // Get the object ID.
                    return layoutDict.GetAt(LayoutName);
                }
            }
            catch (Exception)
            {
                return ObjectId.Null;
            }
        }        

        /// <summary>
        /// Gets the viewport for the selected layout and viewport name.
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="sourceDb"></param>
        /// <returns></returns>
        internal Viewport GetViewport(Transaction tr, Database sourceDb)
        {
            // If we don't have to limit to viewport at all, then return null.
            if (!ValidViewportNameSet)
            {
                return null;
            }

            try
            {
                // Get the layout.
                var layoutId = GetLayoutFromPrefs(tr, sourceDb);

                // Without a resolved layout there is nothing to search for a viewport, so a name
                // mismatch is treated the same as no viewport.
                if (layoutId.IsNull)
                {
                    return null;
                }

                // Otherwise, get the viewport by the name.
                var layout = tr.GetObject(layoutId, OpenMode.ForRead) as Layout;

                // FirstOrDefault on ObjectId yields ObjectId.Null when nothing matches, and the
                // IsNull check below relies on that; with duplicate names the first viewport in
                // layout order wins.
                var resultId = layout.GetViewports().Cast<ObjectId>().Where(id => !id.IsNull)
                    .FirstOrDefault(id => DataWizard.GetViewportName(id) == ViewportName);

                if (!resultId.IsNull)
                    return tr.GetObject(resultId, OpenMode.ForRead) as Viewport;
            }
            catch (Exception)
            {
            }

            // Reached on no match and on any exception, which the empty catch silently turns into
            // "no viewport".
            return null;
        }

        /// <summary>
        /// Whether a viewport exists in the current layout.
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="sourceDb"></param>
        /// <returns></returns>
        internal bool ViewportExists(Transaction tr, Database sourceDb)
        {
            // The viewport is opened inside the caller's transaction and disposed right after the
            // null check, so this only answers whether it exists.
            using(var vp = GetViewport(tr, sourceDb))
                return vp != null;
        }     
    }
}
