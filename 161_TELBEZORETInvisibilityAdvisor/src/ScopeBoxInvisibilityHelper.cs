/*
 * Checks whether an element is missing from a view because the view is limited by a scope box, and
 * offers to remove that limit. Evaluate reports NotApplicable for family documents, 3D views and
 * sheets, Visible when the view already shows the element, and otherwise takes its result from
 * CheckParameterGraphicSettings. Fix asks the user first and, on Ok, clears the view's scope box
 * parameter inside a single transaction. TryGetAutomationActions asks the same question but
 * instead selects the view in the project browser and opens the Properties palette.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Helper class for evaluating the visibility of scope boxes.
    /// </summary>
    internal class ScopeBoxInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ScopeBoxInvisibilityHelper(IAElement iaElement, IAView iaView)
            : base(iaElement, iaView)
        {
            // Used by the Title property and appended to the error messages below.
            _title = StringDecryptor.Decrypt(4416);
        }

        #region IInvisibilityHelper properties.

        string IInvisibilityHelper.Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _title; }
        }

        /// <summary>
        /// Reports true for every element and view.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        bool IInvisibilityHelper.CanFix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Description and EvaluationMessage return the same decrypted text.
        /// </summary>
        string IInvisibilityHelper.Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return StringDecryptor.Decrypt(4486); }
        }

        string IInvisibilityHelper.FixDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Properties.Resources.ConstrainedToScopeBox; }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return StringDecryptor.Decrypt(4486); }
        }

        #endregion

        #region IInvisibilityHelper methods.

        [MethodImpl(MethodImplOptions.NoInlining)]
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibilityState = 
                VisibilityEvaluationResult.Unknown;

            // If the element or view is no longer valid.
            if (!_containerIAView.IsValid() || !_invisibleIAElement.IsValid())
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            else if (GetDocument().IsFamilyDocument ||
                _containerIAView.ActualView is View3D ||
                _containerIAView.ActualView is ViewSheet)
            {
                // Family documents, 3D views and sheets are all outside this check.
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_containerIAView.IsElementVisible(_invisibleIAElement))
            {
                // If the view already shows the element, the scope box is not what hides it.
                visibilityState = VisibilityEvaluationResult.Visible;
            }
            else
            {
                // The remaining cases get their result from the shared parameter and graphic
                // settings check.
                visibilityState = CheckParameterGraphicSettings();
            }
            
            return visibilityState;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.Fix()
        {
            // Declared outside the try block so the catch block can reach it for the rollback.
            Transaction transaction = null;
            try
            {
                // Any answer other than Ok returns false without touching the document.
                if (ShowResolveQuestionDialog() == TaskDialogResult.Ok)
                {
                    // VIEWER_VOLUME_OF_INTEREST_CROP is the view's Scope Box parameter.
                    Autodesk.Revit.DB.Parameter scopeBoxParameter = _containerIAView.ActualView.get_Parameter
                        (BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP);

                    using (transaction = new Transaction(GetDocument()))
                    {
                        transaction.Start(GetTransactionName());
                        // Setting InvalidElementId detaches the view from any scope box, so the
                        // crop follows the view's own settings again.
                        scopeBoxParameter.Set(ElementId.InvalidElementId);
                        transaction.Commit();
                    }
                    // Return true to indicate that the resolve was executed.
                    return true;                    
                }
                return false;
            }
            catch (Exception ex)
            {
                // The error is reported first, then a rollback is attempted.
                Common.ShowError(ex, "Error executing the Scope Box resolve automation." + _title, null);

                // The following check is done in case the transaction wasn't committed due to an error taking place
                // within the transaction.
                try
                {
                    transaction.RollBack();
                }
                catch
                {
                    // If something went wrong and the transaction wasn't completelly rolled back, don't stop this method
                    // like that; otherwise we might end with some random element locked from further editions. Even a
                    // deletion would restore the availability of that element.
                }
                // A failed resolve always reports false, whether or not the rollback succeeded.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> uiaActions)
        {
            // Created empty and returned empty even on success, since the actions are carried out
            // directly by the two calls below.
            uiaActions = new List<UIAutomationAction>();
            try
            {
                if (ShowResolveQuestionDialog() == TaskDialogResult.Ok)
                {
                    SelectViewInProjectBrowser();
                    OpenPropertiesPalette();
                    return true;
                }
                else
                    return false;
              
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user and turned into a false result.
                Common.ShowError(ex, "Error building UI automation actions for the" + _title, null);
                return false;
            }
        }

        #endregion
    }
}
