using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Collections.Generic;
using TELBEZO.RET.InvisibilityAdvisor.Properties;


namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Represents the invisibility helper that determines the graphical results for 
    /// when the element is visible. This can happen when the calling function is calling the 
    /// helpers via dynamic linkage.
    /// </summary>
    class VisibleElementInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        #region 'constructors & destructors'
        /// <summary>
        /// Initializes a new instance of the VisibleElementInvisibilityHelper class.
        /// </summary>
        /// <param name="element">
        /// The element that needs to be rendered visible, if required.
        /// </param>
        /// <param name="view">
        /// The view in which the element needs to be rendered visible, if required.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal VisibleElementInvisibilityHelper(IAElement element, IAView view) :
            base(element, view)
        {
            // This uses the same title key as the unknown-status helper, so both appear under the
            // same title in the user interface.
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
                // The element is already visible, so there is nothing for a Make Visible button to
                // do.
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
                // The flag is true while DetailedLink is empty, so callers must handle an empty
                // link when the flag is set.
                return true;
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
                // The description text comes from the resources so it can be localised.
                return Resources.VisibleElement;
            }
        }

        /// <summary>
        /// Gets the link associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return "Link_VisibleElement";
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
            VisibilityEvaluationResult condition = VisibilityEvaluationResult.Unknown;

            // The element is only checked in the view when both objects are still valid; otherwise
            // the result stays Unknown.
            if (this.adapterView.IsValidObject && this.adapterControl.IsValidObject)
            {
                // This asks the view itself, so the result reflects every cause together rather
                // than one setting.
                condition = (this.adapterView.IsElementVisible(this.adapterControl) ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible);
            }

            return condition;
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
            //nothing needs to be done because the element is already visible.            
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
            // Null together with false tells the caller there is no recipe to run.
            actions = null;

            //the calling or the user code must check for the object's error-free visibility 
            //and call different functions.
            this.CheckForEventNameGenerationResultsFileError();

            // A request for a recipe on a visible element is reported through this event before
            // returning failure.
            this.RaiseDataCollectionFailedEvent();

            return false;
        }
        #endregion
    }
}
