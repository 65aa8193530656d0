/*
 * Checks whether a view's phase filter hides an element, and offers to change that. Evaluate runs
 * a chain of checks in order: the element and view must be evaluable, and the document must not be
 * a family document. It then applies the view's own phase-filter test, and finally compares the
 * element's phase status with the filter's presentation for that status. Fix and
 * TryGetAutomationActions both start by showing the same two-link task dialog. Fix edits the
 * filter inside a transaction, while the automation path posts Revit commands and returns the UI
 * steps still to be done.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	class PhaseFilterInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		internal PhaseFilterInvisibilityHelper(IAElement invisibleElement, IAView invalidView)
			: base(invisibleElement, invalidView)
		{
			_reason = "9364";
		}

        string IInvisibilityHelper.Title
        {
            get { return _reason; }
        }

        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                return true;
            }
        }

        bool IInvisibilityHelper.CanFix
        {
            get
            {
                return true;
            }
        }

        string IInvisibilityHelper.Description
        {
            get
            {
                return "9430";
            }
        }

        string IInvisibilityHelper.FixDescription
        {
            get
            {
                return Resources.PhaseFilter;
            }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return "9430";
            }
        }

        /// <summary>
        /// Only a DontShow presentation for the element's phase status yields Invisible; every
        /// other path past the applicability checks returns Visible. For example, an element with
        /// status Demolished, under a filter whose Demolished entry is DontShow, is reported
        /// Invisible.
        /// </summary>
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityResult = VisibilityEvaluationResult.Unknown;
            if (!IsEvaluatableElement() || !IsValidView())
            {
                visibilityResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_activeDocument.IsFamilyDocument)
            {
                visibilityResult = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_invalidView.IsValidPhaseFilter(_invisibleElement))
            {
                visibilityResult = VisibilityEvaluationResult.Visible;
            }
            else
            {
                ElementOnPhaseStatus status = CheckVisiblityParameterValue();
                // Future and None statuses are treated as Visible without consulting the filter.
                if (status == ElementOnPhaseStatus.Future || status == ElementOnPhaseStatus.None)
                {
                    visibilityResult = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    // The filter comes from the view's VIEW_PHASE_FILTER parameter; if that id
                    // does not resolve to a PhaseFilter, the result stays Visible.
                    PhaseFilter phaseFilter = _activeDocument.GetElement(_invalidView.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER).AsElementId()) as PhaseFilter;
                    if (phaseFilter != null && phaseFilter.GetPhaseStatusPresentation(status) == PhaseStatusPresentation.DontShow)
                    {
                        visibilityResult = VisibilityEvaluationResult.Invisible;
                    }
                    else
                    {
                        visibilityResult = VisibilityEvaluationResult.Visible;
                    }
                }
            }
            return visibilityResult;
        }

		#region IInvisibilityHelper Members

        private TaskDialog CreateTaskDialog()
		{
            TaskDialog fixTaskDialog = CreateBasicTaskDialog();
            fixTaskDialog.MainInstruction = "9456";

			return fixTaskDialog;
		}

		TaskDialogResult GetFixTaskDialogResult(bool isVerbose)
		{
			// In verbose mode both command-link labels get the same prefix; otherwise they are
			// shown without one.
			string fixPrefixText = (isVerbose == true ? "9632" : string.Empty);

			TaskDialog fixTaskDialog = this.CreateTaskDialog();
			fixTaskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, fixPrefixText + "9652");
			fixTaskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, fixPrefixText + "9704");
			fixTaskDialog.TitleAutoPrefix = false;

			TaskDialogResult taskDialogResult = fixTaskDialog.Show();

			return taskDialogResult;
		}

		bool IInvisibilityHelper.Fix()
		{
            Transaction transaction = null;
			try
			{
				// Only the first command link changes the model; the second link, or closing the
				// dialog, returns false with no edits.
				TaskDialogResult dialogResult = this.GetFixTaskDialogResult(true);
				if (dialogResult == TaskDialogResult.CommandLink1)
				{
					ElementOnPhaseStatus elementPhaseStatus = CheckVisiblityParameterValue();
					// Future and None have no filter entry to change here, so the fix reports
					// false, matching Evaluate, which treats them as Visible.
					if (elementPhaseStatus == ElementOnPhaseStatus.Future || elementPhaseStatus == ElementOnPhaseStatus.None)
					{
						return false;
					}
					else
					{
						PhaseFilter viewPhaseFilter = _activeDocument.GetElement(_invalidView.get_Parameter(BuiltInParameter.VIEW_PHASE_FILTER).AsElementId()) as PhaseFilter;					
						using (transaction = new Transaction(_activeDocument))
						{
							transaction.Start("PhaseFilter_Fix");
							// Sets the filter's entry for this element's status to ShowByCategory,
							// so in views using this filter the element is drawn by its category
							// settings.
							viewPhaseFilter.SetPhaseStatusPresentation(elementPhaseStatus, PhaseStatusPresentation.ShowByCategory);
							transaction.Commit();
						}						
						return true;
					}				
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				Common.ShowError(ex, "Error while trying to run PhaseFilterInvisibilityHelper_ApplyFix : " + _reason);
				try
				{
					transaction.RollBack();
				}
				catch {}
				return false;
			}
		}

		/// <summary>
		/// Returns true when the user picked a link and the matching commands were posted. The out
		/// list then holds the UI steps still left to do, and it is empty when the checked view
		/// itself owns the phase-filter setting.
		/// </summary>
		bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uiAutomationActions)
		{
			uiAutomationActions = new List<UIAutomationAction>();
			try
			{
				TaskDialogResult dialogResult = this.GetFixTaskDialogResult(true);
				if (dialogResult.Equals(TaskDialogResult.CommandLink1))
				{
					View ownerView = this.GetOwnerView(BuiltInParameter.VIEW_PHASE_FILTER);
					// If the checked view is the owner returned for VIEW_PHASE_FILTER, the
					// override is automated on it directly and its settings are saved. Otherwise
					// the owner view's settings are opened, the Phase Filters dialog is posted,
					// and the owner's name is queued for selection from a list.
					if (_invalidView.View.Id.Equals(ownerView.Id))
					{
						base._AutomateApplyOverrideToSelected_OriginalView();
						base._SaveSettings_OriginalView();						
					}
					else
					{
						base._OpenSettings_OwnerView(ownerView.Id);
						base._PostApplicationCommand(PostableCommand.ViewPhaseFilters);

						uiAutomationActions.Add(new UIAutomationAction("1330", UIAutomationActionType.SelectFromList, new List<string> { ownerView.Name }));
					}

					return true;
				}
				else if (dialogResult == TaskDialogResult.CommandLink2)
				{
					// The second link posts the view template switch command and queues a step
					// that selects the View Templates tab.
					base._PostApplicationCommand(PostableCommand.ViewSwitchTemplate);
					uiAutomationActions.Add(new UIAutomationAction("9782", UIAutomationActionType.SelectTab, new List<string> { "View Templates" }));
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
                // Any exception is shown to the user and reported as false; the out list keeps
                // whatever was added before the failure.
                Common.ShowError(ex, "2272" + _reason);
				return false;
			}
		}
		#endregion
	}
}
