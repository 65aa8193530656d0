/*
 * Checks whether an element is hidden in a 3D view by that view's section box, and offers to
 * switch the box off. Evaluate reports NotApplicable for family documents and for every view that
 * is not a View3D, Visible when the view already shows the element, and otherwise takes its result
 * from CheckParameterGraphicSettings. Fix asks the user and, on Ok, turns the section box off
 * inside one transaction. TryGetAutomationActions asks the same question and then selects the view
 * in the project browser and opens the Properties palette.
 */
namespace TELBEZO.RET.InvisibilityAdvisor
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;

    /// <summary>
    /// Helper class for evaluating the visibility of section boxes.
    /// </summary>
    internal class SectionBoxInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SectionBoxInvisibilityHelper(IAElement iaElement, IAView iaView)
            : base(iaElement, iaView)
        {
            // Used by the Title property and appended to the error messages below.
            _title = StringDecryptor.Decrypt(4318);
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
            get { return StringDecryptor.Decrypt(4392); }
        }

        string IInvisibilityHelper.FixDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Properties.Resources.SectionBox; }
        }

        string IInvisibilityHelper.EvaluationMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return StringDecryptor.Decrypt(4392); }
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
                !(_containerIAView.ActualView is View3D))
            {
                // Section boxes belong to 3D views, so family documents and every non-3D view are
                // excluded.
                visibilityState = VisibilityEvaluationResult.NotApplicable;
            }
            else if (_containerIAView.IsElementVisible(_invisibleIAElement))
            {
                // An element the view already shows is not hidden by the section box.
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
                    View3D view = _containerIAView.ActualView as View3D;

                    using (transaction = new Transaction(GetDocument()))
                    {
                        transaction.Start(GetTransactionName());
                        // Turns the section box off entirely rather than changing its extents.
                        view.IsSectionBoxActive = false;
                        transaction.Commit();
                    }

                    // Return true to indicate that the resolve was executed.
                    return true;
                }
                return false;
            }
            catch(Exception ex)
            {
                // The error is reported first, then a rollback is attempted.
                Common.ShowError(ex, "Error executing the Section Box resolve automation." + _title, null);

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
            // directly by the calls below.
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
