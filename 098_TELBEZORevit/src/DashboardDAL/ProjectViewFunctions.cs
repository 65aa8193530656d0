using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Revit.DashboardDAL
{
	/// <summary>
	/// ProjectViewFunctions
	/// </summary>
	public class ProjectViewFunctions
	{
		#region Constructor
		/// <summary>
		/// ProjectViewFunctions
		/// </summary>
		public ProjectViewFunctions()
		{
			// Each instance checks authorization on creation, so every method below runs only
			// after that check has passed.
			Authorization.ValidateAuthorization();
		}
		#endregion Constructor
		#region Methods

		/// <summary>
		/// GetActiveView
		/// </summary>
		/// <param name="projectDocument"></param>
		/// <returns></returns>
		public View GetActiveView( Document projectDocument )
		{
			// The document is validated before ActiveView is read, so a null or unsuitable
			// document fails here, not on the property access.
			Common.ValidateProjectDocument( projectDocument );
			View activeView = projectDocument.ActiveView;
			return activeView;
		}
		/// <summary>
		/// GetAllViews
		/// </summary>
		/// <param name="projectDocument"></param>
		/// <returns></returns>
		public List<View> GetAllViews( Document projectDocument )
		{
			Common.ValidateProjectDocument( projectDocument );
			List<View> viewList = new List<View>();
			List<View> filteredViewList = new List<View>();
			FilteredElementCollector collector = new FilteredElementCollector( projectDocument );
			// Find all elements of the View class or of a derived class.
			viewList = collector.OfClass( typeof( View ) ).ToElements().Cast<View>().ToList();
			// Return only the non-template view elements.
			foreach ( View view in viewList )
			{
				// Templates are View elements too, so the collector returns them alongside
				// ordinary views; this filter keeps them out.
				if ( view.IsTemplate == false )
				{
					filteredViewList.Add( view );
				}
			}
			return filteredViewList;
		}
		/// <summary>
		/// GetAllViewTemplates
		/// </summary>
		/// <param name="projectDocument"></param>
		/// <returns></returns>
		public List<View> GetAllViewTemplates( Document projectDocument )
		{
			Common.ValidateProjectDocument( projectDocument );
			List<View> viewList = new List<View>();
			List<View> viewTemplateList = new List<View>();
			FilteredElementCollector collector = new FilteredElementCollector( projectDocument );
			// Find all elements of the View class or of a derived class.
			viewList = collector.OfClass( typeof( View ) ).ToElements().Cast<View>().ToList();
			// Return only the view templates.
			foreach ( View view in viewList )
			{
				// This is the mirror of GetAllViews: only templates pass, so the two lists never
				// share an element.
				if ( view.IsTemplate == true )
				{
					viewTemplateList.Add( view );
				}
			}
			return viewTemplateList;
		}
		/// <summary>
		/// FindByElementID
		/// </summary>
		/// <param name="projectDocument"></param>
		/// <param name="viewElementID"></param>
		/// <returns></returns>
		public View FindByElementID( Document projectDocument, long viewElementID )
		{
			// Only non-template views are searched, so a template's id returns null even when it
			// exists in the document.
			foreach ( var view in GetAllViews( projectDocument ) )
			{
				if ( view.Id.GetIdValue() == viewElementID )
				{
					return view;
				}
			}
			// Null means no matching view; the caller must check for it.
			return null;
		}
		/// <summary>
		/// FindByName
		/// </summary>
		/// <param name="projectDocument"></param>
		/// <param name="viewName"></param>
		/// <returns></returns>
		public List<View> FindByName( Document projectDocument, string viewName )
		{
			// A blank name such as "   " is rejected as well as null or empty.
			if ( string.IsNullOrEmpty( viewName ) || string.IsNullOrEmpty( viewName.Trim() ) )
			{
				throw new ArgumentNullException( "viewName is a required argument. " );
			}
			List<View> viewList = GetAllViews( projectDocument );
			List<View> filteredViewList = new List<View>();
			foreach ( View view in viewList )
			{
				// The match is exact and case-sensitive, so "Level 1" does not find "level 1";
				// several views can share a name, hence the list.
				if ( view.Name.Equals( viewName, StringComparison.CurrentCulture ) )
				{
					filteredViewList.Add( view );
				}
			}
			return filteredViewList;
		}
		#endregion Methods
	}
}
