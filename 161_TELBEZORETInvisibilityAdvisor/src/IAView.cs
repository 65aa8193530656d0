/*
 * Wraps a Revit view for visibility analysis: it caches the view's coordinate transforms and the
 * elements collected in that view, and keeps a rectangle in view coordinates that
 * UpdateSelectionAtSave narrows from a picked box and ResetCurrentSelections widens back to
 * unbounded. isVisible checks an element against the cached collection by element id. Other
 * helpers read crop shapes, crop box corners, section or scope boxes, background color, phase and
 * discipline. ResetCurrentSelections clears all three caches, so they are rebuilt on next use.
 * Equality and hashing both go through the view's element id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    partial class IAView
    {
        internal string Name;
        internal View revitView;
        internal UIDocument uiDoc;
        /// <summary>
        /// Lazy cache filled by getVisibleElements; null means not yet collected or cleared by
        /// ResetCurrentSelections.
        /// </summary>
        private IEnumerable<Element> visibleElements = null;
        private Transform toViewCoordinates = null;
        private Transform fromViewCoordinates = null;
        /// <summary>
        /// Selection rectangle in view coordinates (X to the right, Y up); Double.MinValue and
        /// Double.MaxValue mark an unbounded side.
        /// </summary>
        internal double left;
        internal double right;
        internal double bottom;
        internal double top;

        internal IAView(View View, UIDocument Document)
        {
            revitView = View;

            uiDoc = Document;

            // The display name is built from the resource format string, the view type's display
            // text and the view's own name.
            Name = String.Format(Resource1.txtViewName, getViewTypeName(), View.Name);

            ResetCurrentSelections();
        }

        internal string getViewTypeName()
        {
            return InvisibilityHelper.GetViewDisplayString(revitView.ViewType);
        }

        internal ViewDiscipline getViewDisciplineEnum()
        {
            // Views without a discipline fall back to Coordination, while getViewDisciplineName
            // returns an empty string for them.
            ViewDiscipline result = ViewDiscipline.Coordination;
            if (revitView.HasViewDiscipline())
                result = revitView.Discipline;
            return result;
        }

        internal string getViewDisciplineName()
        {
            if (revitView.HasViewDiscipline())
            {
                return revitView.Discipline.ToString();
            }
            return String.Empty;
        }

        internal string getViewPhase()
        {
            // Phase.
            Parameter currentPhase = revitView.get_Parameter(BuiltInParameter.VIEW_PHASE);

            // Views that have no phase parameter yield an empty string rather than null.
            if (currentPhase == null) return String.Empty;

            return currentPhase.AsValueString();

        }

        internal void UpdateSelectionAtSave(PickedBox pb)
        {
            // Picked points are in model coordinates; mapping them into the view frame makes X and
            // Y line up with the screen's right and up. The transformed corners may come out
            // swapped, so min and max are taken per axis: corners mapping to (5,2) and (1,8) give
            // left 1, right 5, bottom 2, top 8.
            XYZ min = getViewToViewCoordinates().OfPoint(pb.Min);
            XYZ max = getViewToViewCoordinates().OfPoint(pb.Max);

            left = Math.Min(max.X, min.X);
            bottom = Math.Min(max.Y, min.Y);
            right = Math.Max(max.X, min.X);
            top = Math.Max(max.Y, min.Y);
        }

        internal XYZ getViewDirection()
        {
            // Returns the reverse of the view's ViewDirection.
            return revitView.ViewDirection.Negate();
        }

        internal void ResetCurrentSelections()
        {
            // Widens the selection to the whole plane and drops the cached transforms and element
            // collection.
            left = Double.MinValue;
            bottom = Double.MinValue;
            right = Double.MaxValue;
            top = Double.MaxValue;
            fromViewCoordinates = null;
            toViewCoordinates = null;
            visibleElements = null;
        }

        internal Transform getfromViewCoordinates()
        {
            if (fromViewCoordinates == null)
            {
                // Basis columns are the view's right, up and view directions with the view origin,
                // so this transform maps view coordinates to model coordinates.
                fromViewCoordinates = Transform.Identity;
                fromViewCoordinates.BasisX = revitView.RightDirection;
                fromViewCoordinates.BasisY = revitView.UpDirection;
                fromViewCoordinates.BasisZ = revitView.ViewDirection;
                fromViewCoordinates.Origin = revitView.Origin;
            }
            return fromViewCoordinates;
        }

        internal Transform getViewToViewCoordinates()
        {
            if (toViewCoordinates == null)
            {
                // The inverse is computed once from the cached forward transform and reused until
                // a reset.
                toViewCoordinates = getfromViewCoordinates().Inverse;
            }
            return toViewCoordinates;
        }

        internal IEnumerable<Element> getVisibleElements()
        {
            if (visibleElements == null)
            {
                // Scoping the collector to the view's id limits it to elements visible in that
                // view; element types are skipped and the helper's class and category filter is
                // applied.
                FilteredElementCollector collector = new FilteredElementCollector(revitView.Document, revitView.Id);

                visibleElements = collector.WhereElementIsNotElementType().WherePasses(InvisibilityHelper.GetElementClassAndCategoryFilter());
            }
            return visibleElements;
        }

        internal bool isVisible(IAElement iae)
        {
            // Excluded elements always count as invisible, whatever the view collection holds.
            if (iae.isExcluded())
            {
                return false;
            }
            return isVisible(iae.element);
        }

        internal bool isVisible(Element element)
        {
            // Matching uses the id comparer, so a separately fetched Element object for the same
            // element still matches.
            return getVisibleElements().Contains(element, InvisibilityHelper.idEqualityComparer);

        }

        public override string ToString()
        {
            UIDocument doc = Common.GetUIDocument(false);

            if (doc != null)
            {
                // When no UI document is available, or this view is not the active graphical view,
                // the plain name is returned without the active-view suffix.
                if (revitView.Id.Equals(doc.ActiveGraphicalView.Id))
                {
                    return Name + Resource1.txtActiveView;
                }
            }
            return Name;
        }

        public override bool Equals(object obj)
        {
            if (obj is IAView)
            {
                // Two wrappers are equal when they wrap the same view element id, matching
                // GetHashCode.
                return (((IAView)obj).revitView.Id.Equals(revitView.Id));
            }
            return false;
        }

        public override int GetHashCode()
        {
            return revitView.Id.GetHashCode();
        }

        internal bool IsStillValid()
        {
            try
            {
                // The view is valid only if reading its id does not throw, the id still resolves
                // in the document, and it resolves to a View of the same type; any exception
                // yields false.
                if (revitViewUniqueIdIsValid())
                {
                    Element view = uiDoc.Document.GetElement(revitView.Id);

                    return (view != null && view is View && ((View)view).ViewType == revitView.ViewType);
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        internal bool revitViewUniqueIdIsValid()
        {
            try
            {
                // Reading the id serves as a probe: if it throws, the wrapped view object is no
                // longer usable.
                ElementId id = revitView.Id;
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal Color getBackgroundColorOfView()
        {
            Color result;
            ViewDisplayBackground background = revitView.GetBackground();
            if (background == null)
            {
                // Without background data, or when host colors are used, the application's
                // background color applies.
                result = uiDoc.Application.Application.BackgroundColor;
            }
            else if (background.Type == ViewDisplayModeType.UseHostColors)
            {
                result = uiDoc.Application.Application.BackgroundColor;
            }
            else if (background.Type == ViewDisplayModeType.GradientBackground && background.BackgroundColor.Red == background.GroundColor.Red 
                && background.GroundColor.Red == background.SkyColor.Red 
                && background.BackgroundColor.Green == background.GroundColor.Green 
                && background.GroundColor.Green == background.SkyColor.Green 
                && background.BackgroundColor.Blue == background.GroundColor.Blue 
                && background.GroundColor.Blue == background.SkyColor.Blue)
            {
                // A gradient counts as a plain color only when background, ground and sky agree in
                // every channel.
                result = background.BackgroundColor;
            }
            else
            {
                // Any other background has no single color, so the invalid-color value is
                // returned.
                result = Color.InvalidColorValue;
            }
            return result;
        }

        internal List<CurveLoop> getCropShape(bool justAnnotation)
        {
            // Stays null when cropping is off, or when only the annotation crop is asked for and
            // it is off.
            List<CurveLoop> result = null;

            if (revitView.CropBoxActive)
            {
                Parameter annotationCropParam = revitView.get_Parameter(BuiltInParameter.VIEWER_ANNOTATION_CROP_ACTIVE);
                // A missing parameter or a zero value means the annotation crop is inactive.
                bool useAnnotationCrop = annotationCropParam != null && annotationCropParam.AsInteger() != 0;

                if (!justAnnotation || useAnnotationCrop)
                {
                    result = new List<CurveLoop>();
                    ViewCropRegionShapeManager shapeManager = revitView.GetCropRegionShapeManager();
                    if (justAnnotation)
                    {
                        // The annotation crop gives one loop, while the model crop shape can
                        // contribute several loops.
                        result.Add(shapeManager.GetAnnotationCropShape());
                    }
                    else
                    {
                        result.AddRange(shapeManager.GetCropShape());
                    }
                }
            }

            return result;
        }

        internal void getAllCorners(out double left, out double bottom, out double right, out double top)
        {
            // X and Y are taken straight from the crop box's Min and Max, without applying the
            // box's Transform.
            left = revitView.CropBox.Min.X;
            bottom = revitView.CropBox.Min.Y;
            right = revitView.CropBox.Max.X;
            top = revitView.CropBox.Max.Y;
        }

        internal BoundingBoxXYZ getSectionBox()
        {
            BoundingBoxXYZ result = null;

            // 3D views report their section box only while it is active; other views report the
            // bounds of an assigned scope box.
            if (revitView is View3D)
            {
                View3D v = revitView as View3D;
                if (v.IsSectionBoxActive)
                {
                    result = v.GetSectionBox();
                }
            }
            else
            {
                Parameter scopeBoxParam = revitView.get_Parameter(BuiltInParameter.VIEWER_VOLUME_OF_INTEREST_CROP);

                if (scopeBoxParam != null && scopeBoxParam.HasValue)
                {
                    ElementId scopeBoxId = scopeBoxParam.AsElementId();

                    // InvalidElementId means no scope box is assigned; otherwise the scope box's
                    // model-space bounding box is used.
                    if (!scopeBoxId.Equals(ElementId.InvalidElementId))
                    {
                        result = revitView.Document.GetElement(scopeBoxId).get_BoundingBox(null);
                    }
                }
            }

            return result;
        }
    }
}
