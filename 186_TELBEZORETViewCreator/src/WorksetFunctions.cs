/*
 * Reads Revit worksets from a document, either as a list filtered by kind or as a single workset
 * looked up by integer id. Both methods throw ArgumentNullException for a null document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

namespace TELBEZO.RET.ViewCreator
{
    internal class WorksetFunctions
    {
        /// <summary>
        /// A non-workshared document yields an empty list, never null.
        /// </summary>
        internal static List<Workset> GetWorkSetsOfKind(WorksetKind worksetKind, Document targetDoc)
        {
            if (targetDoc is null)
            {
                throw new ArgumentNullException("targetDoc");
            }

            List<Workset> allWorksetsList = new();
            if (targetDoc.IsWorkshared)
            {
                allWorksetsList = new FilteredWorksetCollector(targetDoc).OfKind(worksetKind).ToWorksets().ToList();
            }

            return allWorksetsList;
        }

        internal static Workset GetWorsetById(int worksetId, Document targetDoc)
        {
            if (targetDoc is null)
            {
                throw new ArgumentNullException("targetDoc");
            }

            Workset workSet = null;
            // The invalid workset id returns null without querying the workset table.
            if (worksetId != WorksetId.InvalidWorksetId.IntegerValue)
            {
                WorksetId wsId  = new(worksetId);
                workSet = targetDoc.GetWorksetTable().GetWorkset(wsId);
            }
            return workSet;
        }    
    }
}
