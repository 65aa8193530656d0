/*
 * Checks whether imported geometry inside the family of a selected family instance is hidden in
 * the current view. It opens that family's document, collects its ImportInstance elements and
 * their subcategories, and reports Invisible if any of them, or the first import's own category,
 * is hidden. It also reports Invisible when the active view cannot hide that category. What it
 * finds goes into static fields. The direct Fix returns false, so the repair is offered only
 * through TryGetAutomationActions, after DoFixForFamily returns Ok.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using System.Linq;


namespace TELBEZO.RET.InvisibilityAdvisor
{
    class VisibilityOfHiddenElementsInImportedFamilies : InvisibilityHelper, IInvisibilityHelper
    {
        string IInvisibilityHelper.Title { get { return this.strTitle; } }

        /// <summary>
        /// Always false here, unlike the sibling helper, which reports true.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable { get { return false; } }

        bool IInvisibilityHelper.CanFix { get { return true; } }

        string IInvisibilityHelper.FixDescription { get { return "The imported Family Instance(s) are hidden"; } }

        string IInvisibilityHelper.Description { get { return Properties.Resources.OmitCategoriesToHide() ; } }

        string IInvisibilityHelper.EvaluationMessage { get { return "The imported Family Instance(s) are hidden"; } }

        /// <summary>
        /// These are separate from the sibling class's static lists, although the evaluation fills
        /// them the same way. Each evaluation of a family empties categoryToUnhide before filling it.
        /// </summary>
        internal static List<Category> categoryToUnhide = new List<Category>();

        /// <summary>
        /// Starts true, and Evaluate sets it to false when the category of the first collected
        /// import is hidden in the view.
        /// </summary>
        internal static bool categoryToNotUnhide = true;

        /// <summary>
        /// Replaced by the newly collected list on each evaluation of a family instance, not
        /// cleared and refilled.
        /// </summary>
        internal static List<ImportInstance> elements = new List<ImportInstance>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal VisibilityOfHiddenElementsInImportedFamilies( IAElement eleHelper, IAView viewHelper) : base(eleHelper, viewHelper)
        {
            this.strTitle = "VisibilityOfHiddenElementsInImportedFamilies";
        }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult evalResult = VisibilityEvaluationResult.Unknown;

            // If either the view helper or the element helper is outside a project, the check
            // stops before any family document is opened.
            if ((this.vHelper.pIsInProject == false) || (this.eHelper.pIsInProject == false))
            {
                evalResult = VisibilityEvaluationResult.NotApplicable;
                return evalResult;
            }
            // If this is in a family, we still count that as a project, and this fix doesn't apply
            if (GetActiveDocument().IsFamilyDocument) { evalResult = VisibilityEvaluationResult.NotApplicable; return evalResult; }

            // This flag alone decides the returned result, so it stays true unless a hidden
            // category is found below.
            bool newCategoryToNeverUnhide = true;

            // If the bottom selected element is not a FamilyInstance, the whole block is skipped
            // and the result ends up Visible.
            FamilyInstance familyInstance = this.eHelper.bottomSelectedElement as FamilyInstance;

            if (familyInstance != null)
            {
                Family family = familyInstance.Symbol.Family;

                // EditFamily yields the family's own document, so the collector searches the
                // family definition rather than the project.
                FilteredElementCollector collector = new FilteredElementCollector(this.eHelper.bottomSelectedElement.Document.EditFamily(family));

                List<ImportInstance> allImportInstance = collector.OfClass(typeof(ImportInstance)).ToElements().Cast<ImportInstance>().ToList();

                elements = allImportInstance;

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
                                // Subcategories are matched by Id. For example, two imports that
                                // carry the same three layer subcategories add three entries, not
                                // six.
                                if (visitedCategory.All(ic => ic.Id != subCategory.Id ))
                                {
                                    visitedCategory.Add(subCategory);

                                    categoryToUnhide.Add(subCategory);

                                }

                            }

                        }

                    }

                }

                if (categoryToUnhide.Count > 0)
                {
                    // Index 0 exists here, because subcategories were gathered only from collected
                    // imports. The third test marks the result Invisible even when nothing is
                    // hidden, as long as the active graphical view reports that the category
                    // cannot be hidden.
                    if (categoryToUnhide.Any(c => c.get_Visible(this.vHelper.pView) == false) || elements[0].Category.get_Visible(this.vHelper.pView) == false || !this.vHelper.pUIDocument.ActiveGraphicalView.CanCategoryBeHidden(elements[0].Category.Id))
                    {
                        evalResult = VisibilityEvaluationResult.Invisible;
                        newCategoryToNeverUnhide = false;

                        // Records separately whether the parent import category itself is hidden,
                        // as opposed to only some of its subcategories.
                        if (elements[0].Category.get_Visible(this.vHelper.pView) == false) { categoryToNotUnhide = false; }

                    }

                }


                if (evalResult != VisibilityEvaluationResult.Invisible)
                {
                    evalResult = VisibilityEvaluationResult.Visible;

                }

            }

            // This overwrites the earlier assignments. For example, a family with no hidden
            // category leaves the flag true and returns Visible.
            evalResult = newCategoryToNeverUnhide ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;

            return evalResult;
        }

        bool IInvisibilityHelper.Fix()
        {
            // Always reports no change.
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
        {
            actions = new List<UIAutomationAction>();

            try
            {
                if (DoFixForFamily() == TaskDialogResult.Ok)
                {
                    // Passes BuiltInParameter.INVALID together with the prompt shown for the
                    // automation step.
                    this.AddSetElementVisibilityAction(actions, BuiltInParameter.INVALID, "Revit will automatically resize the list so that all rows are visible. Can you see one of families or groups that belong to this list?", true);
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                // Any exception is shown to the user, and the method then returns false with an
                // empty action list.
                Common.ShowError(e, "Error fixing " + this.strTitle, null);
            }

            return false;
        }
    }

}
