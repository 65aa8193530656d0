/*
 * Supplies the region-picking code with data from the active Civil drawing: site names for a list,
 * filter criteria read from one picked entity, and lists of closed regions chosen by window or
 * pick selection. GetSiteOptions and GetCriteriaFromSelectedRegion start their own transactions,
 * while AddRegion works inside the caller's transaction and database. A picked ObjectId is wrapped
 * by Region.Create, and the wrapper's IsClosed, Handle and GetFilterCriteria drive what is
 * returned. AddRegion highlights regions already chosen while the user picks more, then removes
 * that highlight and drops picks whose handle is already in the earlier list.
 */
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.DatabaseServices;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal class RegionInfoDataProvider : IDisposable
    {
        /// <summary>
        /// Collects the name of each site in the order GetSiteIds yields them. A null id list gives
        /// an empty collection. The transaction is only used for reading and is disposed without
        /// commit.
        /// </summary>
        internal ObservableCollection<string> GetSiteOptions()
        {
            var options = new ObservableCollection<string>();

            using (var tr = EarthworkProcessor.GetCurrentDoc().Document.TransactionManager.StartTransaction())
            {
                var siteIds = EarthworkProcessor.GetEWToolsCivilDocument().GetSiteIds();

                if (siteIds != null)
                {
                    foreach (ObjectId siteId in siteIds)
                    {
                        options.Add(tr.GetObject<Site>(siteId, OpenMode.ForRead).Name);
                    }
                }
            }

            return options;
        }

        /// <summary>
        /// Picks the entity classes the user may select from the filter field: layer-based fields
        /// also accept polylines, while name, style and site fields accept only feature lines and
        /// survey figures.
        /// </summary>
        internal FilterCriteria GetCriteriaFromSelectedRegion(FilterFields filterField)
        {
            Type[] types = null;

            switch (filterField)
            {
                case FilterFields.Layer:
                case FilterFields.LayerDesc:
                    types = new[] { typeof(Polyline), typeof(FeatureLine), typeof(SurveyFigure) };
                    break;
                case FilterFields.ObjectName:
                case FilterFields.ObjectStyle:
                case FilterFields.Site:
                    types = new[] { typeof(FeatureLine), typeof(SurveyFigure) };
                    break;
            }

            using (Transaction tr = EarthworkProcessor.GetCurrentDwgDoc().Database.TransactionManager.StartTransaction())
            {
                // Passing true makes each allowed class an exact match, so subclasses of these
                // types are rejected by the prompt.
                ObjectId regionId = PromptForEntity(true, types);

                // Any prompt result other than OK comes back as ObjectId.Null, so a cancelled pick
                // returns null criteria.
                if (regionId == ObjectId.Null)
                {
                    return null;
                }

                return Region.Create(tr, regionId).GetFilterCriteria(tr, regionId);
            }
        }
        /// <summary>
        /// Only entities can be highlighted, so other objects are passed over without a screen
        /// refresh. UpdateScreen makes the change visible while a prompt is still active.
        /// </summary>
        private static void HighlightOrUnhighlight(Editor editor, DBObject dbObject, bool highlight)
        {
            if (dbObject is Entity ent)
            {
                if (highlight)
                {
                    ent.Highlight();
                }
                else
                {
                    ent.Unhighlight();
                }
                editor.UpdateScreen();
            }
        }
        /// <summary>
        /// Repeats the selection prompt until objects are chosen or the user cancels. Each chosen
        /// id becomes a Region, and only closed ones are kept. entryDiscarded turns true when at
        /// least one selected object gave an open region, which lets the caller report that some
        /// picks were ignored.
        /// </summary>
        internal List<Region> AddRegion(Database db, Transaction tr, List<Region> previouslySelectedRegions, out bool entryDiscarded)
        {
            const string promptForObject = "\nSelect a region(closed polyline or feature line) exit or enter to finish.";
            // Set the prompt for selecting a region,  
            // that allows single or multiple objects  
            PromptSelectionOptions options =
                new PromptSelectionOptions
                {
                    SingleOnly = false,
                    SinglePickInSpace = false,
                    AllowDuplicates = false,
                    MessageForAdding = promptForObject
                };
            // DXF group -4 brackets an OR of group 0 entity-type codes, so the selection accepts
            // any of the three classes and nothing else.
            SelectionFilter filter = new SelectionFilter(
                new[] {
                    new TypedValue(-4,"<OR"),
                    new TypedValue(0, RXObject.GetClass(typeof(Polyline)).DxfName),
                    new TypedValue(0, RXObject.GetClass(typeof(FeatureLine)).DxfName),
                    new TypedValue(0, RXObject.GetClass(typeof(SurveyFigure)).DxfName),
                    new TypedValue(-4,"OR>")
                });

            //clear the selection.
            ObjectId[] myEnts = new ObjectId[0];
            // Empties the implied selection so objects already selected in the drawing are not
            // carried into the prompt below.
            EarthworkProcessor.GetCurrentDoc().SetImpliedSelection(myEnts);
            //re-highlight any previously selected entities.
            ObjectIdCollection idCollection = new ObjectIdCollection();
            foreach (Region previousRegion in previouslySelectedRegions)
            {
                // Previously chosen regions are stored by handle, so each handle is turned back
                // into an ObjectId in this database, without creating a new id if none exists.
                idCollection.Add(db.GetObjectId(false, previousRegion.Handle, 0));
            }
            foreach (ObjectId previouslySelectedId in idCollection)
            {
                // Forcing open on locked layers lets earlier regions be highlighted even when
                // their layer is locked; erased objects are not opened.
                HighlightOrUnhighlight(EarthworkProcessor.GetCurrentDoc(), tr.GetObject(previouslySelectedId, OpenMode.ForRead, false, true), true);
            }
            List<ObjectId> selectedRegions = new List<ObjectId>();
            // Only a Cancel leaves this loop with an empty list, in which case no regions are
            // returned; an Error status prints a message and prompts again.
            while (selectedRegions.Count == 0)
            {
                PromptSelectionResult userRes = EarthworkProcessor.GetCurrentDoc().GetSelection(options, filter);
                if (userRes.Status == PromptStatus.OK)
                {
                    for (int i = 0; i < userRes.Value.Count; i++)
                    {
                        selectedRegions.Add(userRes.Value[i].ObjectId);
                    }
                }
                else if (userRes.Status == PromptStatus.Error)
                {
                    EarthworkProcessor.GetCurrentDoc().WriteMessage($"\nErroriterating selected regions. Make sure none of the selected regions is locked.");
                }
                else if (userRes.Status == PromptStatus.Cancel)
                {
                    //user cancelled out of the region selection process.
                    break;
                }
            }

            //iterate any valid selections and add them to the collection of regions after instantiating a wrapper object for each.
            entryDiscarded = false;
            List<Region> foundRegions = new List<Region>();
            // Region.Create can return null; such ids are skipped without setting entryDiscarded.
            foreach (ObjectId id in selectedRegions)
            {
                //create the region.
                Region region = Region.Create(tr, id);
                if (region != null)
                {
                    if (region.IsClosed)
                    {
                        foundRegions.Add(region);
                    }
                    else
                    {
                        entryDiscarded = true;
                    }
                }
            }

            //unhighlight
            foreach (ObjectId previouslySelectedId in idCollection)
            {
                // The earlier highlight is removed in every path, including a cancelled selection,
                // so the drawing ends up looking as it did before the call.
                HighlightOrUnhighlight(EarthworkProcessor.GetCurrentDoc(), tr.GetObject(previouslySelectedId, OpenMode.ForRead, false, true), false);
            }
            //filter out any copies.
            return foundRegions.Where(n => previouslySelectedRegions.Any(p => p.Handle == n.Handle) == false).ToList();
        }
        /// <summary>
        /// Every allowed class gets the same exactMatch flag, and picks of other classes show the
        /// reject message and prompt again.
        /// </summary>
        private ObjectId PromptForEntity(bool exactMatch, params Type[] types)
        {
            PromptEntityOptions options = new PromptEntityOptions(Resources.Resources.ExceptionStrings.SelectRegion);
            options.SetRejectMessage(Resources.Resources.ExceptionStrings.InvalidRegion);
            foreach (Type t in types)
            {
                options.AddAllowedClass(t, exactMatch);
            }
            var res = EarthworkProcessor.GetCurrentDoc().GetEntity(options);
            return res.Status == PromptStatus.OK 
                ? res.ObjectId 
                : ObjectId.Null;
        }

        public void Dispose()
        {
        }
    }
}
