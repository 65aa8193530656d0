/*
 * Checks whether a mass element is hidden because the document's temporary mass display override
 * is off, and can switch that override on. Evaluate works through a fixed order of checks: invalid
 * objects, family documents and elements of other categories are not applicable, and only the
 * NoOverride setting counts as hiding the element. Fix and TryGetAutomationActions each ask the
 * user first through the inherited ShowQueryDialog. Fix then changes the document directly inside
 * a transaction, while TryGetAutomationActions returns ribbon clicks for the caller to run.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class MassSettingsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal MassSettingsInvisibilityHelper(IAElement element, IAView view)
            : base(element, view)
        {
            // Title is shown to the user and is also appended to the error texts in both catch
            // blocks.
            this.Title = Resources.MassSettings;
        }

        #region IInvisibilityHelper

        string IInvisibilityHelper.Title => Title;

        /// <summary>
        /// Always true; the category and document filtering happens in Evaluate instead.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable => true;

        bool IInvisibilityHelper.CanFix => true;

        string IInvisibilityHelper.Description => Resources.MassVisibilityTip;

        string IInvisibilityHelper.FixDescription => Resources.MassOff;

        string IInvisibilityHelper.EvaluationMessage => Resources.MassVisibilityTip;

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            var eval = VisibilityEvaluationResult.Unknown;

            // Validity is checked first so the later calls never touch a deleted view or element.
            if (View.IsValidObject == false || Element.IsValidObject == false)
            {
                eval = VisibilityEvaluationResult.NotApplicable;
            }
            else if (GetDocument().IsFamilyDocument == true || Element.GetCategoryId().IntegerValue != -2003400)
            {
                eval = VisibilityEvaluationResult.NotApplicable;
            }
            else if (View.IsInvalidInView(Element))
            {
                eval = VisibilityEvaluationResult.Visible;
            }
            else if (GetDocument().MassDisplayTemporaryOverride == MassDisplayTemporaryOverrideType.NoOverride)
            {
                eval = VisibilityEvaluationResult.Invisible;
            }
            else
            {
                eval = VisibilityEvaluationResult.Visible;
            }
            
            return eval;
        }

        bool IInvisibilityHelper.Fix()
        {
            Transaction transaction = null;

            try
            {
                if (ShowQueryDialog() == TaskDialogResult.Yes)
                {
                    using (transaction = new Transaction(GetDocument()))
                    {
                        // The document property can only be changed inside a started transaction,
                        // so Start must come before the assignment.
                        transaction.Start(GetTransactionName());
                        GetDocument().MassDisplayTemporaryOverride = MassDisplayTemporaryOverrideType.ShowMassFormAndFloors;
                        transaction.Commit();
                    }

                    // True means the override was set and committed; declining the dialog returns
                    // false without any change.
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // something went wrong
                Common.ShowError(ex, CommonDialogWindows.AlwaysHideProblemText + Title);

                // roll back transaction
                try
                {
                    // The rollback has its own try so a second failure is swallowed and the method
                    // still returns false.
                    transaction.RollBack();
                }
                catch { }

                return false;
            }
        }

        /// <summary>
        /// Nothing is clicked here: two click actions are queued, each with a 100 delay, first the
        /// "Visibility / Graphics" group on the "Home" tab, then an unnamed button and menu. If the
        /// user declines, the list stays empty and false is returned.
        /// </summary>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> solution)
        {
            solution = new List<UIAutomationAction>();

            try
            {
                if (ShowQueryDialog() == TaskDialogResult.Yes)
                {
                    solution.Add(new UIAutomationAction(String.Empty,
                        UIAutomationActionType.ClickControl,
                        new List<string>()
                        {
                            ControlType.TabControl, "Home",
                            ControlType.Group, "Visibility / Graphics"
                        },
                        false,
                        100));
                    solution.Add(new UIAutomationAction(String.Empty,
                        UIAutomationActionType.ClickControl,
                        new List<string>()
                        {
                            ControlType.Button, "",
                            ControlType.Menu, ""
                        },
                        false,
                        100));
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // something went wrong
                Common.ShowError(ex, CommonDialogWindows.FixabilityProblemText + Title);
                return false;
            }
        }
        #endregion
    }
}
