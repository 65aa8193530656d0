#region Namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Autodesk.Revit.DB;
#endregion

namespace TELBEZO.RET.ViewCreator
{
    /// <summary>
    /// View-related functionality methods.
    /// </summary>
    internal static partial class ViewFunctions
    {
        #region Properties
        /// <summary>
        /// Dictionary of view ID integers and matching ViewType enumerations.
        /// </summary>
        private static Dictionary<int, ViewType> _viewTypeEnumDict;
        #endregion

        #region Methods
        /// <summary>
        /// Get all elements of class Autodesk.Revit.DB.View.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static ICollection<View> GetAllViews(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(View)).WhereElementIsNotElementType();

            // Templates are dropped here. Only real views remain for the schedule filtering below.
            List<View> viewElements = collector.ToElements().Cast<View>().Where(v => v.IsTemplate == false).ToList();

            // Remove any titleblock revision schedules from the returned collection.
            foreach (View v in viewElements.ToList())
            {
                ViewSchedule testView = v as ViewSchedule;

                if (testView != null && testView.IsTitleblockRevisionSchedule == true) {
                    viewElements.Remove(v);
                }
            }

            return viewElements;
        }

        /// <summary>
        /// Get dictionary of view ID integers and ViewType enumerations.
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<int, ViewType> GetViewTypeEnumDict()
        {
            // The dictionary is built once and reused, and it is rebuilt only if it is missing or
            // was emptied by a caller holding the returned reference.
            if (_viewTypeEnumDict == null || _viewTypeEnumDict.Count == 0)
            {
                _viewTypeEnumDict = new Dictionary<int, ViewType>
                {
                    {-2147483647, ViewType.FloorPlan},
                    {-2147483646, ViewType.CeilingPlan},
                    {-2147483645, ViewType.EngineeringPlan}
                };
            }

            // The cached instance itself is returned, so changes made by a caller are seen by
            // every later caller.
            return _viewTypeEnumDict;
        }

        /// <summary>
        /// Get my own custom view family class.
        /// </summary>
        /// <param name="viewTypeEnum"></param>
        /// <returns></returns>
        internal static string GetViewFamilyAbbreviation(Autodesk.Revit.DB.ViewType viewTypeEnum)
        {
            string viewFamilyAbbreviation = null;

            switch (viewTypeEnum)
            {
                case ViewType.FloorPlan:
                    viewFamilyAbbreviation = Resources.CM_VIEW_FP;
                    break;

                case ViewType.CeilingPlan:
                    viewFamilyAbbreviation = Resources.CM_VIEW_RCP;
                    break;

                case ViewType.EngineeringPlan:
                    viewFamilyAbbreviation = Resources.CM_VIEW_STRUCT;
                    break;

                default:
                    // Types without a custom abbreviation throw rather than returning null, so
                    // callers never receive a null abbreviation.
                    throw new Exception(string.Format(Resources.BadViewTypeNoConversionExists, viewTypeEnum));
            }

            return viewFamilyAbbreviation;
        }

