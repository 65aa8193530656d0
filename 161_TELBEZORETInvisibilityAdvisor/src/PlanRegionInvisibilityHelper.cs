/*
 * Decides whether a plan view fails to show an element and, if so, offers a fix that turns the
 * view's crop box off. Evaluate rules out invalid inputs and non-plan views. It returns Visible
 * when the view already shows the element, and otherwise returns whatever EvaluateByGeometry
 * decides. Fix applies its change inside a single transaction after the user confirms the shared
 * fix dialog. TryGetAutomationActions instead activates the view and opens its properties.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor {

    internal class PlanRegionInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {
        
        internal PlanRegionInvisibilityHelper( IAElement iaelCriterion, IAView iaviView) : base(iaelCriterion, iaviView) {
            this.strTitle = "Plan Region";
        }

        string IInvisibilityHelper.Title {
            get {
                return this.strTitle;
            }
        }

        bool IInvisibilityHelper.CanFix { get {
            return true;
        } }

        bool IInvisibilityHelper.IsApplicable { get {
            return true;
        } }

        string IInvisibilityHelper.Description { get {
            // Description and EvaluationMessage use fixed text rather than the title.
            return "Enable Plan Region";
        } }

        string IInvisibilityHelper.FixDescription { get {
            return Properties.Resources.PlanRegion;
        } }

        string IInvisibilityHelper.EvaluationMessage { get {
            return "Enable Plan Region";
        } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
            var result = VisibilityEvaluationResult.Unknown;

            if (!this.iaviView.IsValid() || !this.iaelCriterion.IsValid()) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (!(this.iaviView.View is ViewPlan)) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (this.iaviView.ShowsElement(this.iaelCriterion)) {
                result = VisibilityEvaluationResult.Visible;
            } else {
                result = this.EvaluateByGeometry();
            }

            return result;
        }

        bool IInvisibilityHelper.Fix() {
            Transaction tTransaction = null;

            try {
                // Handle response
                if (this.ShowFixDialog() == TaskDialogResult.Ok) {
                    var tVPlan = this.iaviView.View as ViewPlan;

                    using (tTransaction = new Transaction(this.GetDocument())) {
                        tTransaction.Start(this.GetTransactionName());
                        // The change is made on the displayed view itself, not on a controlling
                        // view or template.
                        tVPlan.CropBoxActive = false;
                        tTransaction.Commit();
                    }

                    return true;
                }
            } catch (System.Exception e) {
                // The label is "Fix" plus the title, e.g. "FixPlan Region".
                Common.ShowError(e, nameof(IInvisibilityHelper.Fix) + this.strTitle, null);
                try {
                    // Any rollback failure is ignored so that only the first error is shown.
                    tTransaction.RollBack();
                } catch { }
            }

            // False covers both a declined dialog and a caught exception.
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out System.Collections.Generic.List<UIAutomationAction> screenActions) {
            screenActions = new System.Collections.Generic.List<UIAutomationAction>();

            try {
                if (this.ShowFixDialog() == TaskDialogResult.Ok) {
                    this.ActivateView();
                    // No screen actions are queued here; the list stays empty and the user edits
                    // the view properties directly.
                    this.OpenViewProperties();
                    return true;
                }
            } catch (System.Exception e) {
                Common.ShowError(e, nameof(IInvisibilityHelper.TryGetAutomationActions) + this.strTitle, null);
            }

            return false;
        }

    }
}
