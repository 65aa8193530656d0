/*
 * Checks whether a temporary hide or isolate mode in the active or relevant view hides the advised
 * element, and offers to turn that mode off. Evaluate needs both a view and an element, then asks
 * whether temporary hide/isolate is on, and only then whether the element stays shown under it.
 * Fix and TryGetAutomationActions ask the same confirmation first. Fix disables the mode directly
 * inside a transaction, while TryGetAutomationActions returns a scripted button click instead.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace TELBEZO.RET.InvisibilityAdvisor
{
/// <summary>
/// Helper class for dealing with temporarily (isolated) hidden elements.
/// </summary>
internal class TempHiddenElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
{
	/// <summary>
	/// Only the title is set here; the element and view go to the base class, and the members below
	/// read them back through _advisedElement and _baseInvisibilityAdvisor.
	/// </summary>
	internal TempHiddenElementInvisibilityHelper( IAElement aElement, IAView aView )
        : base( aElement, aView )
    {
        this._title = Properties.Resources.TempHiddenElementInvisibilityHelperTitle;
    }

 
    #region IInvisibilityHelper Members

    public string Title 
		{ 
        get
        {
            return this._title;
        }
	}
 
	/// <summary>
	/// Always true; whether this cause really applies is decided by Evaluate, which returns
	/// NotApplicable when no temporary mode is active.
	/// </summary>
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
            return "Temporarily (H)iding or (I)solation of element or category";
        }
	}

	public string FixDescription 
		{ 
        get
        {
            return Properties.Resources.TemporaryHiddenOrIsolatedByElement;
        }
	}

    public string EvaluationMessage 
        { 
        get
        {
            return "Temporarily (H)iding or (I)solation of element or category";
        }
	}
 
    public VisibilityEvaluationResult Evaluate()
    {
        VisibilityEvaluationResult result = VisibilityEvaluationResult.Unknown;

        // A missing view or element gives NotApplicable rather than Unknown, so the temporary-mode
        // queries below never run on null.
        if ( _baseInvisibilityAdvisor.ActiveOrRelevantSuiteView == null ||
             _advisedElement.AdvisorSuiteElement == null )
        {
            return VisibilityEvaluationResult.NotApplicable;
        }

        if ( !_baseInvisibilityAdvisor.ActiveOrRelevantSuiteView.IsTemporaryHideIsolateActive() )
        {
            return VisibilityEvaluationResult.NotApplicable;
        }
        else
        {
            // Asks whether the element with this id stays shown under the hide/isolate mode; for
            // example, isolating some other category leaves this element hidden, which gives
            // Invisible.
            if ( _baseInvisibilityAdvisor.ActiveOrRelevantSuiteView.IsElementVisibleInTemporaryViewMode( TemporaryViewMode.TemporaryHideIsolate, _advisedElement.AdvisorSuiteElement.Id ) )
            {
                result = VisibilityEvaluationResult.Visible;
            } 
            else
            {
                result = VisibilityEvaluationResult.Invisible;
            }
        }

        return result;
    }


    public bool Fix()
    {
		Transaction trans = null;
        try
        {
            TaskDialogResult dialogResult = ConfirmTempOperation();
            // Any answer other than Ok leaves the view untouched and reports false.
            if ( dialogResult == TaskDialogResult.Ok )
            {
				using ( trans = new Transaction( _uiDomFileName ) )
				{
					string transactionTitleSummary = EvaluationMessage;
					trans.Start( transactionTitleSummary );

					// Turns off the whole temporary hide/isolate mode, so every element it hid is
					// shown again, not just the advised one.
					_baseInvisibilityAdvisor.ActiveOrRelevantSuiteView.DisableTemporaryViewMode( TemporaryViewMode.TemporaryHideIsolate );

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
                // Rollback errors are swallowed so that the error already shown is the only one
                // reported.
                trans.RollBack();
			}
			catch
			{
			}
			return false;
        }
    }
 
    public bool TryGetAutomationActions( out List<UIAutomationAction> output )
    {
        output = null;
        try
        {
            TaskDialogResult dialogResult = ConfirmTempOperation();

            if ( dialogResult == TaskDialogResult.Ok )
            {
                output = new List<UIAutomationAction>();
                // No model change is made here; the caller gets a single click on the control
                // named by PreloadedConstants.RemoveTempHiddenIsolationID to play back.
                output.Add( new UIAutomationAction( string.Empty, UIAutomationActionType.ClickButton, new List<string>() { PreloadedConstants.RemoveTempHiddenIsolationID }, false, 100 ));
                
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
 
 } // class TempHiddenElementInvisibilityHelper
}
