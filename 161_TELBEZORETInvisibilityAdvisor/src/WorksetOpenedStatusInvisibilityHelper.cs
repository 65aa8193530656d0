/*
 * Decides whether an element in a workshared project is hidden because its workset is closed, and
 * points the user to the Worksets command to reopen it. Evaluate first rules out cases this check
 * does not cover: filter flags not all set, a family document, or a non-workshared one. An element
 * already visible in the view counts as Visible before the workset table is consulted. Fix changes
 * nothing; TryGetAutomationActions runs the Worksets command once the user confirms the info
 * dialog.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// This class determines if an element isn't visible in its owner view because of the
	/// Workset of the element is closed, when using Worksharing.
	/// </summary>
	class WorksetOpenedStatusInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element"></param>
		/// <param name="view"></param>
		internal WorksetOpenedStatusInvisibilityHelper( IAElement element, IAView view ) : base( element, view )
		{
	   		title = Resources.IA_InvisibilityReason_WorkSetOpenedStatus;
		}

		string IInvisibilityHelper.Title {
			get {
				return title;
			}
		}
		bool IInvisibilityHelper.IsApplicable {
			get {
				// Reports false whatever the element or view, even though CanFix reports true.
				return false;
			}
		}
		bool IInvisibilityHelper.CanFix {
			get {
				return true;
			}
		}
		string IInvisibilityHelper.Description {
			get {
				return Resources.FixWorkSetClosedInvisibility;
			}
		}
		string IInvisibilityHelper.FixDescription {
			get {
				return Resources.WorksetClosed;
			}
		}
		string IInvisibilityHelper.EvaluationMessage {
			get {
				return Resources.Ok;
			}
		}
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
			VisibilityEvaluationResult visibilityEvaluation = VisibilityEvaluationResult.Unknown;

			if( !_iaView.IsAllFilterFlagSet()
			|| !_iaElement.IsAllFilterFlagSet() ) {
				visibilityEvaluation = VisibilityEvaluationResult.NotApplicable;
			}
			else if( GetDocument().IsFamilyDocument
			|| !GetDocument().IsWorkshared ) {
				visibilityEvaluation = VisibilityEvaluationResult.NotApplicable;
			}
			else if( _iaView.IsElementVisibleInView( _iaElement ) ) {
				visibilityEvaluation = VisibilityEvaluationResult.Visible;
			}
			else {
				var worksetId = GetWorksetId();
				// Without a valid workset id, a closed workset cannot be the cause, so this check
				// reports Visible rather than blaming it.
				if( null == worksetId || WorksetId.InvalidWorksetId == worksetId ) {
					visibilityEvaluation = VisibilityEvaluationResult.Visible;
				}
				else if( GetDocument().GetWorksetTable().GetWorkset( worksetId ).IsOpen ) {
					visibilityEvaluation = VisibilityEvaluationResult.Visible;
				}
				else {
					// The element is hidden and its workset is not open, so this cause explains
					// the invisibility.
					visibilityEvaluation = VisibilityEvaluationResult.Invisible;
				}
			}

			return visibilityEvaluation;
		}

		bool IInvisibilityHelper.Fix() {
			// Nothing is changed here; the workset is opened by the user through the Worksets
			// command.
			return false;
		}

		bool IInvisibilityHelper.TryGetAutomationActions( out List<UIAutomationAction> uiActions ) {
			// Stays null on every path, because the fix is a command run rather than a list of UI
			// steps.
			uiActions = null;

			try {
				if( TaskDialogResult.Ok == ShowParameterInfoDialog() ) {
					this.ProgramaticallyRunCommand( PostableCommand.Worksets );
					return true;
				}
				return false; // User chose to Cancel

			} catch( System.Exception ex ) {

				Common.ShowError( ex, "WorksetInvisibilityHelper.FixFromRelatedView: " + title, null );
				return false;
			}
		}

    } // end of class WorksetOpenedStatusInvisibilityHelper
} // end of namespace TELBEZO.RET.InvisibilityAdvisor
