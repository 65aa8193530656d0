using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
	/// <summary>
	/// This class determines if an element isn't visible in its owner view because of the
	/// the related View Discipline settings for: 
	/// - Discipline property of the View; or
	/// - Workset Visibility property of the element's Workset.
	/// </summary>
	class ViewDisciplineInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper {

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="element"></param>
		/// <param name="view"></param>
		internal ViewDisciplineInvisibilityHelper( IAElement element, IAView view ) : base( element, view )
		{
	   		title = Resources.IA_InvisibilityReason_ViewDiscipline;
		}

		string IInvisibilityHelper.Title {
			get {
				return title;
			}
		}
		bool IInvisibilityHelper.IsApplicable {
			get {
				return true;
			}
		}
		bool IInvisibilityHelper.CanFix {
			get {
				return true;
			}
		}
		string IInvisibilityHelper.Description {
			get {
				return Resources.FixViewDisciplineInvisibility;
			}
		}
		string IInvisibilityHelper.FixDescription {
			get {
				return Resources.ViewDiscipline;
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
			else if( GetDocument().IsFamilyDocument ) {
				visibilityEvaluation = VisibilityEvaluationResult.NotApplicable;
			}
			else if( _iaView.IsElementVisibleInView( _iaElement ) ) {
				visibilityEvaluation = VisibilityEvaluationResult.Visible;
			}
			else {
				// Only a Structural discipline view is checked by category; any other discipline
				// is treated as not hiding the element.
				if( ViewDiscipline.Structural != _iaView.GetDiscipline() ) {
					visibilityEvaluation = VisibilityEvaluationResult.Visible;
				}
				else {
					var category = _iaElement.Category;
					// An element with no category cannot be filtered by discipline, so it counts
					// as Visible.
					if( null == category ) {
						visibilityEvaluation = VisibilityEvaluationResult.Visible;
					}
					else {
						BuiltInCategory builtInCat = (BuiltInCategory) category.Id.IntegerValue;

						// Categories in this list stay shown in Structural views and are Visible;
						// any other category is Invisible here.
						if( ( builtInCat == BuiltInCategory.OST_StructuralColumns )
						|| ( builtInCat == (BuiltInCategory) ( -2000581 ) )
						|| ( builtInCat == (BuiltInCategory) ( -2000601 ) )
						|| ( builtInCat == BuiltInCategory.OST_StructuralFoundation )
						|| ( builtInCat == BuiltInCategory.OST_StructuralFraming )
						|| ( builtInCat == BuiltInCategory.OST_StructuralStiffener )
						|| ( builtInCat == BuiltInCategory.OST_StructuralTruss )
						|| ( builtInCat == BuiltInCategory.OST_GenericModel ) ) {
							visibilityEvaluation = VisibilityEvaluationResult.Visible;
						}
						else {
							visibilityEvaluation = VisibilityEvaluationResult.Invisible;
						}
					}
				}

				// The workset default-visibility check runs after the category check; a workset
				// hidden by default also hides the element, otherwise the category result stands.
				var worksetId = GetWorksetId();
				if( null != worksetId && WorksetId.InvalidWorksetId != worksetId
				&& !GetDocument().GetWorksetTable().GetWorkset( worksetId ).IsVisibleByDefault ) {
					visibilityEvaluation = VisibilityEvaluationResult.Invisible;
				}
			}

			return visibilityEvaluation;
		}

		bool IInvisibilityHelper.Fix() {
			Transaction transaction = null;

			try {
				// The discipline is changed only after the user confirms; Cancel returns false
				// before any transaction starts.
				if( TaskDialogResult.Ok == ShowParameterInfoDialog() ) {
					// Must Specify Transaction name when using 'using(...)'; otherwise pop-up box appears to
					// enter name when this statement runs!!!
					using( transaction = new Transaction( GetDocument() ) ) {
						transaction.Start( GetTransactionName() );
						// Setting Architectural takes the view out of the Structural branch in
						// IsVisible.
						_iaView.ViewRevitObject.Discipline = ViewDiscipline.Architectural;
						transaction.Commit();
					}
					return true;
				}
				return false;

			} catch( System.Exception ex ) {

				// to cleanup transaction
				Common.ShowError( ex, "ViewDisciplineInvisibilityHelper.FixFromUnrelatedView: " + title, null );
				try {
					transaction.RollBack();
				} catch {
				}
				return false;
			}
		}

		bool IInvisibilityHelper.TryGetAutomationActions( out List<UIAutomationAction> uiActions ) {
			uiActions = null;

			try {
				if( TaskDialogResult.Ok == ShowParameterInfoDialog() ) {
					// The discipline is fixed first so that showing the element in the related
					// view happens with the new setting in place.
					FixPropertyDiscipline();
					ShowElementInRelatedView();
					return true;
				}
				return false; // User chose to Cancel

			} catch( System.Exception ex ) {

				Common.ShowError( ex, "ViewDisciplineInvisibilityHelper.FixFromRelatedView: " + title, null );
				return false;
			}
		}

    } // end of class ViewDisciplineInvisibilityHelper
} // end of namespace TELBEZO.RET.InvisibilityAdvisor
