/*
 * Checks whether an element is hidden in a view by phase settings and offers ways to change them.
 * Evaluate returns NotApplicable until both the element and view caches are initialized, and also
 * for family documents and spatial-element views; otherwise it reports Invisible only when the
 * created/demolished status is Future. Fix and TryGetAutomationActions both start with a task
 * dialog. Fix edits Phase Created values inside a transaction, while the automation path calls the
 * phase-fix helpers and then FixProjectPhase.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Authentication.Shared;
using TELBEZO.Products.Data;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	internal class PhaseInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
	{
		string IInvisibilityHelper.Title
		{
			get
			{
				return this._fullTitle;
			}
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
				return "Phase Settings";
			}
		}
		string IInvisibilityHelper.FixDescription
		{
			get
			{
				return Resources.PhaseSettings;
			}
		}
		string IInvisibilityHelper.EvaluationMessage
		{
			get
			{
				return "Phase Settings";
			}
		}
		internal PhaseInvisibilityHelper(IAElement element, IAView view) : base(element, view)
		{
			this._fullTitle = "Phase";
		}
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
		{
			var invisibilityEvaluationResult = VisibilityEvaluationResult.Unknown;
			if (!_iaElement.CacheIsInitialized() || !_iaView.CacheIsInitialized())
			{
				invisibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
			}
			else if (GetDocument().IsFamilyDocument || _iaView.RevitElement is SpatialElement)
			{
				invisibilityEvaluationResult = VisibilityEvaluationResult.NotApplicable;
			}
			else if (_iaElement.IsCreatedAndDemolishedFalseInAT(_iaView))
			{
				invisibilityEvaluationResult = VisibilityEvaluationResult.Visible;
			}
			else if (GetIACreatedAndDemolishedResult() == ElementOnPhaseStatus.Future)
			{
				invisibilityEvaluationResult = VisibilityEvaluationResult.Invisible;
			}
			else
			{
				invisibilityEvaluationResult = VisibilityEvaluationResult.Visible;
			}
			return invisibilityEvaluationResult;
		}
		private TaskDialog PhaseInvisibilityFixTaskDialog()
		{
			TaskDialog result = GetRetTaskDialog();
			result.MainInstruction = "Wrong phase assignements";
			return result;
		}
		private TaskDialogResult ShowNarrowedOptions(bool notTextualView)
		{
			// The prefix is added only when the argument is true, so Fix shows the plain link
			// texts and the automation path shows the prefixed ones.
			string text = notTextualView ? "For this 'Textual View' only: " : string.Empty;
			TaskDialog taskDialog = PhaseInvisibilityFixTaskDialog();
			taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, text + "Set the element phase created to the view phase");
			taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink2, text + "Modify the view phase created to the element phase");
			taskDialog.TitleAutoPrefix = false;
			return taskDialog.Show();
		}
		bool IInvisibilityHelper.Fix()
		{
			Transaction transaction = null;
			try
			{
				TaskDialogResult taskDialogResult;
				// With several views selected, the generic fix dialog is shown instead of the two
				// links, and its Ok is handled like the first link below.
				if (_iaView.IsMultiViewSelectionForFixActions())
				{
					taskDialogResult = ShowDefaultFixTaskDialog();
				}
				else
				{
					taskDialogResult = ShowNarrowedOptions(false);
				}
				if (taskDialogResult == TaskDialogResult.Cancel)
				{
					return false;
				}
				switch (taskDialogResult)
				{
				case TaskDialogResult.Ok:
				case TaskDialogResult.CommandLink1:
					using (transaction = new Transaction(GetDocument()))
					{
						transaction.Start(BeautifiedAction());
						// In multi-view mode the phase comes from the view's owner element rather
						// than from the view itself.
						_iaElement.RevitElement.get_Parameter(BuiltInParameter.PHASE_CREATED).Set(_iaView.IsMultiViewSelectionForFixActions() ? _iaView.OwnerElement.CreatedPhaseId : _iaView.RevitElement.CreatedPhaseId);
						transaction.Commit();
					}
					break;
				case TaskDialogResult.CommandLink2:
					using (transaction = new Transaction(GetDocument()))
					{
						transaction.Start(BeautifiedAction());
						// This is the reverse direction: the view takes over the element's Phase
						// Created id.
						_iaView.RevitElement.CreatedPhaseId = _iaElement.RevitElement.get_Parameter(BuiltInParameter.PHASE_CREATED).AsElementId();
						transaction.Commit();
					}
					break;
				}
				return true;
			}
			catch (System.Exception ex)
			{
				Common.ShowError(ex, "Failed to fix Phase issues in the view " + _fullTitle, null);
				try
				{
					transaction.RollBack();
				}
				catch
				{
				}
				return false;
			}
		}
		bool IInvisibilityHelper.TryGetAutomationActions(out System.Collections.Generic.List<UIAutomationAction> uiPath)
		{
			// No actions are produced here, so uiPath is null on every return.
			uiPath = null;
			try
			{
				switch (ShowNarrowedOptions(true))
				{
				case TaskDialogResult.CommandLink1:
					FixPhaseOfteElement();
					break;
				case TaskDialogResult.CommandLink2:
					FixViewPhase();
					break;
				case TaskDialogResult.Cancel:
					return false;
				}
				// This runs after either link choice and also for any dialog result other than
				// Cancel.
				FixProjectPhase();
				return true;
			}
			catch (System.Exception ex)
			{
				Common.ShowError(ex, "Failed to add Phase to navigation of View Range for the view " + _fullTitle, null);
				return false;
			}
		}
	}
}
