using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// This class determines if an element isn't visible in its owner view because of the
	/// Scale of the element is larger than the current scale of its owner views.
	/// </summary>
	class ViewScaleInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element"></param>
		/// <param name="view"></param>
		internal ViewScaleInvisibilityHelper( IAElement element, IAView view ) : base( element, view )
		{
	   		title = Resources.IA_InvisibilityReason_ViewScale;
		}

		string IInvisibilityHelper.Title {
			get {
				return title;
			}
		}
		bool IInvisibilityHelper.IsApplicable {
			get {
				var scaleParameter = GetParameter();
				return ( scaleParameter != null
				&& !scaleParameter.IsReadOnly );
			}
		}
		bool IInvisibilityHelper.CanFix {
			get {
				return true;
			}
		}
		string IInvisibilityHelper.Description {
			get {
				return Resources.FixViewScaleInvisibility;
			}
		}
		string IInvisibilityHelper.FixDescription {
			get {
				return Resources.ViewScale;
			}
		}
		string IInvisibilityHelper.EvaluationMessage {
			get {
				return Resources.Ok;
			}
		}
		VisibilityEvaluationResult IInvisibilityHelper.Evaluate() {
			VisibilityEvaluationResult visibilityEvaluation = VisibilityEvaluationResult.Unknown;

			// Each check runs only when both the view and the element have all filter flags set;
			// otherwise this cause is NotApplicable.
			if( !_iaView.IsAllFilterFlagSet()
			|| !_iaElement.IsAllFilterFlagSet() ) {
				visibilityEvaluation = VisibilityEvaluationResult.NotApplicable;
			}
			else if( _iaView.IsElementVisibleInView( _iaElement ) ) {
				visibilityEvaluation = VisibilityEvaluationResult.Visible;
			}
			else {
				var scaleParameter = GetParameter();

				// An element with neither scale parameter cannot be hidden by scale, so this cause
				// is ruled out.
				if( null == scaleParameter ) {
					visibilityEvaluation = VisibilityEvaluationResult.Visible;
				}
				else {
					var scaleValue = scaleParameter.AsInteger();

					// Revit stores view scale as its denominator, e.g. 100 for 1:100. A view at
					// 200 with an element value of 100 is reported Invisible; an equal or smaller
					// view scale is Visible.
					if( _iaView.ViewRevitObject.Scale > scaleValue ) {
						visibilityEvaluation = VisibilityEvaluationResult.Invisible;
					}
					else {
						visibilityEvaluation = VisibilityEvaluationResult.Visible;
					}
				}
			}

			return visibilityEvaluation;
		}

		/// <summary>
		/// Tries one built-in parameter first and falls back to a second; returns null when the
		/// element has neither, which makes IsFixable false.
		/// </summary>
		private Parameter GetParameter() {
			var scaleParameter = _iaElement.ElementRevitObject.get_Parameter( (BuiltInParameter) ( -1006614 ) );
			if( null == scaleParameter ) {
				scaleParameter = _iaElement.ElementRevitObject.get_Parameter( (BuiltInParameter) ( -1006613 ) );
			}
			return scaleParameter;
		}

		bool IInvisibilityHelper.Fix() {
			Transaction transaction = null;

			try {
				var scaleParameter = GetParameter();

				// Must Specify Transaction name when using 'using(...)'; otherwise pop-up box appears to
				// enter name when this statement runs!!!
				using( transaction = new Transaction( GetDocument() ) ) {
					transaction.Start( GetTransactionName() );
					// Copies the view's scale onto the element so both values are equal, which
					// IsVisible then counts as Visible.
					scaleParameter.Set( _iaView.ViewRevitObject.Scale );
					transaction.Commit();
				}

				return true;

			} catch( System.Exception ex ) {

				// to cleanup transaction
				Common.ShowError( ex, "ViewScaleInvisibilityHelper.FixFromUnrelatedView: " + title, null );
				try {
					transaction.RollBack();
				} catch {
				}
				return false;
			}
		}

		/// <summary>
		/// Fixes the invisibility in related view.
		/// </summary>
		/// <param name="uiActions">The UI actions.</param>
		/// <returns></returns>
		bool IInvisibilityHelper.TryGetAutomationActions( out List<UIAutomationAction> uiActions ) {
			// No UI automation steps are needed; the property is fixed and the element shown in
			// the related view directly.
			uiActions = null;

			try {
				this.FixPropertyDetailLevel();
				this.ShowElementInRelatedView();
				return true;

			} catch( System.Exception ex ) {

				Common.ShowError( ex, "ViewScaleInvisibilityHelper.FixFromRelatedView: " + title, null );
				return false;
			}
		}

    } // end of class ViewScaleInvisibilityHelper
} // end of namespace TELBEZO.RET.InvisibilityAdvisor
