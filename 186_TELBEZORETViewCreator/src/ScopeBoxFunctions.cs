using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// Static helpers for scope boxes, which Revit stores under the OST_VolumeOfInterest category.
    /// </summary>
    internal static class ScopeBoxFunctions
    {
        #region Methods
        /// <summary>
        /// This is a function to determine if any Scope Boxes have been used in the Revit document.
        /// </summary>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>Boolean - False if no Scopeboxes</returns>
        internal static bool DoesRevitDocHaveScopeBoxUsed(Document CurrentDoc)
        {
            if (CurrentDoc == null)
            {
                throw new ArgumentNullException("CurrentDoc");
            }

            // True as soon as one scope box exists in the document, whether or not any view uses
            // it.
            return GetAllScopeBoxesInDocument(CurrentDoc).Count > 0;
        } //End Method DoesRevitDocHaveScopeBoxUsed

        /// <summary>
        /// This is a function to collect all scope boxes in Revit doc.
        /// </summary>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>List of Elements</returns>
        internal static List<Element> GetAllScopeBoxesInDocument(Document CurrentDoc)
        {
            if (null == CurrentDoc)
            {
                throw new ArgumentNullException("CurrentDoc");
            } //quit if the doc is null
            FilteredElementCollector elementsInDoc = new FilteredElementCollector(CurrentDoc);
            //filter elements in document for scope box elements
            elementsInDoc.OfCategory(BuiltInCategory.OST_VolumeOfInterest).WhereElementIsNotElementType();
            //convert elements to list of ELEMENTS
            List<Element> scopeBoxList = elementsInDoc.ToElements().ToList();

            //return list of elements
            return scopeBoxList;
        } //End Methods - GetAllScopeBoxesInDocument

        /// <summary>
        /// This is a function to collect a Scope Box from the document. BASED ON NAME.
        /// </summary>
        /// <param name="scopeBoxName">Scope Box Name</param>
        /// <param name="CurrentDoc">ACTIVE Revit Document</param>
        /// <returns>Scope Box Element or null (if none was found)</returns>
        internal static Element CollectScopeBoxByNameFromDocument(string scopeBoxName, Document CurrentDoc)
        { //used for existing views
            if (string.IsNullOrWhiteSpace(scopeBoxName))
            {
                throw new ArgumentNullException(scopeBoxName);
            }
            if (CurrentDoc == null)
            {
                throw new ArgumentNullException("CurrentDoc");
            }

            // Returns the first exact, case-sensitive name match, or null when none matches.
            return GetAllScopeBoxesInDocument(CurrentDoc).FirstOrDefault(e => e.Name.Equals(scopeBoxName, StringComparison.InvariantCulture));
            
        } //End Method CollectScopeBoxByNameFromDocument

        /// <summary>
        /// This is a function to collect the Scope Box from a View.
        /// </summary>
        /// <param name="curView">Current View</param>
        /// <returns>Scope Box Element or null (if none was assigned)</returns>
        internal static Element GetScopeBoxFromView(View curView)
        {
            if (null == curView)
            {
                throw new ArgumentNullException("curView");
            }

            // Null when the view has no scope box parameter, the parameter is empty, or it isn't
            // an id. If the id doesn't resolve, GetElement also gives null.
            Element returnScopeEle = null;
            Parameter scopeIdParam = curView.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP);
            if (null != scopeIdParam && scopeIdParam.HasValue && 
                scopeIdParam.StorageType == StorageType.ElementId)
            {
                ElementId scopeId = scopeIdParam.AsElementId();
                returnScopeEle = curView.Document.GetElement(scopeId); 
            }//end if
            //return value
            return returnScopeEle;
        }//End Method GetScopeBoxFromView
        #endregion Methods
    } //End Class ScopeBoxFunctions Delegate
} //End Namespace
