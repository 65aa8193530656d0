/*
 * Extension methods that query a Revit document through FilteredElementCollector and delete
 * elements inside a transaction group that is rolled back on failure. The category and class
 * queries build an OR filter and pass it to GetElementsByFilter, or return every element when no
 * real restriction is given; GetValidViews builds on the class query. The one-argument Purge
 * resets the static _modifiedElementIds and hooks DocumentChanged so HandleDocumentChange replaces
 * that list with the IDs Revit reports as modified. It then passes the same field by reference
 * into the three-argument Purge, which deletes, commits and judges success, and it removes the
 * hook again in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using TELBEZO.Revit.Shared.Handlers;

namespace TELBEZO.Revit.Shared.Extensions;

public static class DocumentExtensions
{
    /// <summary>
    /// Filled by HandleDocumentChange while a Purge call is subscribed; because Purge passes this
    /// field by ref, the list the handler stores is the one the success check reads.
    /// </summary>
    private static ICollection<ElementId> _modifiedElementIds;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetAllElements(this Document document)
    {
        // Combines the materialized instance list with the lazily collected types; Union drops
        // items that compare equal.
        return document.GetAllNonTypeElements().Union(document.GetAllElementTypes());
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetAllElementTypes(this Document document)
    {
        // Returns the collector itself, so the query runs when enumerated, unlike
        // GetAllNonTypeElements, which materializes with ToElements.
        return
            new FilteredElementCollector(document)
                .WhereElementIsElementType();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetAllNonTypeElements(this Document document)
    {
        return
            new FilteredElementCollector(document)
                .WhereElementIsNotElementType()
                .ToElements();
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetElementsByAnyOfBuiltInCategories(this Document document, params BuiltInCategory[] builtInCategories)
    {
        // A null or empty array, or one containing INVALID anywhere, means no category
        // restriction, so e.g. (OST_Walls, INVALID) yields every element rather than only walls.
        if (builtInCategories == null || builtInCategories.Length == 0 || builtInCategories.Contains(BuiltInCategory.INVALID))
        {
            return document.GetAllElements();
        }

        IList<ElementFilter> filters = new List<ElementFilter>();

        foreach (BuiltInCategory builtInCategory in builtInCategories)
        {
            filters.Add(new ElementCategoryFilter(builtInCategory));
        }

        // An element passes if it matches any single category filter, e.g. (OST_Walls, OST_Doors)
        // returns both walls and doors.
        return document.GetElementsByFilter(new LogicalOrFilter(filters));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetElementsByAnyOfClasses(this Document document, params Type[] types)
    {
        // Asking for typeof(Element) would match everything, so it goes straight to the unfiltered
        // set, as do null or empty arrays.
        if (types == null || types.Length == 0 || types.Contains(typeof(Element)))
        {
            return document.GetAllElements();
        }

        IList<ElementFilter> filters = new List<ElementFilter>();

        foreach (Type type in types)
        {
            filters.Add(new ElementClassFilter(type));
        }

        return document.GetElementsByFilter(new LogicalOrFilter(filters));
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<Element> GetElementsByFilter(this Document document, ElementFilter filter)
    {
        return new FilteredElementCollector(document).WherePasses(filter);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static IEnumerable<View> GetValidViews(this Document document, bool getTemplates = false)
    {
        // getTemplates selects either only templates or only non-templates, never both; sheets,
        // browser and internal views and title block revision schedules are always dropped.
        return document
            .GetElementsByAnyOfClasses(typeof(View))
            .Cast<View>()
            .Where(v => v.IsTemplate == getTemplates && v.ViewType != ViewType.DrawingSheet &&
                v.ViewType != ViewType.ProjectBrowser && v.ViewType != ViewType.SystemBrowser &&
                v.ViewType != ViewType.Internal && v is not ViewSchedule { IsTitleblockRevisionSchedule: true });
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Purge(this Document document, ICollection<ElementId> ids)
    {
        // A fresh empty list means that if no DocumentChanged event fires, the modified-ID check
        // has nothing to object to.
        _modifiedElementIds = new List<ElementId>();

        // Removing before adding guarantees a single subscription of the handler.
        document.Application.DocumentChanged -= HandleDocumentChange;
        document.Application.DocumentChanged += HandleDocumentChange;

        try
        {
            // The field is passed by ref, so the list HandleDocumentChange stores during Commit is
            // what the other overload compares against.
            return document.Purge(ids, ref _modifiedElementIds);
        }
        catch
        {
            // Any exception from the purge is reported as false instead of propagating.
            return false;
        }
        finally
        {
            document.Application.DocumentChanged -= HandleDocumentChange;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool Purge(this Document document, ICollection<ElementId> ids, ref ICollection<ElementId> collectionToContainModifiedElementIds)
    {
        bool success = false;

        using (TransactionGroup transG = new TransactionGroup(document))
        {
            transG.Start("PurgeRun");

            using (Transaction transaction = new Transaction(document, "PurgeRun"))
            {
                try
                {
                    // Failure options are attached before Start, so failures raised during Commit
                    // go through the handler, which records HasFailureCommitting.
                    PurgeFailureHandler purgeHandler = PurgeFailureHandler.SetFailureOptions(transaction);

                    transaction.Start();
                    ICollection<ElementId> elementIds = document.Delete(ids);
                    transaction.Commit();

                    // Success needs no commit failure and every modified ID among those Delete
                    // returned; e.g. modified {5,9} with deleted {5,9,12} succeeds, but modified
                    // {5,20} fails because 20 changed without being deleted.
                    success = !purgeHandler.HasFailureCommitting && !collectionToContainModifiedElementIds.Except(elementIds).Any();
                }
                catch
                {
                    transaction.RollBack();
                }
            }

            if (!success)
            {
                // Rolling back the group also undoes the inner transaction that was already
                // committed, so a failed check leaves the document as it was.
                transG.RollBack();
            }
            else
            {
                transG.Commit();
            }
        }

        return success;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static void HandleDocumentChange(object o, DocumentChangedEventArgs v)
    {
        // Overwrites rather than appends, so only the last DocumentChanged event during the purge
        // counts.
        _modifiedElementIds = v.GetModifiedElementIds();
    }
}
