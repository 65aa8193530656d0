/*
 * Evaluates and repairs hidden imported geometry inside the family of a selected family instance.
 * Evaluate returns NotApplicable outside a project, returns Visible early when the element shows
 * in any view, and otherwise opens the family document to collect its ImportInstance
 * subcategories. It stores them, together with the import list and a flag for a hidden parent
 * category, in static fields. Fix reads those fields inside a transaction, so it acts on whatever
 * the most recent full evaluation left behind. TryGetAutomationActions offers the same repair as
 * an automation step keyed to the import visibility parameter.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.RET.InvisibilityAdvisor
{
    class VisibilityOfImportedFamilies : InvisibilityHelper, IInvisibilityHelper
    {
        string IInvisibilityHelper.Title { get { return this.strTitle; } }

        /// <summary>
        /// Always true here.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable { get { return true; } }

        bool IInvisibilityHelper.CanFix { get { return true; } }

        string IInvisibilityHelper.FixDescription { get { return "The imported Family Instance(s) are hidden"; } }

        string IInvisibilityHelper.Description { get { return Properties.Resources.ImportedFamilyGraphicsOverride ; } }

        string IInvisibilityHelper.EvaluationMessage { get { return "The imported Family Instance(s) are hidden"; } }

        /// <summary>
        /// Shared by every instance and filled during evaluation, then read and cleared by the
        /// direct fix. Each evaluation of a family empties it first, so the fix reads only the
        /// subcategories of the family evaluated last.
        /// </summary>
        internal static List<Category> categoryToUnhide = new List<Category>();

        /// <summary>
        /// When this is false, Fix also turns on the category of the first collected import and
        /// then sets the flag back to true.
        /// </summary>
        internal static bool categoryToNotUnhide = true;

        /// <summary>
        /// Replaced on each full evaluation, and cleared by Fix only on the path that unhides the
        /// parent category.
        /// </summary>
        internal static List<ImportInstance> elements = new List<ImportInstance>() ;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal VisibilityOfImportedFamilies( IAElement eleHelper, IAView viewHelper) : base(eleHelper, viewHelper)
        {

            this.strTitle = "VisibilityOfImportedFamilies ";
        }
         VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult evalResult = VisibilityEvaluationResult.Unknown;

            if ((this.vHelper.pIsInProject == false) || (this.eHelper.pIsInProject == false))
            {
                evalResult = VisibilityEvaluationResult.NotApplicable;
                return evalResult;
            }
            // If this is in a family, we still count that as a project, and this fix doesn't apply
            if (GetActiveDocument().IsFamilyDocument) { evalResult = VisibilityEvaluationResult.NotApplicable; return evalResult; }

            // If this element is visible in a project and a view, skip it.
            if (this.vHelper.IsElementVisibleInAnyView(this.eHelper))
            {
                // Returning here skips the family scan, so the static fields keep the values from
                // the previous full evaluation.
                evalResult = VisibilityEvaluationResult.Visible;
                return evalResult;
            }

            bool newCategoryToNeverUnhide = true;

            FamilyInstance familyInstance = this.eHelper.bottomSelectedElement as FamilyInstance;

            if (familyInstance != null)
            {
                Family family = familyInstance.Symbol.Family;

                // EditFamily yields the family's own document, so the collector finds imports in
                // the family definition, not in the project.
                FilteredElementCollector collector = new FilteredElementCollector(this.eHelper.bottomSelectedElement.Document.EditFamily(family));

                List<ImportInstance> allImportInstance = collector.OfClass(typeof(ImportInstance)).ToElements().Cast<ImportInstance>().ToList();

                elements = allImportInstance;

                // Emptied before filling, so the stored subcategories belong only to the family
                // evaluated now.
                categoryToUnhide.Clear();

                List<Category> visitedCategory = new List<Category>();

                foreach (ImportInstance instance in allImportInstance)
                {
                    if (instance.Category != null)
                    {
                        if (instance.Category.SubCategories != null)
                        {
                            foreach (Category subCategory in instance.Category.SubCategories)
                            {
                                // Deduplicated by Id, so a subcategory shared by several imports
                                // is stored once.
                                if (visitedCategory.All(ic => ic.Id != subCategory.Id))
                                {
                                    visitedCategory.Add(subCategory);

                                    categoryToUnhide.Add(subCategory);

                                }

                            }

                        }

                    }

                }

                if (categoryToUnhide.Count > 0 )
                { 
                // Unlike the sibling helper, this test does not consult CanCategoryBeHidden. Only
                // actually hidden subcategories or a hidden first-import category produce
                // Invisible.
                if (categoryToUnhide.Any(c => c.get_Visible(this.vHelper.pView) == false) || elements[0].Category.get_Visible(this.vHelper.pView) == false) 
                        {
                            evalResult = VisibilityEvaluationResult.Invisible;
                            newCategoryToNeverUnhide = false;

                            // Only this case sets the flag that makes Fix unhide the parent
                            // category.
                            if (elements[0].Category.get_Visible(this.vHelper.pView) == false) { categoryToNotUnhide = false; }

                        }

                }

                if (evalResult != VisibilityEvaluationResult.Invisible)
                {
                        evalResult = VisibilityEvaluationResult.Visible;

                }

            }

            // The returned value depends only on the flag. For example, a selection that is not a
            // FamilyInstance returns Visible.
            evalResult = newCategoryToNeverUnhide ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;

            return evalResult;
        }


        /// <summary>
        /// Relies on a prior Evaluate having filled the static fields. After the user confirms
        /// through DoFixForFamily, it unhides the stored subcategories, then the parent category if
        /// flagged, and clears the state in one transaction. It returns true only when the commit
        /// is reached.
        /// </summary>
        public bool Fix()
        {
            Transaction transaction = null;

            try
            {
                if (DoFixForFamily() == TaskDialogResult.Ok)
                {
                    // The transaction targets the active document, which Evaluate has already
                    // required to be a project rather than a family document.
                    using (transaction = new Transaction(GetActiveDocument()))
                    {
                        transaction.Start(GetTransactionName());


                        if (categoryToUnhide.Count > 0)
                        {
                                foreach (Category category in categoryToUnhide)
                                {
                                // Only subcategories still hidden in the view are changed. Visible
                                // ones are left alone.
                                if (!category.get_Visible(this.vHelper.pView))
                                {
                                    category.set_Visible(this.vHelper.pView, true);

                                }

                            }
                        }

                        if (categoryToNotUnhide == false)
                        {
                            // elements[0] is the first import from the last evaluation that set
                            // the flag.
                            elements[0].Category.set_Visible(this.vHelper.pView, true);

                            categoryToNotUnhide = true;

                            elements.Clear();
                        }

                        // Once this is cleared, a second Fix with no new evaluation changes no
                        // subcategories.
                        categoryToUnhide.Clear();

                        transaction.Commit();
                    }
                    return true;
                }

                return false;

            }
            catch (Exception e)
            {
                Common.ShowError(e, "Error fixing  " + this.strTitle, null);
                // If the exception happened before the transaction was created, transaction is
                // null and this call throws, which the empty catch absorbs.
                try { transaction.RollBack(); }
                catch { }
            }

            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
        {
            actions = new List<UIAutomationAction>();

            try
            {
                if (DoFixForFamily() == TaskDialogResult.Ok)
                {
                    // Uses the import graphics visibility parameter with an empty prompt, and
                    // returns true once the action is added.
                    this.AddSetElementVisibilityAction(actions, BuiltInParameter.VIS_GRAPHICS_IMPORT, "" , true);
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Common.ShowError(e, "Error fixing " + this.strTitle, null);
            }

            return false;
        }
    }

}