        /// <summary>
        /// Check for existence of any view schedules.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static bool AreThereViewSchedules(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            return GetAllViewSchedules(doc).Count > 0;
        }

        /// <summary>
        /// Check for existence of any elevation views.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static bool AreThereElevationViews(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            return GetAllElevationViews(doc).Count > 0;
        }

        /// <summary>
        /// Get elevation views.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<View> GetAllElevationViews(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            List<ViewType> viewTypes = new List<ViewType>
            {
                ViewType.Elevation
            };

            return GetViewsOfTypes(false, viewTypes, doc);
        }

        /// <summary>
        /// Get all view schedule element instances in the document.  Does not include Titleblock Revision Schedules or Key Schedules.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<ViewSchedule> GetAllViewSchedules(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            FilteredElementCollector viewScheduleCollector = new FilteredElementCollector(doc);
            // Key schedules are detected through the schedule definition. Templates and title
            // block revision schedules are excluded as well.
            return viewScheduleCollector.OfClass(typeof (ViewSchedule)).WhereElementIsNotElementType().ToElements()
                .Cast<ViewSchedule>().Where(vs => !vs.IsTemplate && !vs.IsTitleblockRevisionSchedule && !vs.Definition.IsKeySchedule).ToList();
        }

        /// <summary>
        /// Retrieve all view templates of any view type from the document.  If none exist, returns an empty list.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<View> GetAllViewTemplatesIncludingSchedules(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // This includes schedule, panel schedule and column schedule templates, unlike
            // GetAllViewTemplates.
            return GetViewsOfType(null, true, doc).Where(view => view.IsTemplate).ToList();
        }

        /// <summary>
        /// Retrieve all view templates from the document, except schedule templates.  If none exist, returns an empty list.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<View> GetAllViewTemplates(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            List<View> allViewTemplates = GetViewsOfType(null, true, doc);

            // The three schedule-type view types are excluded, and everything else marked as a
            // template is kept.
            return allViewTemplates.Where(view => (view.IsTemplate && view.ViewType != ViewType.Schedule &&
                                               view.ViewType != ViewType.PanelSchedule && view.ViewType != ViewType.ColumnSchedule)).ToList();
        }

        /// <summary>
        /// Retrieve the view that matches the input name and ViewType.
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="viewType"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static View GetViewByNameAndType(string viewName, ViewType viewType, Document doc)
        {
            if (string.IsNullOrWhiteSpace(viewName)) {
                throw new ArgumentNullException(viewName);
            }

            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            FilteredElementCollector collectorViews = new FilteredElementCollector(doc);
            collectorViews.OfClass(typeof(View)).WhereElementIsNotElementType();

            // Searching through all possible views, is faster than creating a parameter filter to get specific view types.
            return collectorViews.ToElements().Cast<View>()
                .FirstOrDefault(v => v.Name.Equals(viewName) && v.ViewType == viewType);
        }

        /// <summary>
        /// Determine if a view exists in the file.
        /// </summary>
        /// <param name="viewName"></param>
        /// <param name="viewType"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static bool DoesViewExistInTheFile(string viewName, ViewType viewType, Document doc)
        {
            if (viewName == null) {
                throw new ArgumentNullException(Resources.NameCannotBeNull);
            }

            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // Because the lookup is per type, a name used by a view of another type passes this
            // check.
            return GetViewByNameAndType(viewName, viewType, doc) != null;
        }

        /// <summary>
        /// Rename a view sheet number.
        /// </summary>
        /// <param name="newName"></param>
        /// <param name="viewSheet"></param>
        internal static void RenameViewSheetNumber(string newName, ViewSheet viewSheet)
        {
            if (string.IsNullOrWhiteSpace(newName)) {
                throw new ArgumentNullException(newName);
            }

            if (viewSheet == null) {
                throw new ArgumentNullException(Resources.ViewSheetCannotBeNull);
            }

            // The duplicate check runs before the transaction, so a clash throws without opening
            // one.
            if (DoesViewSheetNumberExist(newName, viewSheet.Document))
            {
                throw new Exception(Common.GenerateViewSheetNumberExistenceExceptionMessage(newName));
            }

            // Every edit in this class uses the same pattern: start the transaction, commit on
            // success, roll back on any exception and rethrow with the original stack.
            using (Transaction trans = new Transaction(viewSheet.Document, Resources.RenameViewSheetNumber))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        viewSheet.SheetNumber = newName;
                        trans.Commit();
                    }
                    else
                    {
                        // A transaction that fails to start is reported as an exception instead of
                        // silently doing nothing.
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Rename a view sheet name.
        /// </summary>
        /// <param name="viewSheet"></param>
        /// <param name="newName"></param>
        internal static void RenameViewSheetName(string newName, ViewSheet viewSheet)
        {
            if (string.IsNullOrWhiteSpace(newName)) {
                throw new ArgumentNullException(newName);
            }

            if (viewSheet == null) {
                throw new ArgumentNullException(Resources.ViewSheetCannotBeNull);
            }

            using (Transaction trans = new Transaction(viewSheet.Document, Resources.RenameViewSheetName))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        // On a sheet, VIEW_NAME holds the sheet name. The sheet number is a
                        // separate property.
                        Parameter p = viewSheet.get_Parameter(BuiltInParameter.VIEW_NAME);

                        if (p == null) {
                            // Throwing here rolls back through the catch below, so the sheet is
                            // left unchanged.
                            throw new Exception(Resources.ViewNameParameterCouldNotBeFound + viewSheet.Name);
                        }

                        if (p.IsReadOnly) {
                            throw new Exception(Resources.ViewNameParameterIsReadOnly + viewSheet.Name);
                        }

                        p.Set(newName);
                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Create a new plan (ceiling or floor) view.
        /// </summary>
        internal static ViewPlan CreateNewPlanView(string planViewName, Level associatedLevel, Phase viewPhase, View viewTemplate, ViewType planViewType, Document doc)
        {
            if (string.IsNullOrWhiteSpace(planViewName)) {
                throw new ArgumentNullException(planViewName);
            }

            if (associatedLevel == null) {
                throw new ArgumentNullException(Resources.LevelCannotBeNull);
            }

            if (viewPhase == null) {
                throw new ArgumentNullException(Resources.NullPhaseCannotBeUsed);
            }

            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // Uniqueness is checked before anything is created, so a duplicate name leaves the
            // document untouched.
            if (DoesViewExistInTheFile(planViewName, planViewType, doc))
            {
                throw new DuplicateNameException(Common.GenerateNonUniqueViewNameExceptionMessage(planViewName));
            }

            ViewPlan vPlan = null;
            // The family type is resolved outside the transaction. If none exists the id is -1,
            // and ViewPlan.Create fails inside the transaction, which then rolls back.
            ElementId planViewTypeId = GetViewFamilyTypeIdFromViewType(GetViewFamilyFromViewType(planViewType), doc);

            string transactionName = string.Format(Resources.CreateNewPlanViewTransaction, planViewName);

            using (Transaction trans = new Transaction(doc, transactionName))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        vPlan = ViewPlan.Create(doc, planViewTypeId, associatedLevel.Id);

                        // A missing parameter is skipped silently, and the view keeps its default
                        // name.
                        Parameter p = vPlan.get_Parameter(BuiltInParameter.VIEW_NAME);
                        if (p != null) {
                            p.Set(planViewName);
                        }

                        Parameter p2 = vPlan.get_Parameter(BuiltInParameter.VIEW_PHASE);
                        if (p2 != null) {
                            p2.Set(viewPhase.Id);
                        }

                        // A null template leaves the view without a template. This is the only
                        // optional input for this method.
                        if (viewTemplate != null)
                        {
                            Parameter p3 = vPlan.get_Parameter(BuiltInParameter.VIEW_TEMPLATE);
                            if (p3 != null) {
                                p3.Set(viewTemplate.Id);
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }

            return vPlan;
        }

        /// <summary>
        /// Create a new view sheet.
        /// </summary>
        internal static ViewSheet CreateNewViewSheet(string viewName, string viewSheetNumber, FamilySymbol viewTitleBlockParent)
        {
            if (string.IsNullOrWhiteSpace(viewName)) {
                throw new ArgumentNullException(viewName);
            }

            if (viewTitleBlockParent == null) {
                throw new ArgumentNullException(Resources.TitleblockTypeCannotBeNull);
            }

            ViewSheet viewSheet = null;
            string transactionName = string.Format(Resources.CreateNewViewSheetTransaction, viewName);

            using (Transaction trans = new Transaction(viewTitleBlockParent.Document, transactionName))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        // The sheet is created in the document that owns the title block type, so
                        // no separate document argument is needed.
                        viewSheet = ViewSheet.Create(viewTitleBlockParent.Document, viewTitleBlockParent.Id);

                        Parameter p = viewSheet.get_Parameter(BuiltInParameter.VIEW_NAME);
                        if (p != null) {
                            p.Set(viewName);
                        }

                        // Arbitrary ordering of setting the view name or view number first, so check validity of view number first.
                        // It's a messy procedure because an alreayd blank View Number is allowed to be set to a new blank View Number
                        // without an exception being thrown because the view name is changed.
                        if (string.IsNullOrWhiteSpace(viewSheetNumber) == false)
                        {
                            // A new sheet already has a sheet number assigned by Revit. The
                            // existence check is skipped when the requested number equals it,
                            // because the check would otherwise find this new sheet itself and
                            // report a false duplicate.
                            if (viewSheet.SheetNumber.Equals(viewSheetNumber) == false)
                            {
                                // This check runs inside the open transaction, so the exception
                                // rolls back the sheet created just above. No orphan sheet is left
                                // behind.
                                if (DoesViewSheetNumberExist(viewSheetNumber, viewTitleBlockParent.Document))
                                {
                                    throw new Exception(Common.GenerateViewSheetNumberExistenceExceptionMessage(viewSheetNumber));
                                }

                                viewSheet.SheetNumber = viewSheetNumber;
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }

            return viewSheet;
        }

        /// <summary>
        /// Create a dependent view of a view, rename it and assign it a scope box.
        /// </summary>
        /// <param name="parentView"></param>
        /// <param name="dependentViewName"></param>
        /// <param name="scopeBox"></param>
        /// <returns></returns>
        internal static View CreateDependentView(View parentView, string dependentViewName, Element scopeBox)
        {
            if (parentView == null) {
                throw new ArgumentNullException(Resources.ViewCannotBeNull);
            }

            if (string.IsNullOrWhiteSpace(dependentViewName)) {
                throw new ArgumentNullException(dependentViewName);
            }

            if (scopeBox == null) {
                throw new ArgumentNullException(Resources.ScopeBoxCannotBeNull);
            }

            // The name check uses the parent's view type, because a dependent view shares the type
            // of its parent.
            if (DoesViewExistInTheFile(dependentViewName, parentView.ViewType, parentView.Document))
            {
                throw new Exception(Common.GenerateNonUniqueViewNameExceptionMessage(dependentViewName));
            }

            View dependentView = null;

            using (Transaction trans = new Transaction(parentView.Document))
            {
                try
                {
                    if (trans.Start(Resources.CreateDependentViewTransaction) == TransactionStatus.Started)
                    {
                        // The duplicate is created as a dependent, so it stays tied to parentView.
                        ElementId dependentViewId = parentView.Duplicate(ViewDuplicateOption.AsDependent);
                        Element dependentViewElem = parentView.Document.GetElement(dependentViewId);

                        // If the new element is not a View, the transaction still commits and null
                        // is returned.
                        if (dependentViewElem is View)
                        {
                            dependentView = dependentViewElem as View;

                            Parameter p = dependentView.get_Parameter(BuiltInParameter.VIEW_NAME);
                            if (p != null) {
                                p.Set(dependentViewName);
                            }

                            // The scope box is assigned through the crop volume parameter. This
                            // sets the region the dependent view shows.
                            Parameter p2 = dependentView.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP);
                            if (p2 != null) {
                                p2.Set(scopeBox.Id);
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }

            return dependentView;
        }

        /// <summary>
        /// Duplicate a view (Autodesk.Revit.DB.View class, also used for view templates).
        /// </summary>
        /// <param name="viewToCopy"></param>
        /// <param name="newViewName"></param>
        /// <param name="optionOnDuplicate"></param>
        /// <returns></returns>
        internal static View CopyView(View viewToCopy, string newViewName, ViewDuplicateOption optionOnDuplicate)
        {
            return CopyView(viewToCopy, null, newViewName, optionOnDuplicate);
        }

        /// <summary>
        /// Duplicate a view (Autodesk.Revit.DB.View class, also used for view templates).
        /// </summary>
        /// <param name="viewCopy"></param>
        /// <param name="newViewName"></param>
        /// <param name="viewPhase"></param>
        /// <param name="optionOnDuplicate"></param>
        /// <returns></returns>
        internal static View CopyView(View viewToCopy, Phase viewPhase, string newViewName, ViewDuplicateOption optionOnDuplicate)
        {
            if (viewToCopy == null) {
                throw new ArgumentNullException(Resources.ViewCannotBeNull);
            }

            // A blank name skips the uniqueness check, and the copy keeps the name Revit assigns.
            if (!string.IsNullOrWhiteSpace(newViewName) &&
                DoesViewExistInTheFile(newViewName, viewToCopy.ViewType, viewToCopy.Document))
            {
                throw new Exception(Common.GenerateNonUniqueViewNameExceptionMessage(newViewName));
            }

            View duplicateView = null;
            // The transaction is named after the source view, because the new name may be blank.
            string transactionName = string.Format(Resources.GenerateNuwViewFromExistingViewName, viewToCopy.Name);

            using (Transaction trans = new Transaction(viewToCopy.Document, transactionName))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        ElementId viewCopyId = viewToCopy.Duplicate(optionOnDuplicate);
                        Element viewCopyElem = viewToCopy.Document.GetElement(viewCopyId);

                        if (viewCopyElem is View)
                        {
                            duplicateView = viewCopyElem as View;

                            // set new name.
                            if (!string.IsNullOrWhiteSpace(newViewName))
                            {
                                Parameter p = duplicateView.get_Parameter(BuiltInParameter.VIEW_NAME);

                                if (p != null) {
                                    p.Set(newViewName);
                                }
                            }

                            // set phase.
                            if (viewPhase != null)
                            {
                                Parameter p2 = duplicateView.get_Parameter(BuiltInParameter.VIEW_PHASE);

                                if (p2 != null) {
                                    p2.Set(viewPhase.Id);
                                }
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }

            return duplicateView;
        }

        /// <summary>
        /// Duplicate a view (Autodesk.Revit.DB.View class, also used for view templates).
        /// </summary>
        /// <param name="viewToCopy"></param>, 
        /// <param name="numberOfCopies"></param> 
        /// <param name="optionOnDuplicate"></param>
        /// <returns></returns>
        internal static int CopyView(View viewToCopy, int numberOfCopies, ViewDuplicateOption optionOnDuplicate)
        {
            if (viewToCopy == null) {
                throw new ArgumentNullException(Resources.ViewCannotBeNull);
            }

            int successfullCreations = 0;

            for (int i = 0; i < numberOfCopies; i++)
            {
                try
                {
                    // Copies made here keep the names Revit assigns and their original phase,
                    // because no name or phase is passed down.
                    CopyView(viewToCopy, optionOnDuplicate);
                    successfullCreations++;
                }
                catch
                {
                    // Each failed copy is swallowed, and its own transaction has already been
                    // rolled back. The returned count can therefore be less than numberOfCopies. A
                    // zero or negative request returns 0 without touching the document.
                    continue;
                }
            }

            return successfullCreations;
        }

        /// <summary>
        /// Determine if a view is dependant.
        /// </summary>
        /// <param name="viewToTest"></param>
        /// <returns></returns>
        internal static bool IsViewDependant(View viewToTest)
        {
            if (viewToTest == null) {
                throw new ArgumentNullException(Resources.ViewCannotBeNull);
            }

            bool isDependant = false;

            try
            {
                ElementId primaryViewId = viewToTest.GetPrimaryViewId();
                // A view that is not dependent reports InvalidElementId rather than null, so both
                // cases are treated as "not dependent".
                isDependant = (primaryViewId != null && primaryViewId != ElementId.InvalidElementId);
            }
            catch
            {
            }

            return isDependant;
        }

        /// <summary>
        /// Retrieve a list of drawing sheets.  If none exist, returns an empty list.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<ViewSheet> GetExistingViewSheets(Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            FilteredElementCollector classCollector = new FilteredElementCollector(doc);
            classCollector.OfClass(typeof(ViewSheet)).WhereElementIsNotElementType();
            return classCollector.ToElements().Cast<ViewSheet>().ToList();
        }

        /// <summary>
        /// Retrieve a list of all dependant views on the primary view parameter.  If none exist, then an empty list is returned.
        /// </summary>
        /// <param name="primaryView"></param>
        /// <returns></returns>
        internal static List<View> GetDependantViews(View primaryView)
        {
            if (primaryView == null) {
                throw new ArgumentNullException(Resources.ViewCannotBeNull);
            }

            List<View> dependantViews = new List<View>();
            List<ElementId> dependantViewIds = primaryView.GetDependentViewIds().ToList();

            foreach (ElementId dependantViewId in dependantViewIds)
            {
                Element viewElem = primaryView.Document.GetElement(dependantViewId);

                if (viewElem is View) {
                    dependantViews.Add(viewElem as View);
                }
            }

            return dependantViews;
        }

        /// <summary>
        /// Retrieve a list of all floor and ceiling plan views usable as view templates.
        /// If none exist, then an empty list is returned.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<View> GetViewTemplates(Document doc)
        {
            // Without a level or phase filter, every floor and ceiling plan is returned.
            return GetViewTemplates(doc, null, null);
        }

        /// <summary>
        /// Retrieve a list of all floor and ceiling plan views usable as view templates, only those pertinent to the level.
        /// If none exist, then an empty list is returned.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        internal static List<View> GetViewTemplates(Level level)
        {
            if (level == null) {
                throw new ArgumentNullException(Resources.LevelCannotBeNull);
            }

            return GetViewTemplates(level.Document, level, null);
        }

        /// <summary>
        /// Retrieve a list of all floor and ceiling plan views usable as view templates.  If the optional Level or Phase reference parameter is not null, only return those pertinent to the level and phase.
        /// If none exist, then an empty list is returned.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="level"></param>
        /// <param name="viewPhase"></param>
        /// <returns></returns>
        private static List<View> GetViewTemplates(Document doc, Level level, Phase viewPhase)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            List<View> viewTemplates = new List<View>();
            List<ViewType> viewTypes = new List<ViewType> {ViewType.FloorPlan, ViewType.CeilingPlan};
            List<View> allViewTemplates = GetViewsOfTypes(false, viewTypes, doc);

            // Do filtering for level and phase association views.
            if (level == null && viewPhase == null)
            {
                viewTemplates = allViewTemplates;
            }
            else
            {
                foreach (View allViewTemplate in allViewTemplates)
                {
                    bool isViewTempleteViable = true;

                    if (viewPhase != null)
                    {
                        Phase allViewTemplatePhase = PhaseFunctions.GetViewPhase(allViewTemplate);

                        // A view with no phase is rejected whenever a phase filter is given. Ids
                        // are compared by integer value rather than by reference.
                        if (allViewTemplatePhase == null ||
                            viewPhase.Id.IntegerValue != allViewTemplatePhase.Id.IntegerValue)
                        {
                            isViewTempleteViable = false;
                        }
                    }

                    if (level != null)
                    {
                        // Views without an associated level are rejected whenever a level filter
                        // is given.
                        if (allViewTemplate.GenLevel == null ||
                            allViewTemplate.GenLevel.Id.IntegerValue != level.Id.IntegerValue)
                        {
                            isViewTempleteViable = false;
                        }
                    }

                    if (isViewTempleteViable)
                    {
                        viewTemplates.Add(allViewTemplate);
                    }
                }
            }

            return viewTemplates;
        }

        /// <summary>
        /// Create a new 3D view.
        /// </summary>
        internal static View3D CreateNew3DView(string viewName, Document doc)
        {

            if (string.IsNullOrWhiteSpace(viewName)) {
                throw new ArgumentNullException(viewName);
            }

            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            if (DoesViewExistInTheFile(viewName, ViewType.ThreeD, doc))
            {
                throw new Exception(Common.GenerateNonUniqueViewNameExceptionMessage(viewName));
            }

            View3D viewIsometric = null;
            string transactionName = string.Format(Resources.CreateNew3DViewTransaction, viewName);

            using (Transaction trans = new Transaction(doc, transactionName))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        // If the document has no 3D view family type, the -1 id makes
                        // CreateIsometric fail and the transaction rolls back.
                        ElementId viewFamilyId = GetViewFamilyTypeIdFromViewType(ViewFamily.ThreeDimensional, doc);

                        viewIsometric = View3D.CreateIsometric(doc, viewFamilyId);

                        Parameter p = viewIsometric.get_Parameter(BuiltInParameter.VIEW_NAME);
                        if (p != null) {
                            p.Set(viewName);
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }

            return viewIsometric;
        }

        /// <summary>
        /// Make a view 'un-checkoutable' by assigning valid worksets to each view workset.
        /// </summary>
        /// <param name="uncheckoutView"></param>
        /// <param name="contributorWorkset"></param>
        internal static void SetWorksetVisibility(View3D uncheckoutView, Workset contributorWorkset)
        {
            if (uncheckoutView == null) {
                throw new ArgumentNullException(Resources.CannotSetWorksetVisibilityWithNullView);
            }

            if (contributorWorkset == null) {
                throw new ArgumentNullException(Resources.WorksetCannotBeNull);
            }

            using (Transaction trans = new Transaction(uncheckoutView.Document, Resources.UnassignWorksetVisibility))
            {
                try
                {
                    if (trans.Start() == TransactionStatus.Started)
                    {
                        // Only user worksets are changed. Every one except contributorWorkset is
                        // hidden in this view.
                        foreach (Workset workset in WorksetFunctions.GetWorkSetsOfKind(WorksetKind.UserWorkset,
                            uncheckoutView.Document))
                        {
                            // Ids are compared by integer value, because the Workset objects are
                            // separate instances.
                            if (workset.Id.IntegerValue == contributorWorkset.Id.IntegerValue)
                            {
                                uncheckoutView.SetWorksetVisibility(workset.Id, WorksetVisibility.Visible);
                            }
                            else
                            {
                                uncheckoutView.SetWorksetVisibility(workset.Id, WorksetVisibility.Hidden);
                            }
                        }

                        trans.Commit();
                    }
                    else
                    {
                        throw new Exception(Common.NewTransactionFailureMessage);
                    }
                }
                catch
                {
                    if (trans.HasStarted()) {
                        trans.RollBack();
                    }

                    throw;
                }
            }
        }

        /// <summary>
        /// Converts a view type to its respective ViewFamily enumeration.
        /// </summary>
        /// <param name="viewType"></param>
        /// <returns></returns>
        private static ViewFamily GetViewFamilyFromViewType(ViewType viewType)
        {
            // Every view type other than CeilingPlan and EngineeringPlan falls through to
            // FloorPlan, including types that are not plans at all.
            ViewFamily viewFamily = ViewFamily.FloorPlan;

            switch (viewType)
            {
                case ViewType.CeilingPlan:
                    viewFamily = ViewFamily.CeilingPlan;
                    break;

                case ViewType.EngineeringPlan:
                    viewFamily = ViewFamily.StructuralPlan;
                    break;
            }

            return viewFamily;
        }

        /// <summary>
        /// Duplicate a view without renaming it or changing its phase.
        /// </summary>
        /// <param name="viewToCopy"></param>
        /// <param name="optionOnDuplicate"></param>
        /// <returns></returns>
        private static View CopyView(View viewToCopy, ViewDuplicateOption optionOnDuplicate)
        {
            return CopyView(viewToCopy, null, null, optionOnDuplicate);
        }

        /// <summary>
        /// Converts a view type and the current document to an actual ElementId object.  Simple filtered element collection from within a method for code organization purposes.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static ElementId GetViewFamilyTypeIdFromViewType(ViewFamily viewType, Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // -1 is returned when the document has no view family type of the requested family.
            // Creation calls that receive it fail inside their transaction and roll back.
            ElementId viewFamilyId = new ElementId(-1);

            // Get the element collector of all ViewFamilyType
            ElementFilter filter = new ElementClassFilter(typeof(ViewFamilyType));

            // Filter by specified view type.
            ViewFamilyType foundViewFamilyType = new FilteredElementCollector(doc).WherePasses(filter).Cast<ViewFamilyType>().FirstOrDefault(v => v.ViewFamily == viewType);

            if (foundViewFamilyType != null) {
                viewFamilyId = foundViewFamilyType.Id;
            }

            return viewFamilyId;
        }

        /// <summary>
        /// Generic get all views pertaining to a certain view type.  Did not include level in the filtered element collector "and" operation because some view types like 3D lack a level association.
        /// </summary>
        /// <param name="isViewTemplate"></param>
        /// <param name="pertinentViewTypesOnly"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal static List<View> GetViewsOfTypes(bool isViewTemplate, List<ViewType> pertinentViewTypesOnly, Document doc) 
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // A null list is treated like an empty one, which means no type filter: every view
            // with the requested template flag is returned.
            if (pertinentViewTypesOnly == null) {
                pertinentViewTypesOnly = new List<ViewType>();
            }

            List<View> viewsList = new List<View>();

            // If no type filter is employed then return all views of input is view template.
            if (pertinentViewTypesOnly.Count > 0)
            {
                foreach (ViewType pertinentViewType in pertinentViewTypesOnly)
                {
                    // One collector pass runs per requested type. If the list repeats a type, the
                    // same views appear more than once in the result.
                    viewsList.AddRange(GetViewsOfType(pertinentViewType, isViewTemplate, doc));
                }
            }
            else
            {
                viewsList = GetViewsOfType(null, isViewTemplate, doc);
            }

            return viewsList;
        }

        /// <summary>
        /// Get all views of a single view type, or of every view type if none is given.
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="isViewTemplate"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static List<View> GetViewsOfType(ViewType? viewType, bool isViewTemplate, Document doc)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            List<View> viewsList = new FilteredElementCollector(doc)
                .OfClass(typeof(View))
                .WhereElementIsNotElementType()
                .ToElements()
                .Cast<View>()
                .Where(v => v.IsTemplate == isViewTemplate).ToList();

            if (viewType.HasValue)
            {
                // Filtering by type happens in memory after collecting every view. A null type
                // skips this step and returns views of all types.
                viewsList = viewsList.Where(v => v.ViewType == viewType.Value).ToList();
            }

            return viewsList;
        }

        /// <summary>
        /// Returns if a view sheet already exists with the desired input number.
        /// </summary>
        /// <param name="viewSheetNumber"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        private static bool DoesViewSheetNumberExist(string viewSheetNumber, Document doc)
        {
            if (string.IsNullOrWhiteSpace(viewSheetNumber)) {
                throw new ArgumentNullException(viewSheetNumber);
            }

            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }

            // The comparison is an exact, case-sensitive match against every sheet in the
            // document.
            foreach (ViewSheet viewSheet in GetExistingViewSheets(doc)) {
                if (viewSheet.SheetNumber.Equals(viewSheetNumber)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Notify the user which view templates would fail if they chose to continue with the input operation.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="selectedRows"></param>
        internal static void PerformViewTemplateValueTest(Document doc, ViewCreatorDS selectedRows)
        {
            if (doc == null) {
                throw new ArgumentNullException(Resources.DocCannotBeNull);
            }
            if (selectedRows == null)
            {
                throw new ArgumentNullException(Resources.SelectedRowsInputCannotBeNull);
            }
            // The out argument is filled by the callee. The Count check below relies on it being
            // assigned a non-null list.
            List<string> erroneousViewTemplateAbbreviations = null;

            // Passing through a group of view template abbreviations.
            SharedParameterFunctions.AreFilterCategoryParametersInFile(doc, selectedRows.ViewTemplateAbbreviation, out erroneousViewTemplateAbbreviations);

            if (erroneousViewTemplateAbbreviations.Count > 0)
            {

                StringBuilder erroneousViewTemplateList = new StringBuilder();

                foreach (string erroneousAbbreviation in erroneousViewTemplateAbbreviations)
                {
                    erroneousViewTemplateList.AppendLine(erroneousAbbreviation);
                }

                // The dialog only informs the user. Nothing here stops the operation or returns
                // the faulty abbreviations to the caller.
                string message = string.Format(Resources.ErrorGenericBadViewTemplatesContinuePrompt, Resources.Error, Environment.NewLine, erroneousViewTemplateList);

                Autodesk.Revit.UI.TaskDialog.Show(Resources.BC_VIEW, message);
            }
        }

        /// <summary>
        /// Getter for secondary view template family types.
        /// </summary>
        /// <returns></returns>
        internal static List<ViewType> GetListOfVisibleViewTemplateFamilyTypes()
        {
            // A new list is returned on each call, so callers can modify it without affecting
            // others.
            return new List<ViewType>
            {
                ViewType.AreaPlan,
                ViewType.FloorPlan,
                ViewType.CeilingPlan,
                ViewType.EngineeringPlan,
                ViewType.Detail,
                ViewType.DraftingView,
                ViewType.Elevation,
                ViewType.Rendering,
                ViewType.Schedule,
                ViewType.Section,
                ViewType.ThreeD,
                ViewType.Walkthrough
            };
        }

        /// <summary>
        /// Getter for all relevant view templates, including schedules.
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<List<ViewType>, string> GetDictionaryOfVisibleViewTemplateFamilyTypes()
        {
            // A fresh dictionary is built on every call, so this Add never changes the base set
            // returned by GetDictionaryOfSpecificViewTypes.
            Dictionary<List<ViewType>, string> dummyDict = GetDictionaryOfSpecificViewTypes();

            // The keys are lists, which compare by reference. A lookup with a newly built list
            // never matches, so callers have to enumerate the entries.
            dummyDict.Add(new List<ViewType>{ViewType.Schedule}, Resources.SCHEDULE_VIEW_TEMPLATES);

            return dummyDict;
        }

        /// <summary>
        /// Getter for all relevant view templates.
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<List<ViewType>, string> GetDictionaryOfSpecificViewTypes()
        {
            // Each view type appears in only one group, so a type maps to exactly one template
            // category label.
            return new Dictionary<List<ViewType>, string>() 
            {
                {new List<ViewType> {ViewType.ThreeD, ViewType.Walkthrough}, Resources.ISOMETRIC_VIEW_TEMPLATES},
                {new List<ViewType> {ViewType.CeilingPlan}, Resources.CEILING_PLAN_VIEW_TEMPLATES},
                {new List<ViewType> {ViewType.Elevation, ViewType.Section, ViewType.Detail}, Resources.ELEVATION_SECTION_DETAIL_VIEW_TEMPLATES},
                {new List<ViewType> {ViewType.FloorPlan, ViewType.EngineeringPlan, ViewType.AreaPlan}, Resources.FLOOR_PLAN_VIEW_TEMPLATES}
            };
        }
        #endregion
    }
}
