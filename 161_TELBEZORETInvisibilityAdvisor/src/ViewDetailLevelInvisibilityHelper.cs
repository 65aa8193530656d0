/*
 * Checks whether a family instance is hidden because the view's detail level is not one its family
 * geometry is set to show at, and offers to set the controlling view to Fine. Evaluate gives
 * NotApplicable for invalid input, for elements that are not family instances, and for sheets. It
 * gives Visible for families that cannot be edited. Otherwise it opens the family for editing and
 * searches its elements, recursing into nested instances and comparing each element's visibility
 * flags with the detail level. Fix sets Fine in a transaction after the user confirms.
 * TryGetAutomationActions instead builds UI steps for the Options Bar or the Project Browser.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class ViewDetailLevelInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal ViewDetailLevelInvisibilityHelper(IAElement element, IAView view) : base(element, view)
        {
            this.title = Common.GetText(7672/*ViewDetailLevel*/);
        }

        string IInvisibilityHelper.Title => title;
        bool IInvisibilityHelper.IsApplicable => true;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => Common.GetText(7798/*View Detail Level*/);
        string IInvisibilityHelper.FixDescription => Properties.Resources.ViewDetailLevel;
        string IInvisibilityHelper.EvaluationMessage => Common.GetText(7798/*View Detail Level*/);

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityEvaluationResult = VisibilityEvaluationResult.Unknown;
            if (Element.IsValid() == false || View.IsValid() == false)
            {
                visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                // Only family instances have family geometry to inspect, and sheets are excluded.
                if ((Element.Current is FamilyInstance) == false || View.Current is ViewSheet)
                {
                    visibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
                }
                else
                {
                    FamilyInstance familyInstance = Element.Current as FamilyInstance;
                    // A family that cannot be edited cannot be opened to read its per-level
                    // settings, so it is reported Visible rather than Invisible.
                    if (familyInstance.Symbol.Family.IsEditable == true)
                    {
                        // loopedOnce is passed by reference so that every recursion level shares
                        // one flag.
                        bool loopedOnce = false;
                        if (IsElementVisibilityAndLoDSetAppropriately(familyInstance, View.Current, ref loopedOnce))
                        {
                            visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                        }
                        else
                        {
                            visibilityEvaluationResult = VisibilityEvaluationResult.Invisible;
                        }
                    }
                    else
                    {
                        visibilityEvaluationResult = VisibilityEvaluationResult.Visible;
                    }
                }
            }
            return visibilityEvaluationResult;
        }

        private static bool IsElementVisibilityAndLoDSetAppropriately(FamilyInstance familyInstance, View view, ref bool loopedOnce)
        {
            // EditFamily opens the family as its own document. It is closed without saving only
            // when it holds no changes.
            Document newFamilyDoc = familyInstance.Document.EditFamily(familyInstance.Symbol.Family);
            FilteredElementCollector familyDocCollector = new FilteredElementCollector(newFamilyDoc);
            bool isElementVisibilityAndLoDSetAppropriately = false;
            // The level is read from the view that GetControllingView returns for
            // VIEW_DETAIL_LEVEL. This is the same view that Fix later changes.
            ViewDetailLevel viewDetailLevel = GetControllingView
                    (view, BuiltInParameter.VIEW_DETAIL_LEVEL).DetailLevel;
            // Element types are skipped, and each family element is tested against the outer view
            // with AreViewsSame.
            foreach (Element insideElem in familyDocCollector.WhereElementIsNotElementType())
            {
                if (AreViewsSame(insideElem, view))
                {
                    if (insideElem is FamilyInstance)
                    {
                        // A nested instance is searched recursively with the same view, which
                        // opens its own family document in turn.
                        isElementVisibilityAndLoDSetAppropriately = IsElementVisibilityAndLoDSetAppropriately(insideElem as FamilyInstance, view, ref loopedOnce);
                    }
                    else
                    {
                        loopedOnce = true;
                        isElementVisibilityAndLoDSetAppropriately = IsElementVisibilityAndLoDSetAppropriately(insideElem, viewDetailLevel);
                    }

                    // One element shown at the current level is enough, so the first success stops
                    // the search. For example, in a Coarse view, a Fine-only solid followed by a
                    // Coarse-visible line returns true at the line.
                    if (isElementVisibilityAndLoDSetAppropriately)
                    {
                        break;
                    }
                }

            }
            if (newFamilyDoc.IsModified == false)
            {
                newFamilyDoc.Close(false);
            }
            return isElementVisibilityAndLoDSetAppropriately;
        }

        private static bool IsElementVisibilityAndLoDSetAppropriately(Element element, ViewDetailLevel viewDetailLevel)
        {
            bool isElementVisibilityAndLoDSetAppropriately = false;
            FamilyElementVisibility familyElementVisibility = GetFamilyElementVisibility(element);
            // An element without family visibility settings counts as not shown.
            if (familyElementVisibility != null)
            {
                // Only the three named levels can match. For example, a Medium view and an element
                // shown in Coarse and Fine but not Medium yield false.
                if ((viewDetailLevel == ViewDetailLevel.Fine && familyElementVisibility.IsShownInFine) ||
                        (viewDetailLevel == ViewDetailLevel.Medium && familyElementVisibility.IsShownInMedium) ||
                        (viewDetailLevel == ViewDetailLevel.Coarse && familyElementVisibility.IsShownInCoarse))
                {
                    isElementVisibilityAndLoDSetAppropriately = true;
                }
            }

            return isElementVisibilityAndLoDSetAppropriately;
        }

        bool IInvisibilityHelper.Fix()
        {
            Transaction transaction = null;
            try
            {
                // Nothing is changed unless the user answers Ok.
                if (ShowYesNoForModification() == TaskDialogResult.Ok)
                {
                    // Changing the controlling view targets the same view whose detail level
                    // Evaluate read.
                    View itemView = GetControllingView(BuiltInParameter.VIEW_DETAIL_LEVEL);
                    using (transaction = new Transaction(Document))
                    {
                        transaction.Start(TransactionName());
                        itemView.DetailLevel = ViewDetailLevel.Fine;
                        transaction.Commit();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, Common.GetText(3354/*"Issue in fixing "*/) + title, null);
                // The rollback can itself throw, for instance when the transaction was never
                // created, so its exception is swallowed and false is still returned.
                try
                {
                    transaction.RollBack();
                }
                catch { }
                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uIAutomationActions)
        {
            uIAutomationActions = null;
            try
            {
                if (ShowYesNoForModification() == TaskDialogResult.Ok)
                {
                    View itemView = GetControllingView(BuiltInParameter.VIEW_DETAIL_LEVEL);
                    uIAutomationActions = new List<UIAutomationAction>();
                    // When the evaluated view controls its own detail level, a single step points
                    // the user at the Options Bar, with Fine inserted into the text.
                    if (itemView.Id.Equals(View.Current.Id))
                    {
                        uIAutomationActions.Add(new UIAutomationAction(string.Empty, UIAutomationActionType.ClickButton, new List<string> { string.Format(Common.GetText(7832/*"Set the detail level control to " +
                    "{0} in the Options Bar at the bottom of the Revit window."*/), ViewDetailLevel.Fine) }, false, 100));
                    }
                    else
                    {
                        // Otherwise the controlling view is registered with AddActiveViewToIgnore
                        // and view activation is posted. The Project Browser steps then select the
                        // view by name and click through Detail Level, Fine and OK.
                        AddActiveViewToIgnore(itemView.Id);
                        PostCommand(PostableCommand.ActivateView);

                        uIAutomationActions.Add(new UIAutomationAction(
                                Common.GetText(1330/*"Project Browser"*/), UIAutomationActionType.SelectFromList,
                                new List<string> { itemView.Name }, false, 100));

                        uIAutomationActions.Add(new UIAutomationAction(
                                Common.GetText(1330/*"Project Browser"*/), UIAutomationActionType.ClickControl,
                                new List<string> { null, Common.GetText(1362/*Detail Level*/), Common.GetText(7870/*Fine*/), Common.GetText(7882/*OK*/) }, false, 500));

                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                Common.ShowError(exception, Common.GetText(2272/*"Issue in demo of "*/) + title, null);
                return false;
            }
        }
    }
}
