using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// Methods for revit view functions.
    /// </summary>
    public class ProjectViewFunctions
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ProjectViewFunctions()
            : base()
        {
            // Authorization is checked once when the object is built, so every method of this
            // instance runs only after the key has been accepted.
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Gets the view of the project document that is active in the UI of Autodesk Revit.
        /// </summary>
        /// <param name="projectDocument">
        ///     The Revit project document.
        /// </param>
        /// <returns>
        ///     Returns the view of the project document that is active in the UI of Autodesk Revit.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when a argument is null.
        /// </exception>
        /// <exception cref="TELBEZO.Revit.DashboardData.DashboardAuthorizationException">
        ///     Thrown when not authorized to use the application.
        /// </exception>
        public Autodesk.Revit.DB.View GetActiveView(Document projectDocument)
        {
            // The document is validated before ActiveView is read, so a null document gives the
            // documented argument error and never a null dereference.
            Common.ValidateProjectDocument(projectDocument);
            return projectDocument.ActiveView;
        }

        /// <summary>
        /// Gets all the views of the project document. Templates are not returned by this function.
        /// </summary>
        /// <param name="projectDocument">
        ///     The Revit project document.
        /// </param>
        /// <returns>
        ///     Returns all the views of the project document. Templates are not returned by this function.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when a argument is null.
        /// </exception>
        /// <exception cref="TELBEZO.Revit.DashboardData.DashboardAuthorizationException">
        ///     Thrown when not authorized to use the application.
        /// </exception>
        public List<View> GetAllViews(Document projectDocument)
        {
            Common.ValidateProjectDocument(projectDocument);
            List<View> projectViews = new List<View>();

            FilteredElementCollector collector = new FilteredElementCollector((Autodesk.Revit.DB.Document)projectDocument);
            // The collector returns views and templates together by class; the IsTemplate test
            // below is the only thing that keeps templates out of this list.
            foreach (Autodesk.Revit.DB.View ifcDefinition in collector.OfClass(typeof(Autodesk.Revit.DB.View)).ToElements().Cast<Autodesk.Revit.DB.View>().ToList())
            {
                // Any template that gets through here would also become findable by
                // FindByElementID and FindByName, since both search this list.
                if (!ifcDefinition.IsTemplate)
                {
                    projectViews.Add(ifcDefinition);
                }
            }
            // A project with no non-template views gives an empty list, never null.
            return projectViews;
        }

        /// <summary>
        /// Gets all the view templates of the project document. Views are not returned by this function.
        /// </summary>
        /// <param name="projectDocument">
        ///     The Revit project document.
        /// </param>
        /// <returns>
        ///     Returns all the view templates of the project document. Views are not returned by this function.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when a argument is null.
        /// </exception>
        /// <exception cref="TELBEZO.Revit.DashboardData.DashboardAuthorizationException">
        ///     Thrown when not authorized to use the application.
        /// </exception>
        public List<View> GetAllViewTemplates(Document projectDocument)
        {
            Common.ValidateProjectDocument(projectDocument);
            List<View> viewTemplates = new List<View>();

            FilteredElementCollector collector = new FilteredElementCollector((Autodesk.Revit.DB.Document)projectDocument);
            // The same class filter as in GetAllViews is used, with the opposite IsTemplate test,
            // so each view lands in exactly one of the two lists.
            foreach (Autodesk.Revit.DB.View ifcDefinition in collector.OfClass(typeof(Autodesk.Revit.DB.View)).ToElements().Cast<Autodesk.Revit.DB.View>().ToList())
            {
                if (ifcDefinition.IsTemplate)
                {
                    viewTemplates.Add(ifcDefinition);
                }
            }
            return viewTemplates;
        }

        /// <summary>
        /// Find the View by unique Element ID value.
        /// </summary>
        /// <param name="projectDocument">
        ///     The Revit project document.
        /// </param>
        /// <param name="viewElementID">
        ///     Unique element ID value used to find and get a view.
        /// </param>
        public View FindByElementID(Document projectDocument, long viewElementID)
        {
            // Only non-template views are searched, so the id of a view template returns null even
            // when that element exists.
            foreach (View viewTest in GetAllViews(projectDocument))
            {
                // Ids are compared as raw numbers; the first match wins, and null means no view
                // has that id.
                if (viewTest.Id.GetIdValue() == viewElementID)
                {
                    return viewTest;
                }
            }
            return null;
        }

        /// <summary>
        /// Find the views whose name matches exactly.
        /// </summary>
        /// <param name="projectDocument">
        ///     The Revit project document.
        /// </param>
        /// <param name="viewName">
        ///     The name of the view to find.
        /// </param>
        public List<View> FindByName(Document projectDocument, string viewName)
        {
            // A name of only whitespace is rejected along with null and empty, because no view can
            // be matched by it.
            if (String.IsNullOrEmpty(viewName) || string.IsNullOrEmpty(viewName.Trim()))
            {
                throw new System.ArgumentNullException("DashboardProject.FindByName.invalidViewName");
            }

            List<View> viewList = GetAllViews(projectDocument);
            List<View> resultList = new List<View>();
            foreach (View viewTest in viewList)
            {
                // Matching is whole-name and case-sensitive under the current culture, so "Level
                // 1" does not match "level 1" or "Level 1 ".
                if (viewTest.Name.Equals(viewName, StringComparison.CurrentCulture))
                {
                    resultList.Add(viewTest);
                }
            }
            // More than one view can share a name, so every match is returned; no match gives an
            // empty list.
            return resultList;
        }
    }
}
