using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Compares the phase of a room or space with the phase of the view and can set the view phase
    /// to match.
    /// </summary>
    internal class SpatialElementPhaseInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal SpatialElementPhaseInvisibilityHelper(IAElement iAElement, IAView iAView) : base(iAElement, iAView)
        {
            title = "Spatial Element Phase";
        }

        string IInvisibilityHelper.Title => title;

        bool IInvisibilityHelper.IsApplicable => true;
        bool IInvisibilityHelper.CanFix => true;
        string IInvisibilityHelper.Description => "Phases";
        string IInvisibilityHelper.FixDescription => Resources.SpatialElementPhase;
        string IInvisibilityHelper.EvaluationMessage => "Phases";

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            var result = VisibilityEvaluationResult.Unknown;

            // Rule out the types which do not support making invisible from this view
            if (!IAView.ISValid() || !IAElement.ISValid())
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the types which do not support making invisible in document type
            else if (CurrentDocument().IsFamilyDocument || !(IAElement.RevitElement is SpatialElement))
            {
                result = VisibilityEvaluationResult.NotApplicable;
            }
            // Rule out the types which is already part of a closed group
            else if (IAView.IsHidenInClosedGroup(IAElement))
            {
                result = VisibilityEvaluationResult.Visible;
            }
            // Rule out the types which is a Area
            else if (IAElement.RevitElement is Area)
            {
                // Areas have no phase of their own, so they are never reported as hidden by phase.
                result = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // If neither phase parameter exists, the result stays Unknown instead of becoming
                // NotApplicable.
                var pPhase = GetPhaseParameter();
                if (pPhase != null)
                {
                    var phaseASE = pPhase.AsElementId();

                    // Views that have no phase parameter, and elements that have no phase set, are
                    // left to other helpers.
                    if (phaseASE == ElementId.InvalidElementId || IAView.RevitView.get_Parameter(BuiltInParameter.VIEW_PHASE) == null)
                    {
                        result = VisibilityEvaluationResult.NotApplicable;
                    }
                    else if (phaseASE.Equals(IAView.RevitView.get_Parameter(BuiltInParameter.VIEW_PHASE).AsElementId()))
                    {
                        result = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        result = VisibilityEvaluationResult.Invisible;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the Revit PHASE_CREATED (reported as "Phase" in schedules) or 
        /// ROOM_PHASE = ROOM_PHASE_CREATED (reported as "Phase Created") parameter value from Revit.
        /// If the PHASE_CREATED is empty, we see if ROOM_PHASE_CREATED has a value.  This represents
        /// a strange, unselectable case that really should have the same value as PHASE_CREATED,
        /// so the code we write (that sets the view phase) uses that value.
        /// </summary>
        /// <returns>Revit Parameter containing the phase.</returns>
        private Parameter GetPhaseParameter()
        {

            Parameter pPhase = IAElement.RevitElement.get_Parameter(BuiltInParameter.PHASE_CREATED);

            // special case where the phase is empty, but ROOM_PHASE_CREATED has a value
            if (pPhase == null || !pPhase.HasValue)
            {
                // Only falls back when PHASE_CREATED is missing or empty. The fallback itself may
                // also be null.
                pPhase = IAElement.RevitElement.get_Parameter(BuiltInParameter.ROOM_PHASE);
            }

            return pPhase;
        }

        bool IInvisibilityHelper.Fix()
        {

            Transaction m_trans = null;
            try
            {

                if (ConfirmFixingEvent() == TaskDialogResult.Ok)
                {
                    var pPhase = GetPhaseParameter();

                    using (m_trans = new Transaction(CurrentDocument()))
                    {
                        m_trans.Start(GetTransactionName());
                        // set the view phase to the phase of the element
                        IAView.RevitView.get_Parameter(BuiltInParameter.VIEW_PHASE).Set(pPhase.AsElementId());

                        m_trans.Commit();
                    }

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Failed to make Element Visible in " + title, null);
                try
                {
                    m_trans.RollBack();
                }
                catch
                { }

                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> automationActions)
        {
            // Unlike the other helpers, this leaves the out list as null, so callers must not read
            // it without checking.
            automationActions = null;
            try
            {
                if (ConfirmFixingEvent() == TaskDialogResult.Ok)
                {
                    AddViewPropertiesAction();
                    AddPhaseParameterAction();
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Failed to Set BreadCrumb in " + title, null);
                return false;
            }
        }
    }
}
