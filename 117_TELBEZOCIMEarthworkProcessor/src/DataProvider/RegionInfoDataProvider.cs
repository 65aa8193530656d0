/*
 * Drives interactive picking in the active Civil 3D drawing. It lists site names, turns one picked
 * entity into filter criteria, and collects closed regions from a multi-selection. All object
 * reads happen inside a transaction, and GetFilterCriteria and SelectRegions pass that transaction
 * to Region.Create so region data is built while the objects are open. SelectRegions highlights
 * the regions picked earlier and repeats the prompt until something is chosen or the user cancels.
 * It keeps only closed regions and returns just those whose handles are not already in the
 * previous list.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.AutoCAD.Shared;
using TELBEZO.C3D.Shared;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Wpf.Shared.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using static TELBEZO.CIM.EarthworkProcessor.Constants;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    class RegionInfoDataProvider : IDisposable
    {
   #region Method

			#region Public

        /// <summary>
        /// Returns an empty collection when the civil document reports no site ids. Otherwise it
        /// returns one name per site, in the order the ids are enumerated, with duplicate names
        /// kept.
        /// </summary>
        internal ObservableCollection<string> GetSiteNames()
        {
            var siteNames = new ObservableCollection<string>();
            using (var trans = Active.Editor.Document.TransactionManager.StartTransaction())
            {
                var siteIds = Active.CivilDocument.GetSiteIds();
                if (siteIds != null)
                {
                    foreach (ObjectId siteId in siteIds)
                    {
                        Site site = trans.GetObject<Site>(siteId, OpenMode.ForRead);
                        siteNames.Add(site.Name);
                    }
                }
                trans.Commit();
            }
            return siteNames;
        }
        /// <summary>
        /// The filter field decides which entity classes the pick prompt accepts. Layer and
        /// layer-description fields also accept polylines, while name, style and site fields accept
        /// only feature lines and survey figures.
        /// </summary>
        internal FilterCriteria GetFilterCriteria(FilterFields filterField)
        {
            Type[] types = null;
            switch (filterField)
            {
                case FilterFields.Layer:
                case FilterFields.LayerDesc:
                    types = new Type[] { typeof(Polyline), typeof(FeatureLine), typeof(SurveyFigure) };
                    break;
                case FilterFields.ObjectName:
                case FilterFields.ObjectStyle:
                case FilterFields.Site:
                    types = new Type[] { typeof(FeatureLine), typeof(SurveyFigure) };
                    break;
            }
            // The finally block commits the transaction on every path, including a cancelled pick
            // that returns null.
            using (Transaction trans = Active.CADDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    var selectedObjId = SelectEntity(true, types);
                    if (selectedObjId == ObjectId.Null)
                    {
                        return null;
                    }
                    // The region is built and queried with the same open transaction and object
                    // id, so the picked object is read only while that transaction is open.
                    return Region.Create(trans, selectedObjId).GetFilterCriteria(trans, selectedObjId);
                }
                finally
                {
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Only entities are highlighted or unhighlighted, followed by a screen refresh. Any other
        /// object type leaves the screen untouched.
        /// </summary>
        private static void Highlighting(Editor ed, DBObject obj, bool doIt)
        {
            if (obj is Entity)
            {
                if (doIt)
                {
                    ((Entity)obj).Highlight();
                }
                else
                {
                    ((Entity)obj).Unhighlight();
                }

                ed.UpdateScreen();
            }
        }

        /// <summary>
        /// Forwards all arguments and the out flag unchanged to SelectRegions.
        /// </summary>
        internal List<Region> GetRegionsInfo(Database db, Transaction trans, List<Region> previouslySelectedRegions, out bool containsWarning)
            => SelectRegions(db, trans, previouslySelectedRegions, out containsWarning);

        /// <summary>
        /// The caller supplies the database and an open transaction, and both stay open for the
        /// whole prompt. containsWarning becomes true when at least one selected object produces a
        /// region that is not closed. Objects for which Region.Create returns null are dropped
        /// without raising the warning.
        /// </summary>
        internal List<Region> SelectRegions(Database db, Transaction trans, List<Region> previouslySelectedRegions, out bool containsWarning)
        {
            var entityHighlighter = new EntityHighlighter();
       
            string message = "\\u76jgööim9çüä\u0094h+ñh;\u0012¦\u0015}5c¡¢óf\u007f\u001a»\u0099{";

            // Build the filter.  We filter out any rejected objects.
            PromptSelectionOptions options = new PromptSelectionOptions
            {
                SingleOnly = false,
                SinglePickInSpace = false,
                AllowDuplicates = false,
                MessageForAdding = message,
            };
            // Only objects whose DXF class name matches polyline, feature line or survey figure
            // pass. The three names sit between two operator entries.
            SelectionFilter regionFilter = new SelectionFilter(new TypedValue[]
            {
                new TypedValue((int)DxfCode.Operator, "ö}"),
                new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(Polyline)).DxfName),
                new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(FeatureLine)).DxfName),
                new TypedValue((int)DxfCode.Start, RXObject.GetClass(typeof(SurveyFigure)).DxfName),
                new TypedValue((int)DxfCode.Operator, "öz")
            });

            //Clear pre-selection
            Active.Editor.SetImpliedSelection(new ObjectId[0]);

            //This is for highlighting previous selections
            var lastIds = new ObjectIdCollection();
            // Each earlier region's Handle is resolved to an object id in db, so those objects
            // stay highlighted while the user picks.
            foreach (var r in previouslySelectedRegions)
            {
                lastIds.Add(db.GetObjectId(false, r.Handle, 0));
            }
            entityHighlighter.SetHighlight(lastIds, true);

            var selectedIds = new List<ObjectId>();
            // The prompt repeats after an OK that yields no ids or after an Error status. It stops
            // only once an id is collected or the user cancels. On cancel selectedIds stays empty,
            // so the method returns an empty list.
            while (selectedIds.Count == 0)
            {
                PromptSelectionResult selection = Active.Editor.GetSelection(options, regionFilter);
                if (selection.Status == PromptStatus.OK)
                {
                    // We should have a valid result with something selected
                    for (int i = 0; i < selection.Value.Count; i++)
                    {
                        selectedIds.Add(selection.Value[i].ObjectId);
                    }
                }
                else if (selection.Status == PromptStatus.Error)
                {
                    // This means there was a rejected item (but we should have still returned PromptStatus.OK).
                    Active.Editor.WriteMessage("ú~kvmn føöÜ\u0007®÷\u0006\u0004\u009dE\u0088¸PL\u001dåßüÀ»K\u0014\u009df4SM");
                }
                else if (selection.Status == PromptStatus.Cancel)
                {
                    // This it cancelled or something in which case we get null data.
                    break;
                }
            }

            // Example: three picked objects where one becomes a closed region, one an open region
            // and one yields null give one region and containsWarning true.
            containsWarning = false;
            var selectedRegions = new List<Region>();
            foreach (var objId in selectedIds)
            {
                var selectedRegion = Region.Create(trans, objId);
                if (selectedRegion != null)
                {
                    if (selectedRegion.IsClosed)
                    {
                        selectedRegions.Add(selectedRegion);
                    }
                    else
                    {
                        containsWarning = true;
                    }
                }
            }

            // The implied selection is cleared and the earlier highlights are removed on both the
            // cancelled and the selected paths, after the regions are built.
            Active.Editor.SetImpliedSelection(new ObjectId[0]);
            //Needed to make sure the impliedselection goes away.
            Active.Editor.UpdateScreen();
            //Needed to disable last highlights
            entityHighlighter.SetHighlight(lastIds, false);

            // Only regions with new handles are returned. If the previous list holds handle A and
            // the user picks A and B again, only B's region comes back.
            return selectedRegions.Where(n => !previouslySelectedRegions.Any(p => p.Handle == n.Handle)).ToList();
        }

        /// <summary>
        /// allowRejects is passed to AddAllowedClass for every listed type. Any prompt status other
        /// than OK yields ObjectId.Null, which GetFilterCriteria treats as nothing picked.
        /// </summary>
        private ObjectId SelectEntity(bool allowRejects, params Type[] types)
        {
            var peo = new PromptEntityOptions("{~fl;\u0013ç¯~7\u000b\\70eÿ\u0080¨{ \u001fÏ®");
            peo.SetRejectMessage("úìåe±Ô¨\u0010m\u0099ð){©b]e©OY");
            foreach (var type in types)
            {
                peo.AddAllowedClass(type, allowRejects);
            }

            var per = Active.Editor.GetEntity(peo);
            if (per.Status == PromptStatus.OK)
            {
                return per.ObjectId;
            }
            return ObjectId.Null;
        }

			#endregion

   #endregion
        /// <summary>
        /// Has an empty body, since the class keeps no fields to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
