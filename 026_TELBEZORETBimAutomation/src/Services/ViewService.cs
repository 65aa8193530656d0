/*
 * Lists, creates, updates and deletes views in the active document. Both reads take non-type
 * elements of the Views category and map each one through Map. Map sets Title and ViewTypeName
 * before delegating to PopulateElementInstanceDto. Creation picks the first ViewFamilyType of the
 * needed family before opening a transaction. It then creates the view and sets its name, plus the
 * template and scope box when given. After Start, creation subscribes to the dialog-box-showing
 * event, and the finally block unsubscribes on every exit, including success. Any failure rolls
 * back a started transaction and rethrows.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using TELBEZO.RET.BIMAutomation.Extensions;
using TELBEZO.RET.BIMAutomation.Shared.Exceptions;
using TELBEZO.RET.BIMAutomation.Shared.Views;
using TELBEZO.RET.BimAutomation.Extensions;
using TELBEZO.Revit.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using View = Autodesk.Revit.DB.View;

namespace TELBEZO.RET.BIMAutomation.Services
{
    public class ViewService : ServiceBase
    {
        #region constructors
        public ViewService(RevitAddIn revitAddIn) : base(revitAddIn) { }
        #endregion constructors

        #region methods
        /// <summary>
        /// Templates are excluded, and only the FloorPlan and ThreeD view types are kept. Ceiling
        /// plans, sections and other view types are left out.
        /// </summary>
        internal IReadOnlyCollection<ViewDto> GetAllFloorPlansAndThreeDViews()
        {
            var collector = new FilteredElementCollector(GetOrThrowActiveDocument());

            var views = collector.OfCategory(BuiltInCategory.OST_Views)
                                 .WhereElementIsNotElementType()
                                 .Cast<View>()
                                 .Where(v => !v.IsTemplate && (v.ViewType == ViewType.FloorPlan || v.ViewType == ViewType.ThreeD));

            return views
                   .ToList()
                   .Select(Map)
                   .ToList();
        }

        /// <summary>
        /// This is the opposite filter: templates only, of any view type.
        /// </summary>
        internal IReadOnlyCollection<ViewDto> GetAllViewTemplates()
        {
            var collector = new FilteredElementCollector(GetOrThrowActiveDocument());

            var viewTemplates = collector.OfCategory(BuiltInCategory.OST_Views)
                                         .WhereElementIsNotElementType()
                                         .Cast<View>()
                                         .Where(v => v.IsTemplate);

            return viewTemplates
                   .ToList()
                   .Select(Map)
                   .ToList();
        }

        /// <summary>
        /// The floor plan is placed on the level given by LevelId, using the first floor-plan
        /// ViewFamilyType found. The type lookup happens before the transaction, so a missing type
        /// fails without opening one.
        /// </summary>
        internal ViewDto CreateFloorPlanView(CreateFloorPlanViewRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            var document = GetOrThrowActiveDocument();
            var newFloorPlanType = GetViewFamilyType(ViewFamily.FloorPlan);

            if (newFloorPlanType == null) throw new BIMAutomationApiException("Unable to find view family type.");
            using (var trans = new Transaction(document, "Create new floor plan view"))
            {
                try
                {
                    trans.Start();

                    // The subscription covers the view creation and every parameter write that
                    // follows. The finally block pairs it with the unsubscribe.
                    SubscribeToApplicationDialogBoxShowingEvent();

                    var viewPlan = ViewPlan.Create(document, newFloorPlanType.Id, request.LevelId.ToElementId());
                    // Any Set that throws here also rolls back the newly created view, because all
                    // of it sits in one transaction.
                    viewPlan.get_Parameter(BuiltInParameter.VIEW_NAME).Set(request.Name);

                    // A null id leaves Revit's default, which means no template is assigned and no
                    // scope box crops the view.
                    if(request.ViewTemplateId != null)
                        viewPlan.get_Parameter(BuiltInParameter.VIEW_TEMPLATE).Set(request.ViewTemplateId.Value.ToElementId());

                    if(request.ScopeBoxId != null)
                        viewPlan.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP).Set(request.ScopeBoxId.Value.ToElementId());

                    trans.Commit();

                    return Map(viewPlan);
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
                finally
                {
                    UnSubscribeToApplicationDialogBoxShowingEvent();
                }
            }
        }

        /// <summary>
        /// Follows the same steps as CreateFloorPlanView but creates an isometric 3D view, which
        /// needs no level.
        /// </summary>
        internal ViewDto Create3DView(Create3DViewRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));

            var document = GetOrThrowActiveDocument();
            var viewFamilyType = GetViewFamilyType(ViewFamily.ThreeDimensional);

            if (viewFamilyType == null) throw new BIMAutomationApiException("Unable to find view family type.");

            using (var trans = new Transaction(document, "Create new floor plan view"))
            {
                try
                {
                    trans.Start();

                    SubscribeToApplicationDialogBoxShowingEvent();

                    var view3D = View3D.CreateIsometric(document, viewFamilyType.Id);
                    view3D.get_Parameter(BuiltInParameter.VIEW_NAME).Set(request.Name);

                    if (request.ViewTemplateId != null)
                        view3D.get_Parameter(BuiltInParameter.VIEW_TEMPLATE).Set(request.ViewTemplateId.Value.ToElementId());

                    if (request.ScopeBoxId != null)
                        view3D.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP).Set(request.ScopeBoxId.Value.ToElementId());

                    trans.Commit();

                    return Map(view3D);
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
                finally
                {
                    UnSubscribeToApplicationDialogBoxShowingEvent();
                }
            }
        }

        /// <summary>
        /// Only existence is checked, not whether the element is a view. The name is written only
        /// when it is non-blank, and the template only when one is given. A request with neither
        /// still opens and commits an empty transaction. Scope boxes are not handled here.
        /// </summary>
        internal void Update(long id, UpdateViewRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            var document = GetOrThrowActiveDocument();
            var element = document.GetElement(id.ToElementId());
            if (element == null)
                throw new BIMAutomationApiNotFoundException($"Unable to find view with id: {id}");

            using (var trans = new Transaction(document, "Update view"))
            {
                try
                {
                    trans.Start();

                    if (!string.IsNullOrWhiteSpace(request.Name))
                        element.get_Parameter(BuiltInParameter.VIEW_NAME).Set(request.Name);

                    if(request.ViewTemplateId != null)
                        element.get_Parameter(BuiltInParameter.VIEW_TEMPLATE).Set(request.ViewTemplateId.Value.ToElementId());

                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// The id goes straight to document.Delete with no prior lookup.
        /// </summary>
        internal void Delete(long id)
        {
            var document = GetOrThrowActiveDocument();

            using (var trans = new Transaction(document, "Delete view"))
            {
                try
                {
                    trans.Start();

                    document.Delete(id.ToElementId());

                    trans.Commit();
                }
                catch
                {
                    if (trans.HasStarted()) trans.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns the first ViewFamilyType of the requested family in collector order, or null
        /// when none exists. When a document has several floor-plan types, the caller cannot choose
        /// which one is used.
        /// </summary>
        private ViewFamilyType GetViewFamilyType(ViewFamily viewFamily)
        {
            var collector = new FilteredElementCollector(GetOrThrowActiveDocument());

            var viewFamilyTypes = collector.OfClass(typeof(ViewFamilyType))
                                           .WhereElementIsElementType()
                                           .Cast<ViewFamilyType>()
                                           .ToList();

            return viewFamilyTypes.FirstOrDefault(v => v.ViewFamily == viewFamily);
        }

        /// <summary>
        /// Title is Revit's display title of the view. ViewTypeName is the enum's name, for example
        /// "FloorPlan" or "ThreeD". A null view maps to null.
        /// </summary>
        private ViewDto Map(View view)
        {
            if (view == null) return null;

            var result = new ViewDto
            {
                Title = view.Title,
                ViewTypeName = view.ViewType.ToString(),
            };

            result.PopulateElementInstanceDto(view);

            return result;
        }
        #endregion methods
    }
}
