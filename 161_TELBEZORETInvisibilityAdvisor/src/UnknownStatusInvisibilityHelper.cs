using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Represents the invisibility helper that determines the graphical results for 
    /// when the status of the process cannot be determined.
    /// </summary>
    class UnknownStatusInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region 'constructors & destructors'
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownStatusInvisibilityHelper"/> class.
        /// </summary>
        /// <param name="element">
        /// The element that needs to be rendered visible, if required.
        /// </param>
        /// <param name="view">
        /// The view in which the element needs to be rendered visible, if required.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal UnknownStatusInvisibilityHelper(IAElement element, IAView view) :
            base(element, view)
        {
            // The title is a fixed key rather than display text, so it stays the same whatever
            // language the resources are in.
            this.title = "UnknownStatus";
        }
        #endregion


        #region 'IInvisibilityHelper Implementations'
        /// <summary>
        /// Gets the title for the invisibility helper, which will be displayed in the user interface.
        /// </summary>
        string IInvisibilityHelper.Title
        {
            get
            {
                return this.title;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Make Visible button is available for the current graphics
        /// control or not. This must be set so that the helper details can be adjusted appropriately.
        /// </summary>
        bool IInvisibilityHelper.IsApplicable
        {
            get
            {
                // Nothing can be changed automatically when the status is unknown, so the user
                // interface must not offer a button that would only call a method that always
                // fails.
                return false;

            }
        }

        /// <summary>
        /// Gets a value indicating whether this invisibility helper can provide more details such as
        /// when the element became unviewable and when the element became visible in the current view.
        /// </summary>
        /// <remarks>
        /// In some cases, the condition for the particular logic (that this helper utilizes to make
        /// the decision) was introduced in a version of product later than the version(s) that supported 
        /// objects that had gone hidden. In those cases, it is important that we provide a link to 
        /// documentation that explains this. And this flag is a means by which that becomes possible. 
        /// Also, some conditions change the visibility such that the category overrides etc. remain intact 
        /// whereas this gets governed by other conditions such as view type & settings. In those cases also, 
        /// it is important to provide a link to documentation for the end user to be able to figure out what 
        /// condition caused the object to overall hidden visibility status.
        /// </remarks>
        bool IInvisibilityHelper.CanFix
        {
            get
            {
                // No extra documentation is offered here; callers should check this flag before
                // reading DetailedLink, which is empty for this helper.
                return false;
            }
        }

        /// <summary>
        /// Gets the link associated with the additional details label, if it exists.
        /// </summary>
        /// <returns>The link. If no link exists, this property shall return empty string.</returns>
        string IInvisibilityHelper.FixDescription
        {
            get
            {
                // Empty string rather than null, so callers can test the link without a null
                // check.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the description associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.Description
        {
            get
            {
                // The description text comes from the resources so it can be localised; only the
                // link key below is fixed.
                return Resources.UnknownVisibility;
            }
        }

        /// <summary>
        /// Gets the link associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                // This is a key for looking up the link, not an address; it must match the key the
                // caller resolves.
                return "Link_UnknownVisibility";
            }
        }

        /// <summary>
        /// Determines what kind of invisibility settings in the current
        /// view can be responsible for the element's invisibility.
        /// </summary>
        /// <returns>
        /// The result of the evaluation.
        /// </returns>
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // This helper never decides visibility itself; it always reports Unknown so the caller
            // falls back to the generic explanation.
            return VisibilityEvaluationResult.Unknown;
        }
        
        /// <summary>
        /// Takes the necessary action to adjust the graphical results of the invisibility
        /// adviser helper to render the element visible.
        /// </summary>
        /// <returns>
        /// The action taken if it succeeded and false if it failed.
        /// </returns>
        bool IInvisibilityHelper.Fix()
        {
            // There is no action to take for an unknown cause, so this always reports failure and
            // leaves the document unchanged.
            return false;
        }

        /// <summary>
        /// Tries to make a visibility recipe.
        /// </summary>
        /// <param name="actions">
        /// The list of UI automation actions that can render the element
        /// and other elements hosted in the same document as the element visible.
        /// </param>
        /// <returns>
        /// True if successful and false otherwise.
        /// </returns>
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> actions)
        {
            // The out parameter must be assigned; null together with false tells the caller there
            // is no recipe to run.
            actions = null;

            return false;
        }
        #endregion
    }
}
