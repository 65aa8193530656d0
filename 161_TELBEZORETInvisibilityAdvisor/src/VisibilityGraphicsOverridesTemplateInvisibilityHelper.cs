/*
 * Checks whether the view's Visibility/Graphics settings, or those of the template it uses, hide
 * the advised element's category, and can undo them. Evaluate resolves the view or its template
 * through GetViewOrTemplateOfView. Only when that result is a template does it test each category
 * given by ExecuteForElemCompoundCategories with IsCategoryHiddenInViewOrTemplate, and a single
 * hidden category makes the result Invisible. Fix walks the same categories inside one
 * transaction, unhiding each one and clearing the matching model, annotation or analytical group
 * switch, plus the import switch for import instances. TryGetAutomationActions instead fills an
 * action list through ExpandRelevantTreeNodes_VG_Overrides_Host_Link.
 */
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class VisibilityGraphicsOverridesTemplateInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal VisibilityGraphicsOverridesTemplateInvisibilityHelper( IAElement aElement, IAView aView  )
            : base( aElement, aView )
        {
            this._title = Properties.Resources.TitleVGOverrideInvisibilityHelper;
        }
 
        #region IInvisibilityHelper Members

        public string Title 
		    { 
            get
            {
                return this._title;
            }
		}

		public bool IsApplicable
		    { 
            get
            {
                return true;
            }
		}

        public bool CanFix
        {
            get
            {
                return true;
            }
        }

        public string Description 
		    { 
            get
            {
                return "Visibility/Graphics or View Template setting (i.e. view properties) ";
            }
		}

		public string FixDescription 
		    { 
            get
            {
                return Properties.Resources.RejectedByPanelVisibilityGraphicsOverrides;
            }
		}

        public string EvaluationMessage 
            { 
            get
            {
                return "Visibility/Graphics or View Template setting (i.e. view properties) ";
            }
        }



        public VisibilityEvaluationResult Evaluate()
        {
            VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;

            if ( _baseInvisibilityAdvisor.ActiveOrRelevantSuiteView == null ||
                 _advisedElement.AdvisorSuiteElement == null )
            {
                return VisibilityEvaluationResult.NotApplicable;
            }

            Autodesk.Revit.DB.View viewOrTemplate = _baseInvisibilityAdvisor.ActiveOrRelevantSuiteView.GetViewOrTemplateOfView();

            result = VisibilityEvaluationResult.Visible;
            // When viewOrTemplate is not a template, the result stays Visible, so this helper
            // reports Invisible only for views governed by a template.
            if ( viewOrTemplate.IsTemplate )
            {
                Autodesk.Revit.DB.Category elemCat = _advisedElement.AdvisorSuiteElement.Category;
                // An element with no category cannot be hidden by category settings, so it counts
                // as Visible.
                if ( elemCat == null )
                {
                    result = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    bool visible = true;
                    // Import instances are also subject to the view's separate import-categories
                    // switch, which IsCategoryHiddenInViewOrTemplate checks only when this flag is
                    // set.
                    bool forImportInstance = ( _advisedElement.AdvisorSuiteElement is Autodesk.Revit.DB.ImportInstance );

                    // The lambda ANDs the result over every category supplied, so once one
                    // category is hidden, visible stays false; for example, visible, hidden,
                    // visible gives Invisible.
                    ExecuteForElemCompoundCategories( elemCat, ( cat ) =>
                    {
                        visible = visible && !IsCategoryHiddenInViewOrTemplate( viewOrTemplate, cat, forImportInstance );
                    } );

                    result = visible ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;
                }
            }

            return result;
        }
    /// <summary>
    /// Returns true if any of five conditions hides the category: its own hidden flag (read only
    /// where CanCategoryBeHidden allows), the group switch for its model, annotation or analytical
    /// type, or the import switch when forImportInstance is set. Any exception from these queries
    /// counts as not hidden.
    /// </summary>
    private static bool IsCategoryHiddenInViewOrTemplate( Autodesk.Revit.DB.View viewOrTemplate, Autodesk.Revit.DB.Category elemcat, bool forImportInstance )
	{
		try
		{
            bool isHidden = ( viewOrTemplate.CanCategoryBeHidden( elemcat.Id ) && viewOrTemplate.GetCategoryHidden( elemcat.Id ) ) ||
                 ( elemcat.CategoryType == CategoryType.Model && viewOrTemplate.AreModelCategoriesHidden ) ||
                 ( elemcat.CategoryType == CategoryType.Annotation && viewOrTemplate.AreAnnotationCategoriesHidden ) ||
                 ( elemcat.CategoryType == CategoryType.AnalyticalModel && viewOrTemplate.AreAnalyticalModelCategoriesHidden ) ||
                 ( forImportInstance && viewOrTemplate.AreImportCategoriesHidden );
            return isHidden;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Unhides element if the last is hidden in view template or element category in the view template
    /// is hidden. The method asks user whether he wants to change the current view template.
    /// </summary>
    /// <returns>Returns true if element is visible at the end of this method, false otherwise.</returns>
    public bool Fix()
    {
            Transaction trans = null;
            try
            {
                // Cancelling the confirmation leaves the view unchanged and returns false.
                TaskDialogResult dialogResult = ConfirmTempOperation();
                if ( dialogResult == TaskDialogResult.Ok )
                {
                    Autodesk.Revit.DB.Category elemCat = _advisedElement.AdvisorSuiteElement.Category;
                    Autodesk.Revit.DB.View viewOrTemplate = _baseInvisibilityAdvisor.ActiveOrRelevantSuiteView.GetViewOrTemplateOfView();
                    using ( trans = new Transaction( _uiDomFileName ) )
                    {
                        string transactionTitleSummary = EvaluationMessage;
                        trans.Start( transactionTitleSummary );

                        // Each category reached is unhidden on its own and its type's group switch
                        // is cleared, mirroring the conditions that
                        // IsCategoryHiddenInViewOrTemplate tests, all within the single
                        // transaction started above.
                        ExecuteForElemCompoundCategories( elemCat, ( cat ) =>
                        {
                            ShowCategoryInViewTemplate( viewOrTemplate, cat );
                            // Category types other than these three have no group switch, so only
                            // their own hidden flag is changed.
                            switch ( cat.CategoryType )
                            {
                                case CategoryType.AnalyticalModel:
                                    viewOrTemplate.AreAnalyticalModelCategoriesHidden = false;
                                    break;
                                case CategoryType.Annotation:
                                    viewOrTemplate.AreAnnotationCategoriesHidden = false;
                                    break;
                                case CategoryType.Model:
                                    viewOrTemplate.AreModelCategoriesHidden = false;
                                    break;
                            }
                        } );
                        // The import switch is cleared once, outside the loop, because it depends
                        // on the element's class rather than on any one category.
                        if ( _advisedElement.AdvisorSuiteElement is Autodesk.Revit.DB.ImportInstance )
                        {
                            viewOrTemplate.AreImportCategoriesHidden = false;
                        }

                        trans.Commit();
                    }
                    return true;
				}

				return false;
            }
            catch ( Exception ex )
            {
                Common.ShowError( ex, Properties.Resources.ExceptionWhileExecutingTransactionWith + _title, null );
                try
                {
                    trans.RollBack();
				}
				catch
				{
				}
				return false;
            }
    }
	/// <summary>
	/// Uses the same CanCategoryBeHidden guard as the evaluation, so categories the view does not
	/// let be hidden are left alone instead of being passed to SetCategoryHidden.
	/// </summary>
	private static void ShowCategoryInViewTemplate( Autodesk.Revit.DB.View viewOrTemplate, Autodesk.Revit.DB.Category cat )
	{
		if ( viewOrTemplate.CanCategoryBeHidden( cat.Id ) )
		{
			viewOrTemplate.SetCategoryHidden( cat.Id, false );
		}
	}

#region Macro


    public bool TryGetAutomationActions( out List<UIAutomationAction> actions )
    {
        // The list is created before the prompt, so the caller never gets null; it stays empty if
        // the user cancels.
        actions = new List<UIAutomationAction>();
        try
        {
            TaskDialogResult dialogResult = ConfirmTempOperation();
            if ( dialogResult == TaskDialogResult.Ok )
            {
                // Appends the UI steps to actions without changing the model; the caller runs them
                // afterwards.
                ExpandRelevantTreeNodes_VG_Overrides_Host_Link(actions, BuiltInParameter.INVALID, null, true);
                 
                return true;
            }

            return false;
        }
        catch ( Exception ex )
        {
            Common.ShowError( ex, Properties.Resources.ExceptionWhileExecutingTransactionWith + _title, null );
            return false;
        }
    }

    #endregion
    #endregion
} // class VisibilityGraphicsOverridesTemplateInvisibilityHelper
}
