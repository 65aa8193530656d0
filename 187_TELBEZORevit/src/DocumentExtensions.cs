/*
 * Extension methods for querying a Revit document's elements and for deleting elements only when
 * the deletion stays self-contained. The class and category queries OR together one filter per
 * item and fall back to every element when given nothing usable. The one-argument Purge subscribes
 * a DocumentChanged handler that stores modified ids in a static field, then passes that field by
 * ref to the transactional Purge, which deletes inside a transaction group and keeps the result
 * only if no failure was reported and nothing but deleted ids was modified.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit
{
    public static class DocumentExtensions
    {
        /// <summary>
        /// Shared by both Purge overloads and the event handler; reset at the start of each
        /// one-argument Purge.
        /// </summary>
        static ICollection<ElementId> temporarilyModifiedElementIds; // see DocumentChanged event subscribtion method below

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetElementsByAnyOfClasses(this Document document, params Type[] types)
        {
            // Null, empty, or a list containing Element itself means no narrowing, so every
            // element is returned; (typeof(Wall), typeof(Floor)) instead yields elements matching
            // either class.
            if (types != null && types.Length != 0 && !types.Contains(typeof(Element)))
            {
                IList<ElementFilter> filters = new List<ElementFilter>();
                foreach (Type type in types)
                {
                    filters.Add(new ElementClassFilter(type));
                }

                return document.GetElementsByFilter(new LogicalOrFilter(filters));
            }

            return document.GetAllElements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<View> GetValidViews(this Document document, bool getTemplates = false)
        {
            // getTemplates selects templates or non-templates, never both; sheets, browser and
            // internal views and titleblock revision schedules are dropped.
            return document.GetElementsByAnyOfClasses(typeof(View))
                .Cast<View>()
                .Where(view => view.IsTemplate == getTemplates
                    && view.ViewType != ViewType.DrawingSheet
                    && view.ViewType != ViewType.ProjectBrowser
                    && view.ViewType != ViewType.SystemBrowser
                    && view.ViewType != ViewType.Internal
                    && !(view is ViewSchedule schedule && schedule.IsTitleblockRevisionSchedule));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetElementsByAnyOfBuiltInCategories(this Document document, params BuiltInCategory[] builtInCategories)
        {
            // BuiltInCategory.INVALID anywhere in the list, like null or empty, falls back to
            // every element rather than filtering.
            if (builtInCategories != null && builtInCategories.Length != 0 && !builtInCategories.Contains(BuiltInCategory.INVALID))
            {
                IList<ElementFilter> filters = new List<ElementFilter>();
                foreach (BuiltInCategory builtInCategory in builtInCategories)
                {
                    filters.Add(new ElementCategoryFilter(builtInCategory));
                }

                return document.GetElementsByFilter(new LogicalOrFilter(filters));
            }

            return document.GetAllElements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetElementsByFilter(this Document document, ElementFilter filter)
        {
            return new FilteredElementCollector(document).WherePasses(filter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetAllNonTypeElements(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType().ToElements();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetAllElementTypes(this Document document)
        {
            return new FilteredElementCollector(document).WhereElementIsElementType();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Element> GetAllElements(this Document document)
        {
            return document.GetAllNonTypeElements().Union(document.GetAllElementTypes());
        }

        /// <summary>
        /// Purges the given elements from the document while tracking the element ids modified by the purge.
        /// The purge is rolled back if failures occur or if elements other than the deleted ones get modified.
        /// </summary>
        /// <param name="document"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Purge(this Document document, ICollection<ElementId> ids)
        {
            bool value = false;

            // A fresh empty list, so ids from an earlier call never reach this check.
            temporarilyModifiedElementIds = new List<ElementId>();
            // Removing before adding keeps the handler subscribed only once.
            document.Application.DocumentChanged -= ReceiveDocumentChangedEvent;
            document.Application.DocumentChanged += ReceiveDocumentChangedEvent;

            try
            {
                // The static field itself is passed by ref, so any reassignment the handler makes
                // while the call runs is seen through the parameter in the transactional overload.
                value = document.Purge(ids, ref temporarilyModifiedElementIds);
            }
            catch
            {
                // if the Revit document is readonly then the modified element ids will throw an InvalidOperationException
                value = false;
            }
            finally
            {
                // Unsubscribing in finally stops later document changes from overwriting the
                // field.
                document.Application.DocumentChanged -= ReceiveDocumentChangedEvent;
            }

            return value;
        }

        // Delete the element(s) in a transaction. Then if failures occur or other element(s) get modified, roll back the transaction group, else commit it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Purge(this Document document, ICollection<ElementId> ids, ref ICollection<ElementId> collectionToContainModifiedElementIds)
        {
            bool value = false;

            // The group lets the already committed deletion be undone afterwards when the checks
            // below fail.
            using (TransactionGroup purgeAction = new TransactionGroup(document))
            {
                purgeAction.Start(nameof(purgeAction));

                using (Transaction transaction = new Transaction(document, nameof(transaction)))
                {
                    try
                    {
                        // Attached before Start so its preprocessor sees failures raised while
                        // committing.
                        PurgeFailureHandler failuashandla = PurgeFailureHandler.Attach(transaction);

                        transaction.Start();

                        // Delete returns the ids of everything removed, including dependents,
                        // which the check below compares against.
                        ICollection<ElementId> deletedIds = document.Delete(ids);

                        transaction.Commit();

                        // True only when the preprocessor flagged nothing and every modified id
                        // was deleted; deleted {10, 11} with modified {10, 12} leaves {12}, so the
                        // result is false and the group rolls back.
                        value = !failuashandla.HasFailures && collectionToContainModifiedElementIds.Except(deletedIds).Count() == 0;
                    }
                    catch
                    {
                        transaction.RollBack();
                    }
                }

                if (!value)
                {
                    purgeAction.RollBack();
                }
                else
                {
                    purgeAction.Commit();
                }
            }

            return value;
        }

        /// <summary>
        /// This event handler receives any changes made to the Revit document after the event is subscribed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ReceiveDocumentChangedEvent(object sender, DocumentChangedEventArgs e)
        {
            // Each raise replaces the field with that change's modified ids instead of adding to
            // it, so only the last change while subscribed is kept.
            temporarilyModifiedElementIds = e.GetModifiedElementIds();
        }
    }
}
