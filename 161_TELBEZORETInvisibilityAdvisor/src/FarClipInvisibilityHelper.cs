/*
 * Decides whether the far clip plane of a section-type view hides an element, and offers to switch
 * far clipping off. Evaluate filters out invalid inputs, non-ViewSection views, elevations in
 * family documents and view-specific elements owned by another view. It then reports Visible when
 * far clipping is off; otherwise it compares the element's corner points against the far clip
 * offset along the view direction. Fix and TryGetAutomationActions both start with the shared fix
 * dialog. Both then act on the view returned by GetControllingView, which can differ from the
 * displayed view.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor {
    internal class FarClipInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {
        
        internal FarClipInvisibilityHelper( IAElement iaelCriterion, IAView iaviView) : base(iaelCriterion, iaviView) {
            // The title also serves as Description and EvaluationMessage, so changing it changes
            // all three texts.
            this.strTitle = "Far Clip (Clip Plane)";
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
            return this.strTitle;
        } }

        string IInvisibilityHelper.FixDescription { get {
            return Properties.Resources.FarClip;
        } }

        string IInvisibilityHelper.EvaluationMessage { get {
            return this.strTitle;
        } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
            var result = VisibilityEvaluationResult.Unknown;

            if (!this.iaviView.IsValid() || !this.iaelCriterion.IsValid()) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (!(this.iaviView.View is ViewSection) || (this.GetDocument().IsFamilyDocument && (this.iaviView.View.ViewType == ViewType.Elevation))) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else if (this.iaelCriterion.Element.ViewSpecific && !this.iaelCriterion.Element.OwnerViewId.Equals(this.iaviView.View.Id)) {
                result = VisibilityEvaluationResult.NotApplicable;
            } else {
                this.GetControllingView(BuiltInParameter.VIEWER_BOUND_ACTIVE_FAR);
                // A value of 0 means far clipping is off in this view, so nothing can lie beyond
                // the plane.
                if (this.iaviView.View.get_Parameter(BuiltInParameter.VIEWER_BOUND_ACTIVE_FAR).AsInteger() == 0) {
                    result = VisibilityEvaluationResult.Visible;
                } else if (this.iaelCriterion.GetBoundingBox() == null) {
                    result = VisibilityEvaluationResult.Unknown;
                } else if (this.iaelCriterion.Element.ViewSpecific && !this.iaelCriterion.Element.OwnerViewId.Equals(this.iaviView.View.Id)) {
                    result = VisibilityEvaluationResult.NotApplicable;
                } else {
                    // AsDouble returns the offset in Revit internal length units, the same units
                    // as the view origin and corner points.
                    var tFarClipOffset = this.iaviView.View.get_Parameter(BuiltInParameter.VIEWER_BOUND_OFFSET_FAR).AsDouble();
                    var tPTCornerPoints = this.GetElementCornerPoints();
                    // Only a Beyond location counts as hidden; any other location the helper
                    // reports is treated as Visible.
                    if (InvisibilityHelper.GetClippedViewerLocation(tFarClipOffset, this.iaviView.View.Origin, this.iaviView.GetViewDirection(), tPTCornerPoints) == ClippedViewerLocation.Beyond) {
                        result = VisibilityEvaluationResult.Invisible;
                    } else {
                        result = VisibilityEvaluationResult.Visible;
                    }
                }
            }

            return result;
        }

        bool IInvisibilityHelper.Fix() {
            Transaction tTransaction = null;

            try {
                // Handle response
                if (this.ShowFixDialog() == TaskDialogResult.Ok) {
                    // The flag is read from the controlling view rather than the displayed view,
                    // since that is the view whose setting actually governs the far clip.
                    var tVParm = this.GetControllingView(BuiltInParameter.VIEWER_BOUND_ACTIVE_FAR).get_Parameter(BuiltInParameter.VIEWER_BOUND_ACTIVE_FAR);
                    // A read-only flag cannot be changed here, so the method returns false without
                    // opening a transaction.
                    if (!tVParm.IsReadOnly) {
                        using (tTransaction = new Transaction(this.GetDocument())) {
                            tTransaction.Start(this.GetTransactionName());
                            tVParm.Set(0);
                            tTransaction.Commit();
                        }
                        return true;
                    } else {
                        return false;
                    }
                }
            } catch (System.Exception e) {
                // The context label joins the method name and title, e.g. "Fix" + "Far Clip (Clip
                // Plane)" gives "FixFar Clip (Clip Plane)".
                Common.ShowError(e, nameof(IInvisibilityHelper.Fix) + this.strTitle, null);
                try {
                    // Rollback is attempted best-effort; any exception it raises is swallowed so
                    // the original error stays the one reported.
                    tTransaction.RollBack();
                } catch { }
            }

            // Reached when the dialog is not confirmed or an exception was caught.
            return false;
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out System.Collections.Generic.List<UIAutomationAction> screenActions) {
            screenActions = new System.Collections.Generic.List<UIAutomationAction>();

            try {
                // Handle response
                if (this.ShowFixDialog() == TaskDialogResult.Ok) {
                    var tVParm = this.GetControllingView(BuiltInParameter.VIEWER_BOUND_ACTIVE_FAR);
                    // If the displayed view controls the setting itself, the user is sent to its
                    // properties; otherwise the setting lives on another view.
                    if (tVParm.Id.Equals(this.iaviView.View.Id)) {
                        this.ActivateView();
                        this.OpenViewProperties();
                    } else {
                        this.SelectElement(tVParm.Id);
                        this.PostCommand(PostableCommand.ManageViewTemplates);

                        // Queues a list selection of the controlling view's name, so the template
                        // manager opens on that view.
                        screenActions.Add(new UIAutomationAction(this.strListAutomationId, UIAutomationActionType.SelectFromList, new System.Collections.Generic.List<string> { tVParm.Name }, false, 100));
                    }

                    return true;
                }
            } catch (System.Exception e) {
                Common.ShowError(e, nameof(IInvisibilityHelper.TryGetAutomationActions) + this.strTitle, null);
            }

            return false;
        }

    }
}
