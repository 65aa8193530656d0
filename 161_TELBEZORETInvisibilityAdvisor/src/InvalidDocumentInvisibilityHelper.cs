using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using TELBEZO.RET.InvisibilityAdvisor.Properties;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Represents the invisibility helper that determines the graphical results for 
    /// when the document of the respective element is not valid. Typically, that happens when the document 
    /// has been opened as detached.
    /// </summary>
    class InvalidDocumentInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region 'constructors & destructors'
        /// <summary>
        /// Initializes a new instance of the InvalidDocumentInvisibilityHelper class.
        /// </summary>
        /// <param name="element">
        /// The element that needs to be rendered visible, if required.
        /// </param>
        /// <param name="view">
        /// The view in which the element needs to be rendered visible, if required.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal InvalidDocumentInvisibilityHelper(IAElement element, IAView view) :
            base(element, view)
        {
            // The title is a fixed key, kept the same whatever language the resources are in.
            this.title = "InvalidDocument";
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
                // A detached or invalid document gives this helper nothing to change, so no Make
                // Visible button is offered.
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
                // The flag is false even though DetailedLink below returns a key, so callers that
                // check the flag first never show that link.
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
                // Only read by callers that skip the HasDetailedLink check.
                return "Link_InvalidDocument";
            }
        }

        /// <summary>
        /// Gets the description associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.Description
        {
            get
            {
                // The description text comes from the resources so it can be localised; the link
                // keys stay fixed.
                return Resources.InvalidDocument;
            }
        }

        /// <summary>
        /// Gets the link associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return "Link_InvalidDocument";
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
            // Visibility is not evaluated for a document in this state, so the result is always
            // Unknown.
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
            // Always fails and never starts a transaction, so the document is left unchanged.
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
            // is no recipe.
            actions = null;

            return false;
        }
        #endregion
    }
}
