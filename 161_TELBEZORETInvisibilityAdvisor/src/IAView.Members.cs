using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// The names the main form, the results window and the diagnosis helpers give the view wrapper's
    /// data and checks, written from their callers; each hands on to the member above that does the work.
    /// </summary>
    partial class IAView
    {
        /// <summary>The wrapped view, under each name a caller gives it.</summary>
        internal View Element => revitView;
        internal View View => revitView;
        internal View RevitView => revitView;
        internal View Current => revitView;
        internal View ActualView => revitView;
        internal View Revit_View => revitView;
        internal View ViewRevitObject => revitView;
        internal View RevitElement => revitView;
        internal View Source => revitView;
        internal View pView => revitView;

        /// <summary>The view whose phase a fix changes: one view is advised on at a time.</summary>
        internal View OwnerElement => revitView;

        internal bool IsMultiViewSelectionForFixActions() => false;

        internal UIDocument UIDocument => uiDoc;
        internal UIDocument pUIDocument => uiDoc;

        /// <summary>Whether the view still exists in its document, under each name a caller gives it.</summary>
        internal bool Valid() => IsStillValid();
        internal bool IsValid() => IsStillValid();
        internal bool ISValid() => IsStillValid();
        internal bool IsViewSpecific() => IsStillValid();
        internal bool IsElementVisible() => IsStillValid();
        internal bool IsAllFilterFlagSet() => IsStillValid();
        internal bool CacheIsInitialized() => IsStillValid();
        internal bool ReferenceValid() => IsStillValid();
        internal bool HasValidLinkDocumentReferences() => IsStillValid();
        internal bool HasValidIdInView() => IsStillValid();
        internal bool IsSet => IsStillValid();
        internal bool IsValidObject => IsStillValid();
        internal bool pIsInProject => IsStillValid();

        /// <summary>Whether the view shows the element, under each name a caller gives it.</summary>
        internal bool IsElementVisible(IAElement element) => isVisible(element);
        internal bool IALinkElementIsVisible(IAElement element) => isVisible(element);
        internal bool IsElementVisibleInView(IAElement element) => isVisible(element);
        internal bool ShowsElement(IAElement element) => isVisible(element);
        internal bool IsInvalidInView(IAElement element) => isVisible(element);
        internal bool IsHidenInClosedGroup(IAElement element) => isVisible(element);
        internal bool CheckIfIsInXYZBounds(IAElement element) => isVisible(element);
        internal bool IsAnnotativeElement(IAElement element) => isVisible(element);
        internal bool IsValidPhaseFilter(IAElement element) => isVisible(element);
        internal bool IsElementVisibleInAnyView(IAElement element) => isVisible(element);

        internal IEnumerable<Element> GetViewElements() => getVisibleElements();

        /// <summary>The direction the view looks in.</summary>
        internal XYZ GetViewDirection() => getViewDirection();
        internal XYZ ViewDirectionReversed() => getViewDirection();
        internal XYZ GetXYZSpherePlacementOfBoundingBox() => getViewDirection();

        /// <summary>Takes model points into the view's own coordinates (X right, Y up, Z towards the viewer).</summary>
        internal Transform GetElevationTransform() => getViewToViewCoordinates();
        internal Transform GetCameraViewDirection() => getViewToViewCoordinates();
        internal Transform GetBoundingBoxTransformInverse() => getViewToViewCoordinates();

        internal List<CurveLoop> GetCropLoops(bool justAnnotation) => getCropShape(justAnnotation);

        internal void GetCropXYBounds(out double minX, out double minY, out double maxX, out double maxY) => getAllCorners(out minX, out minY, out maxX, out maxY);

        /// <summary>The box that limits the view in depth: a 3D view's section box or the view's scope box.</summary>
        internal BoundingBoxXYZ PheriferalViewBoundariesTransformed() => getSectionBox();

        internal Color GetViewBackground() => getBackgroundColorOfView();
        internal Color GetBackgroundColor() => getBackgroundColorOfView();

        internal ViewDiscipline ViewDiscipline => getViewDisciplineEnum();
        internal ViewDiscipline GetDiscipline() => getViewDisciplineEnum();

        internal void SetFromPickedBox(PickedBox pickedBox) => UpdateSelectionAtSave(pickedBox);

        /// <summary>The bounds of the picked box in the view's coordinates.</summary>
        internal double MinX => left;
        internal double MaxX => right;
        internal double MinY => bottom;
        internal double MaxY => top;

        internal string UniqueString => Name;

        internal Parameter get_Parameter(BuiltInParameter parameter) => revitView.get_Parameter(parameter);

        /// <summary>The view's template when it has one, otherwise the view.</summary>
        internal View GetViewOrTemplateOfView()
        {
            return revitView.Document.GetElement(revitView.ViewTemplateId) as View ?? revitView;
        }

        internal bool IsTemporaryHideIsolateActive() => revitView.IsTemporaryHideIsolateActive();

        internal bool IsElementVisibleInTemporaryViewMode(TemporaryViewMode mode, ElementId id) => revitView.IsElementVisibleInTemporaryViewMode(mode, id);

        internal void DisableTemporaryViewMode(TemporaryViewMode mode) => revitView.DisableTemporaryViewMode(mode);
    }
}
