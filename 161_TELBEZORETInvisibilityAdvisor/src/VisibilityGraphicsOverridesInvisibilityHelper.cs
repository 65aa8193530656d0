using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.InvisibilityAdvisor.Properties;


namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// Represents the invisibility helper that determines the graphical results for 
    /// when the visibility is governed by element and category overrides in the view property.
    /// </summary>
    class VisibilityGraphicsOverridesInvisibilityHelper : InvisibilityHelper,
        IInvisibilityHelper
    {
        #region 'constructors & destructors'
        /// <summary>
        /// Initializes a new instance of the VisibilityGraphicsOverridesInvisibilityHelper class.
        /// </summary>
        /// <param name="element">
        /// The element for which the invisibility helper class instance
        /// is being instantiated.
        /// </param>
        /// <param name="view">
        /// The view in which the element is hidden.
        /// </param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal VisibilityGraphicsOverridesInvisibilityHelper(IAElement element, IAView view) :
            base(element, view)
        {
            this.title = "VisibilityGraphicsOverrides";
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
                // A view template can be edited through the API but not shown directly, so the
                // button is hidden for templates and the user is given steps instead.
                if (this.ViewOrTemplate.IsTemplate)
                {
                    return false;
                }

                return true;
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
                // Category overrides can be set in the view or its template, so the user is always
                // offered the extra explanation for this cause.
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
                return "Link_CategoryGraphicsOverrides";
            }
        }

        /// <summary>
        /// Gets the description associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.Description
        {
            get
            {
                return Resources.CategoryGraphicsOverrides;
            }
        }

        /// <summary>
        /// Gets the link associated with the details of the result.
        /// </summary>
        string IInvisibilityHelper.EvaluationMessage
        {
            get
            {
                return "Link_CategoryGraphicsOverrides";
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

            // A deleted or otherwise invalid view or element cannot be queried; returning
            // NotApplicable lets the caller move on to the next helper instead of failing.
            if (!this.adapterView.IsValidObject || !this.adapterControl.IsValidObject)
            {
                condition = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                Category theCategory = this.adapterControl.Category;

                // An element with no category cannot be hidden through category settings, so this
                // cause is ruled out and reported as Visible.
                if (theCategory == null)
                {
                    condition = VisibilityEvaluationResult.Visible;
                }
                else
                {
                    // Read once before the callback so every category is checked against the same
                    // view or template.
                    View viewOrTemplate = this.ViewOrTemplate;

                    // Starts true and is only ever cleared, so a single hidden category among
                    // those found makes the whole result Invisible.
                    bool visible = true;

                    //whethere the element is an import instance or not always remains the same as the control 
                    //is still the same! So, evaluate the boolean value only once upfront.
                    bool forImportInstance = this.adapterControl.Element is ImportInstance;

                    //the following call will include all the import instances viz. CAD, Image etc.
                    InvisibilityHelper.OnCategoryFound(theCategory, (Category category) =>
                    {
                        // Each category reached through OnCategoryFound is tested in turn; once
                        // visible is false it stays false.
                        visible = visible && !VisibilityGraphicsOverridesInvisibilityHelper.IsCategoryHidden(viewOrTemplate, category, forImportInstance);
                    });

                    condition = visible ? VisibilityEvaluationResult.Visible : VisibilityEvaluationResult.Invisible;
                }
            }

            return condition;
        }

        /// <summary>
        /// Determines whether the category is hidden or not.
        /// </summary>
        /// <param name="view">The view for which the category visibility needs to be checked. It can be a template as well as a view.</param>
        /// <param name="category">The category to check with.</param>
        /// <param name="forImportInstance">Indicates whether it is an import instance or not.</param>
        /// <returns>True if the category is hidden and false otherwise.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool IsCategoryHidden(View view, Category category, bool forImportInstance)
        {
            //view could be view or view template.
            try
            {
                // The first hidden setting that matches makes the category count as hidden;
                // checking CanCategoryBeHidden first avoids asking for a category that cannot be
                // hidden.
                return
                (view.CanCategoryBeHidden(category.Id) && view.GetCategoryHidden(category.Id)) || //for a few categories, CanCategoryBeHidden returns false... and we will consider that category NOT hidden!
                category.CategoryType == CategoryType.Model && view.AreModelCategoriesHidden ||
                category.CategoryType == CategoryType.Annotation && view.AreAnnotationCategoriesHidden ||
                category.CategoryType == CategoryType.AnalyticalModel && view.AreAnalyticalModelCategoriesHidden || //unclear behaviour - it has no separate category in the UI.
                forImportInstance && view.AreImportCategoriesHidden;
            }
            catch
            {
                // Any failure while reading the view is treated as not hidden, so an error never
                // produces an Invisible result for this cause.
                return false;
            }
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
            Transaction transaction = null;
            
            try
            {
                //if the user doesn't want to proceed, return.
                if (this.ExecuteTaskDialogWarning() != TaskDialogResult.Ok)
                {
                    // The user cancelled the warning, so nothing has been changed and no
                    // transaction has been started.
                    return false;
                }

                Category category = this.adapterControl.Category;
                View viewOrTemplate = this.ViewOrTemplate;

                // All changes are made in one transaction, so they are committed or rolled back
                // together.
                using (transaction = new Transaction(this.Document))
                {
                    transaction.Start(this.MakeRevisibleTransactionName);

                    InvisibilityHelper.OnCategoryFound(this.adapterControl.Category, (Category cat) =>
                    {
                        // Each category found is unhidden first, and then the hide setting for its
                        // whole group is cleared, because either one alone can still keep it
                        // hidden.
                        VisibilityGraphicsOverridesInvisibilityHelper.MakeCategoryVisible(viewOrTemplate, cat);

                        switch (cat.CategoryType)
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
                    });

                    //make it visible if the element is an import instance because 
                    //"Unhide the element" is a different operation.
                    if (this.adapterControl.Element is ImportInstance)
                    {
                        // Import instances also depend on the separate import-category setting,
                        // which the category switch above does not clear.
                        viewOrTemplate.AreImportCategoriesHidden = false;
                    }

                    transaction.Commit();
                }

                // Returns true only after the commit has succeeded; any exception before that goes
                // to the rollback below.
                return true;
            }
            catch (Exception eGeneral)
            {
                // The title is added to the log entry so the report shows which helper failed.
                Common.ShowError(eGeneral, "vgoih_ProcessVisibility. option #" + this.title, null);

                //explicitly rollback. This can throw if we haven't started.
                try { transaction.RollBack(); }
                catch { }

                return false;
            }
        }

        /// <summary>
        /// Makes the category visible in the view, if the category can be hidden at all.
        /// </summary>
        /// <param name="view">The view or view template in which the category needs to be made visible.</param>
        /// <param name="category">The category to make visible.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void MakeCategoryVisible(View view, Category category)
        {
            // Some categories cannot be hidden; calling SetCategoryHidden for them would fail, so
            // they are skipped.
            if (view.CanCategoryBeHidden(category.Id))
            {
                view.SetCategoryHidden(category.Id, false);
            }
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
            // An empty list is created before the dialog, so the caller always gets a list, even
            // on cancel or error.
            actions = new List<UIAutomationAction>();

            try
            {
                //if the user doesn't want to proceed, return.
                if (this.ExecuteTaskDialogWarning() != TaskDialogResult.Ok)
                {
                    return false;
                }

                // INVALID and null mean no particular parameter is targeted, so only the general
                // visibility-graphics steps are added.
                this.AddVisibilityGraphicsActions(actions, BuiltInParameter.INVALID, null, false);

                return true;
            }
            catch (Exception eGeneral)
            {
                Common.ShowError(eGeneral, "vgoih_GetRecipe. option #" + this.title, null);

                return false;
            }
        }
        #endregion
    }
}
