using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// This class determines if an element isn't visible in its owner view because 
	/// the Workset to which it belongs is not visible, when using Worksharing.
	/// </summary>
	class LinkWorksetVisibilityInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element"></param>
		/// <param name="view"></param>
		internal LinkWorksetVisibilityInvisibilityHelper( IAElement element, IAView view )
			: base( element, view )
		{
	   		title = Resources.IA_InvisibilityReason_LinkedWorksetVisibility;
		}

		string IInvisibilityHelper.Title {
			get {
				return title;
			}
		}
		bool IInvisibilityHelper.IsApplicable {
			get {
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
				return Resources.FixLinkedWorkSetInvisibility;
			}
		}
		string IInvisibilityHelper.FixDescription {
			get {
				return Resources.LinkedModelWorksetNotVisible;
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
			|| !GetDocument().IsWorkshared
			|| !_iaElement.IsDocumentLinkedElement() ) {
				visibilityEvaluation = VisibilityEvaluationResult.NotApplicable;
			}
			else if( _iaView.IsElementVisibleInView( _iaElement ) ) {
				visibilityEvaluation = VisibilityEvaluationResult.Visible;
			}
			else {
				// The Workset Visibility property cannot be modified for worksets in linked Revit models from the project model
				// Note: A "Yes" or "No" value for Workset Visibility isn't modifiable in the Visibility/Graphics Overrides dialog box and must be modified in the linked Revit model 
				visibilityEvaluation = VisibilityEvaluationResult.Unknown;
			}

			return visibilityEvaluation;
		}

		/// <summary>
		/// The linked workset's visibility cannot be changed from the host project, so this always
		/// returns false.
		/// </summary>
		bool IInvisibilityHelper.Fix() {
			return false;
		}

		bool IInvisibilityHelper.TryGetAutomationActions( out List<UIAutomationAction> uiActions ) {
			// The list is created before the dialog, so the caller gets an empty list rather than
			// null when the user cancels or an exception occurs.
			uiActions = new List<UIAutomationAction>();

			try {
				if( TaskDialogResult.Ok == ShowParameterInfoDialog() ) {
					// Queues a UI automation step that filters the property row for this built-in
					// parameter under the Visibility label for the user to change.
					this.AddPropertyRowFilterUIAutomation( uiActions, (BuiltInParameter) ( -1006965 ), Resources.Visibility, true );
					return true;
				}
				return false;

			} catch( System.Exception ex ) {

				Common.ShowError( ex, "WorksetVisibilityInvisibilityHelper.FixFromRelatedView: " + title, null );
				return false;
			}
		}

    } // end of class LinkWorksetVisibilityInvisibilityHelper
} // end of namespace TELBEZO.RET.InvisibilityAdvisor
