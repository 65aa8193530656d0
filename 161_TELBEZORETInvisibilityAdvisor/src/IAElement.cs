/*
 * Wraps a Revit element, either from the open model or reached through a link instance, and
 * derives what is needed to judge whether it falls inside a view. Both constructors fix the
 * documents, status and category, then build the display string, so category extraction must run
 * first. Geometry is computed lazily and cached: a bounding box, a coarse point list (box corners
 * or location points) and a dense point list (triangulated solid faces with filler points), each
 * mapped into host coordinates through the link transform. The containment checks hand these
 * points to InvisibilityHelper, and InitSlotsAndFreeUpSpace clears the caches so later calls
 * rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using TELBEZO.Util;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal partial class IAElement
    {
        /// <summary>
        /// Display text built once in the constructors by ConstructToString and returned by
        /// ToString, so later changes to the element are not reflected.
        /// </summary>
        internal string m_strToString;

        // Basic Info of Element itself.
        internal Autodesk.Revit.DB.Element m_element;
        /// <summary>
        /// Document passed to the link constructor, or the element's own document otherwise. It is
        /// where link instances and views are looked up (GetSubElements, GetBoundingBoxXYZ,
        /// IsPureLink).
        /// </summary>
        internal Autodesk.Revit.DB.Document m_elemDoc;
        /// <summary>
        /// Always the wrapped element's own document in both constructors. Type, level and category
        /// lookups go through it so that ids resolve in the document that owns them.
        /// </summary>
        internal Autodesk.Revit.DB.Document m_activeDoc;
        /// <summary>
        /// Link instance the element was reached through. It may be null even for a linked element,
        /// as with area and space tags that tag a link, and then TransformLinkToActiveDoc falls
        /// back to the identity transform.
        /// </summary>
        internal Autodesk.Revit.DB.RevitLinkInstance m_link;
        /// <summary>
        /// Children whose view-independent boxes are merged into one box when the wrapped element
        /// is itself a RevitLinkInstance.
        /// </summary>
        internal List<IAElement> m_listChildren;
        /// <summary>
        /// Drives the label in the display string and IsLinked; the link constructor always sets
        /// Linked.
        /// </summary>
        private ElementStatusInView m_elemStatus;
        /// <summary>
        /// Resolved category, which can differ from m_element.Category (subcategory,
        /// parameter-derived, or remapped viewer category). Null is tolerated by every getter.
        /// </summary>
        internal Autodesk.Revit.DB.Category m_cat;

        // Geometry
        private Autodesk.Revit.DB.BoundingBoxXYZ m_bbxToCheck;
        /// <summary>
        /// Cached related elements from GetSubElements; null means not yet computed, and an empty
        /// list is kept once computed.
        /// </summary>
        private List<IAElement> m_listSubElems;
        /// <summary>
        /// Cached coarse points, already in host coordinates. An empty list means computed with no
        /// result, and GetListPoints then returns null.
        /// </summary>
        private List<Autodesk.Revit.DB.XYZ> m_listPoints;
        /// <summary>
        /// Cached dense sample points from solid faces or from the coarse points, in host
        /// coordinates.
        /// </summary>
        private List<Autodesk.Revit.DB.XYZ> m_listPointsToCheck;
        /// <summary>
        /// Cached link-to-host transform. It stays null for elements that need no transform, so for
        /// them it is re-evaluated on every call.
        /// </summary>
        private Autodesk.Revit.DB.Transform m_transformLinkToActiveDoc;

        #region Constructor
        //constructed when calling GetElement
        internal IAElement(Autodesk.Revit.DB.Element c, ElementStatusInView e)
        {
            // Elements from the open model: both documents are the element's own, so
            // TransformLinkToActiveDoc leaves points untouched.
            m_element = c;
            m_elemDoc = c.Document;
            m_activeDoc = c.Document;
            m_elemStatus = e;
            m_listChildren = new List<IAElement>();

            // Category must be resolved before ConstructToString, which reads it through
            // GetCategory.
            ExtractCategoryIfPossible();
            ConstructToString();
        }

        // constructed in link found methods
        internal IAElement(Autodesk.Revit.DB.Document c, Autodesk.Revit.DB.Element e, Autodesk.Revit.DB.RevitLinkInstance o)
        {
            // For elements inside a link: the first argument is kept as m_elemDoc while
            // m_activeDoc is taken from the element itself.
            m_element = e;
            m_elemDoc = c;
            m_activeDoc = e.Document;
            m_elemStatus = ElementStatusInView.Linked;
            m_listChildren = new List<IAElement>();

            m_link = o;

            ExtractCategoryIfPossible();
            ConstructToString();
        }

        /// <summary>
        /// Starts from the element's own category and replaces it with a more specific one where
        /// the element type allows. Any exception in the type probes keeps the last assigned value,
        /// usually the plain category.
        /// </summary>
        private void ExtractCategoryIfPossible()
        {
            /// Extract category.
            Autodesk.Revit.DB.Category cat = m_element.Category;

            // Subcategory access can throw, for example on a null Subcategory; the empty catch
            // lets the plain category stand.
            try
            {
                /// Geometry-containing elements.
                if (m_element is Autodesk.Revit.DB.ModelText) cat = ((Autodesk.Revit.DB.ModelText)m_element).Subcategory;
                else if (m_element is Autodesk.Revit.DB.ModelCurve) cat = ((Autodesk.Revit.DB.ModelCurve)m_element).Subcategory.GraphicsStyleCategory;
                else if (m_element is Autodesk.Revit.DB.GenericForm) cat = ((Autodesk.Revit.DB.GenericForm)m_element).Subcategory;

                /// Detail geometry-containing elements.
                else if (m_element is Autodesk.Revit.DB.CurveByPoints) cat = ((Autodesk.Revit.DB.CurveByPoints)m_element).Subcategory.GraphicsStyleCategory;
                else if (m_element is Autodesk.Revit.DB.SymbolicCurve) cat = ((Autodesk.Revit.DB.SymbolicCurve)m_element).Subcategory.GraphicsStyleCategory;
                else
                {
                    /// General annotation types.
                    var cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1006200));
                    // Each built-in parameter id is probed in turn, and the first one that exists
                    // and has a value wins. Its ElementId integer is then read as a
                    // BuiltInCategory.
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1006220));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1015253));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1006221));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012405));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012818));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012031));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1150465));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012620));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012607));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012821));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012820));
                    if (cp == null || !cp.HasValue) cp = m_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1012809));
                    // Looks the category up in the element's own document; an id that is not a
                    // known category makes the lookup throw, and the catch then keeps the plain
                    // category.
                    if (cp != null && cp.HasValue) cat = m_activeDoc.Settings.Categories[(Autodesk.Revit.DB.BuiltInCategory)cp.AsElementId().IntegerValue];
                }
            }
            catch { }

            // There might be a category-less jack (Family names in project browser, Scope boxes, breaklines, etc.)
            if (cat != null && cat.Id.IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_Viewers)
            {
                // Since these two are actually of the same type, we can check the ViewType.
                var vft = m_activeDoc.GetElement(m_element.GetTypeId()) as Autodesk.Revit.DB.ViewFamilyType;
                // Sections and elevation markers both report the viewers category, so the view
                // family of the element's type decides between them. Any other family keeps the
                // viewers category.
                if (vft != null)
                {
                    switch (vft.ViewFamily)
                    {
                        case Autodesk.Revit.DB.ViewFamily.Section:
                            cat = m_activeDoc.Settings.Categories[Autodesk.Revit.DB.BuiltInCategory.OST_Sections];
                            break;
                        case Autodesk.Revit.DB.ViewFamily.Elevation:
                            cat = m_activeDoc.Settings.Categories[Autodesk.Revit.DB.BuiltInCategory.OST_ElevationMarks];
                            break;
                    }
                }
            }


            // The result may still be null (category-less elements), and the getters below map
            // that to placeholder values.
            m_cat = cat;
        }

        #endregion // Constructor

        /// <summary> Set the m_strToString member </summary>
        private void ConstructToString()
        {
            // Only Found and Linked get a label; any other status, such as Visible used for
            // sub-elements, leaves the label empty.
            string visibilityStr = string.Empty;
            if (m_elemStatus == ElementStatusInView.Found) visibilityStr = "In view";
            else if (m_elemStatus == ElementStatusInView.Linked) visibilityStr = "In links";

            // Six placeholders are filled from five getter values plus the element name and id, in
            // argument order.
            m_strToString = String.Format("[{0}] [Workset = {1}] [Category = {2}] [FamilyName = {3}] [ID = {4}] [Level = {5}]",
                            visibilityStr, GetCategory(), GetFamilyName(), m_element.Name, m_element.Id, GetLevel());
        }

        #region Get Basic Info.
        internal string GetLevel()
        {
            // LevelId is resolved in the element's own document; elements without a level, or with
            // an id that is not a Level, show "<No Level>".
            var level = m_activeDoc.GetElement(m_element.LevelId) as Autodesk.Revit.DB.Level;
            if (level == null) return "<No Level>";
            else return level.Name;
        }

        internal Autodesk.Revit.DB.Element GetElementType()
        {
            // Returns null when the element has no type, which the name, family and image getters
            // turn into placeholders or null.
            return m_activeDoc.GetElement(m_element.GetTypeId());
        }

        internal string GetName()
        {
            var type = GetElementType();
            if (type != null) return type.Name;
            else return "<No Name>";
        }

        internal string GetFamilyName()
        {
            var type = GetElementType();
            // Treats whatever the type id resolves to as an ElementType in order to read
            // FamilyName.
            if (type != null) return ((Autodesk.Revit.DB.ElementType)type).FamilyName;
            else return "<No Name>";
        }

        internal Autodesk.Revit.DB.CategoryType GetCategoryType()
        {
            var cat = m_cat;
            // Invalid stands in for a missing category, so IsAnnotationCategory is false for
            // category-less elements.
            if (cat != null) return cat.CategoryType;
            else return Autodesk.Revit.DB.CategoryType.Invalid;
        }

        internal string GetCategory()
        {
            var cat = m_cat;
            if (cat != null) return cat.Name;
            else return "<No Name>";
        }

        internal bool IsLinked()
        {
            // True for every element built through the link constructor, whether or not m_link is
            // set.
            return m_elemStatus == ElementStatusInView.Linked;
        }

        internal bool IsAnnotationCategory()
        {
            return GetCategoryType() == Autodesk.Revit.DB.CategoryType.Annotation;
        }

        internal Autodesk.Revit.DB.ElementId GetCategoryId()
        {
            var cat = m_cat;
            // InvalidElementId when no category was resolved, so category comparisons in
            // GetBoundingBoxXYZ simply fail for such elements.
            if (cat != null) return cat.Id;
            else return Autodesk.Revit.DB.ElementId.InvalidElementId;
        }

        #endregion // Basic Info.

        #region Get Geometry

        /// <summary>
        /// Builds the element's box once and caches it. A null result is not cached, so the view
        /// search below repeats on each call until a box is found.
        /// </summary>
        private Autodesk.Revit.DB.BoundingBoxXYZ GetBoundingBoxXYZ()
        {
            if (m_bbxToCheck == null)
            {
                // A link instance with children gets the union of its children's boxes instead of
                // its own.
                if (m_element is Autodesk.Revit.DB.RevitLinkInstance && m_listChildren.Count > 0)
                {
                    // Min starts at the largest and Max at the smallest double, so the first
                    // ExpandToContain takes the first child's box as a whole.
                    m_bbxToCheck = new Autodesk.Revit.DB.BoundingBoxXYZ();
                    m_bbxToCheck.Min = new Autodesk.Revit.DB.XYZ(double.MaxValue, double.MaxValue, double.MaxValue);
                    m_bbxToCheck.Max = new Autodesk.Revit.DB.XYZ(double.MinValue, double.MinValue, double.MinValue);
                    m_listChildren.ToList().ForEach(r =>
                    {
                        var bbx = r.m_element.get_BoundingBox(null);
                        // Children without a view-independent box are skipped.
                        if (bbx != null) m_bbxToCheck.ExpandToContain(bbx);
                    });
                }
                else
                {
                    /// First try using view independent bounding box
                    m_bbxToCheck = m_element.get_BoundingBox(null);
                    // Some elements, such as annotations, have no model box; each view of
                    // m_elemDoc is asked in turn until one returns a box.
                    if (m_bbxToCheck == null)
                    {
                        /// Use the first view giving a bounding box (mere guess)
                        foreach (var view in InvisibilityHelper.GetAllViews(m_elemDoc))
                        {
                            m_bbxToCheck = m_element.get_BoundingBox(view);
                            if (m_bbxToCheck != null) break;
                        }
                    }
                }

                // Later steps need a box; with none, the method returns null and GetListPoints
                // falls back to location data.
                if (m_bbxToCheck != null)
                {
                    /// When considering a flat element (like reference planes, grids, etc.), sometimes BoundingBoxXYZ is flat.
                    if (.00000001 > m_bbxToCheck.Max.Z - m_bbxToCheck.Min.Z)
                    {
                        /// Giving an arbitrary value expanding _backward_ direction of view directions.
                        ///   e.g. Sometimes the short grid end will stick out of the back direction of bottom elevations.
                        ///        This calculation will cover that part.
                        if (GetCategoryId().IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_Sections || GetCategoryId().IntegerValue == (int)Autodesk.Revit.DB.BuiltInCategory.OST_ElevationMarks)
                        {
                            // Default depth range used when no matching view with an active crop
                            // box is found.
                            double zMin = -1 * 1000; double zMax = 10000;
                            /// Detailed.
                            foreach (var v in InvisibilityHelper.GetAllViews(m_elemDoc).Where(IsOfSameType))
                            {
                                // The first view of the same type and name decides; an inactive
                                // crop box stops the search and keeps the defaults.
                                if (string.Equals(m_element.Name, (v as Autodesk.Revit.DB.Element).Name))
                                {
                                    var sec = (Autodesk.Revit.DB.ViewSection)v;
                                    if (!sec.CropBoxActive) break;

                                    /// Elevation in TG = Y in model coordinates.
                                    /// Clipping plane'ish behavior :(
                                    zMin = sec.CropBox.Min.Y;
                                    // Crop box Y bounds are used as the Z range of the flat marker
                                    // box.
                                    zMax = sec.CropBox.Max.Y;

                                    break;
                                }
                            }
                            // X and Y are kept; only Z is widened, so the flat marker gains depth.
                            m_bbxToCheck.Min = new Autodesk.Revit.DB.XYZ(m_bbxToCheck.Min.X, m_bbxToCheck.Min.Y, zMin);
                            m_bbxToCheck.Max = new Autodesk.Revit.DB.XYZ(m_bbxToCheck.Max.X, m_bbxToCheck.Max.Y, zMax);
                        }
                    }

                    // Only link instances and linked elements have a transform, and for them the
                    // box is mapped into host coordinates.
                    if (TransformLinkToActiveDoc() != null)
                    {
                        // Only the two corners are transformed. A rotation can swap their order
                        // per axis, so each axis is re-sorted below to keep Min not above Max.
                        var minPoint = TransformLinkToActiveDoc().OfPoint(m_bbxToCheck.Min);
                        var maxPoint = TransformLinkToActiveDoc().OfPoint(m_bbxToCheck.Max);
                        // Example: a 180 degree rotation about Z maps (0,0,0) and (2,1,1) to
                        // (0,0,0) and (-2,-1,1), giving Min (-2,-1,0) and Max (0,0,1).
                        m_bbxToCheck.Min = new Autodesk.Revit.DB.XYZ(Math.Min(minPoint.X, maxPoint.X), Math.Min(minPoint.Y, maxPoint.Y), Math.Min(minPoint.Z, maxPoint.Z));
                        m_bbxToCheck.Max = new Autodesk.Revit.DB.XYZ(Math.Max(minPoint.X, maxPoint.X), Math.Max(minPoint.Y, maxPoint.Y), Math.Max(minPoint.Z, maxPoint.Z));
                    }
                }

            }
            // Already in host coordinates, so GetListPoints must not transform the corners again.
            return m_bbxToCheck;
        }

        /// <summary>
        /// Collects the elements an annotation refers to (dimensioned elements, tagged hosts,
        /// rooms, areas, spaces), each wrapped in a new IAElement. Computed once and cached; other
        /// element kinds yield an empty list.
        /// </summary>
        internal List<IAElement> GetSubElements()
        {
            if (m_listSubElems == null)
            {
                m_listSubElems = new List<IAElement>();

                // For Dimension
                if (m_element is Dimension)
                {
                    // A reference without a linked element id points at an element in the
                    // element's own document; otherwise its ElementId is the link instance and the
                    // linked id is resolved in the link's document.
                    foreach (Autodesk.Revit.DB.Reference r in (m_element as Dimension).References)
                        if (r.LinkedElementId == null || r.LinkedElementId == Autodesk.Revit.DB.ElementId.InvalidElementId)
                        {
                            var dimen = m_activeDoc.GetElement(r.ElementId);
                            // Local sub-elements get Visible status, so their display label is
                            // empty.
                            m_listSubElems.Add(new IAElement(dimen, ElementStatusInView.Visible));
                        }
                        else
                        {
                            // The link instance is looked up in m_elemDoc and its document
                            // obtained through the helper; if no document comes back, the
                            // reference is skipped.
                            var rli = m_elemDoc.GetElement(r.ElementId) as Autodesk.Revit.DB.RevitLinkInstance;
                            var linkedDoc = InvisibilityHelper.GetLinkedDoc(m_activeDoc, rli);
                            if (linkedDoc != null)
                                m_listSubElems.Add(new IAElement(m_elemDoc, linkedDoc.GetElement(r.LinkedElementId), rli));
                        }
                }
                else if (m_element is Autodesk.Revit.DB.IndependentTag)
                {
                    var tag = m_element as Autodesk.Revit.DB.IndependentTag;
                    // A valid host id means the tagged element is local; otherwise the tag is read
                    // as tagging through a link instance.
                    if (tag.TaggedElementId.HostElementId != null && tag.TaggedElementId.HostElementId != Autodesk.Revit.DB.ElementId.InvalidElementId)
                    {
                        var hostElem = m_activeDoc.GetElement(tag.TaggedElementId.HostElementId);
                        m_listSubElems.Add(new IAElement(hostElem, ElementStatusInView.Visible));
                    }
                    else
                    {
                        // Wraps the linked element with the link instance, so its geometry later
                        // maps through that instance's transform.
                        var rli = m_elemDoc.GetElement(tag.TaggedElementId.LinkInstanceId) as Autodesk.Revit.DB.RevitLinkInstance;
                        var linkedDoc = InvisibilityHelper.GetLinkedDoc(m_activeDoc, rli);
                        if (linkedDoc != null)
                            m_listSubElems.Add(new IAElement(m_elemDoc, linkedDoc.GetElement(tag.TaggedElementId.LinkedElementId), rli));
                    }
                }
                else if (m_element is RoomTag)
                {
                    var tag = m_element as RoomTag;
                    // Room tags on a linked room resolve the room through the link instance; local
                    // tags use the Room property.
                    if (tag.IsTaggingLink)
                    {
                        var rli = m_elemDoc.GetElement(tag.TaggedRoomId.LinkInstanceId) as Autodesk.Revit.DB.RevitLinkInstance;
                        var linkedDoc = InvisibilityHelper.GetLinkedDoc(m_activeDoc, rli);
                        if (linkedDoc != null)
                            m_listSubElems.Add(new IAElement(m_elemDoc, linkedDoc.GetElement(tag.TaggedRoomId.LinkedElementId), rli));
                    }
                    else
                    {
                        var room = tag.Room;
                        m_listSubElems.Add(new IAElement(room, ElementStatusInView.Visible));
                    }
                }
                else if (m_element is AreaTag)
                {
                    var tag = m_element as AreaTag;
                    if (tag.IsTaggingLink)
                    {
                        // Area tags tagging a link are wrapped with no link instance, so their
                        // transform becomes the identity.
                        m_listSubElems.Add(new IAElement(m_elemDoc, tag.Area, null));
                    }
                    else
                    {
                        var area = tag.Area;
                        m_listSubElems.Add(new IAElement(area, ElementStatusInView.Visible));
                    }
                }
                else if (m_element is Autodesk.Revit.DB.Mechanical.SpaceTag)
                {
                    var tag = m_element as Autodesk.Revit.DB.Mechanical.SpaceTag;
                    if (tag.IsTaggingLink)
                    {
                        // Same handling as area tags: linked status, null link instance, identity
                        // transform.
                        m_listSubElems.Add(new IAElement(m_elemDoc, tag.Space, null));
                    }
                    else
                    {
                        var space = tag.Space;
                        m_listSubElems.Add(new IAElement(space, ElementStatusInView.Visible));
                    }
                }
            }
            // Returned as the cached list itself, so callers share it.
            return m_listSubElems;
        }

        /// <summary>
        /// Coarse points for the view containment test, tried in this order: box corners from the
        /// helper, location point, tessellated location curve, a curve from specific types, then
        /// type-specific anchor points. Returns null when nothing yields a point.
        /// </summary>
        private List<Autodesk.Revit.DB.XYZ> GetListPoints()
        {
            if (m_listPoints == null)
            {
                m_listPoints = new List<Autodesk.Revit.DB.XYZ>();
                // Box corners come from GetBoundingBoxXYZ already in host coordinates; only the
                // location-based points below are transformed.
                if (GetBoundingBoxXYZ() != null)
                {
                    m_listPoints.AddRange(InvisibilityHelper.GetPoints(GetBoundingBoxXYZ()));
                }
                else
                {
                    var cp = m_element.Location;
                    if (cp != null && cp is Autodesk.Revit.DB.LocationPoint)
                        m_listPoints.Add((cp as Autodesk.Revit.DB.LocationPoint).Point);
                    else if (cp != null && cp is Autodesk.Revit.DB.LocationCurve)
                        m_listPoints.AddRange((cp as Autodesk.Revit.DB.LocationCurve).Curve.Tessellate());
                    else
                    {
                        // Elements with no Location: a curve is taken from the first matching type
                        // among grid, area reinforcement curve, dimension and mullion.
                        Autodesk.Revit.DB.Curve curve = null;

                        var grid = m_element as Autodesk.Revit.DB.Grid;
                        if (grid != null) curve = grid.Curve;
                        else
                        {
                            var arc = m_element as Autodesk.Revit.DB.Structure.AreaReinforcementCurve;
                            if (arc != null) curve = arc.Curve;
                            else
                            {
                                var dim = m_element as Autodesk.Revit.DB.Dimension;
                                if (dim != null) curve = dim.Curve;
                                else
                                {
                                    var mullion = m_element as Autodesk.Revit.DB.Mullion;
                                    if (mullion != null) curve = mullion.LocationCurve;
                                }
                            }
                        }

                        // Property reads in the chain can throw; the catch keeps any points added
                        // before the failure.
                        try
                        {
                            // Only bound curves can be tessellated; dimensions with an unbound
                            // curve fall through to their origin and leader end below.
                            if (curve != null && curve.IsBound)
                                m_listPoints.AddRange(curve.Tessellate());
                            else
                            {
                                // TextElement
                                var te = m_element as Autodesk.Revit.DB.TextElement;
                                // Each branch adds the element's anchor point when it has one;
                                // each type test runs only if the previous cast failed.
                                if (te != null)
                                {
                                    var pt = te.Coord;
                                    if (pt != null) m_listPoints.Add(pt);
                                }

                                else
                                {
                                    /// Connectors
                                    var conn = m_element as Autodesk.Revit.DB.IConnector;
                                    if (conn != null)
                                    {
                                        var pt = conn.Origin;
                                        if (pt != null) m_listPoints.Add(pt);
                                    }
                                    else
                                    {
                                        var ctrl = m_element as Autodesk.Revit.DB.Control;
                                        if (ctrl != null)
                                        {
                                            var pt = ctrl.Origin;
                                            if (pt != null) m_listPoints.Add(pt);
                                        }
                                        else
                                        {
                                            var panel = m_element as Autodesk.Revit.DB.Electrical.PanelScheduleSheetInstance;
                                            if (panel != null)
                                            {
                                                var pt = panel.Origin;
                                                if (pt != null) m_listPoints.Add(pt);
                                            }
                                            else
                                            {
                                                /// Specials
                                                var linDim = m_element as Autodesk.Revit.DB.Dimension;
                                                // Reached for dimensions whose curve is null or
                                                // unbound, as the first Dimension test only sets the
                                                // curve.
                                                if (linDim != null)
                                                {
                                                    var pt = linDim.Origin;
                                                    if (pt != null) m_listPoints.Add(pt);
                                                    pt = linDim.LeaderEndPosition;
                                                    if (pt != null) m_listPoints.Add(pt);
                                                }
                                                else
                                                {
                                                    var view = m_element as Autodesk.Revit.DB.View;
                                                    if (view != null)
                                                    {
                                                        var pt = view.Origin;
                                                        if (pt != null) m_listPoints.Add(pt);
                                                    }
                                                    else
                                                    {
                                                        var fabPart = m_element as Autodesk.Revit.DB.FabricationPart;
                                                        if (fabPart != null)
                                                        {
                                                            var pt = fabPart.Origin;
                                                            if (pt != null) m_listPoints.Add(pt);
                                                        }
                                                        else
                                                        {
                                                            var cElem = m_element as Autodesk.Revit.DB.ConnectorElement;
                                                            if (cElem != null)
                                                            {
                                                                var pt = cElem.Origin;
                                                                if (pt != null) m_listPoints.Add(pt);
                                                            }
                                                            else
                                                            {
                                                                var spaceTag = m_element as Autodesk.Revit.DB.SpatialElementTag;
                                                                if (spaceTag != null)
                                                                {
                                                                    // Spatial element tags contribute only their leader
                                                                    // end and elbow, so a tag with neither adds no
                                                                    // point.
                                                                    if (spaceTag.HasLeader)
                                                                    {
                                                                        var pt = spaceTag.LeaderEnd;
                                                                        if (pt != null) m_listPoints.Add(pt);
                                                                    }

                                                                    if (spaceTag.HasElbow)
                                                                    {
                                                                        var pt = spaceTag.LeaderElbow;
                                                                        if (pt != null) m_listPoints.Add(pt);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    var tag = m_element as Autodesk.Revit.DB.IndependentTag;

                                                                    if (tag != null)
                                                                    {
                                                                        // Tags without a leader or elbow likewise add
                                                                        // nothing here.
                                                                        if (tag.HasLeader)
                                                                        {
                                                                            var pt = tag.LeaderEnd;
                                                                            if (pt != null) m_listPoints.Add(pt);
                                                                        }

                                                                        if (tag.HasElbow)
                                                                        {
                                                                            var pt = tag.LeaderElbow;
                                                                            if (pt != null) m_listPoints.Add(pt);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        var rp = m_element as Autodesk.Revit.DB.ReferencePlane;

                                                                        if (rp != null)
                                                                        {
                                                                            // Reference planes contribute both ends.
                                                                            var pt = rp.FreeEnd;
                                                                            if (pt != null) m_listPoints.Add(pt);

                                                                            pt = rp.BubbleEnd;
                                                                            if (pt != null) m_listPoints.Add(pt);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch { }
                    }

                    // Location-derived points are in the element's document coordinates and are
                    // mapped to the host here, one by one.
                    if (TransformLinkToActiveDoc() != null)
                    {
                        for (int i = 0; i < m_listPoints.Count; i++)
                        {
                            m_listPoints[i] = TransformLinkToActiveDoc().OfPoint(m_listPoints[i]);
                        }
                    }
                }

            }

            // An empty list is still cached, so the search is not repeated, but callers get null
            // and report containment as Unknown.
            return m_listPoints.Count > 0 ? m_listPoints : null;
        }

        /// <summary>
        /// Dense points for the curve-loop and box containment tests. Each solid face is
        /// triangulated and filler points are added along the segment between every pair of its
        /// vertices.
        /// </summary>
        internal List<Autodesk.Revit.DB.XYZ> GetListPointsToCheck()
        {
            if (m_listPointsToCheck == null)
            {
                m_listPointsToCheck = new List<Autodesk.Revit.DB.XYZ>();
                // Default geometry options; only Solid objects found directly in the geometry
                // element are sampled, and other geometry objects are skipped.
                var geomElem = m_element.get_Geometry(new Autodesk.Revit.DB.Options());
                if (geomElem != null)
                {
                    foreach (var geomObj in geomElem)
                    {
                        if (geomObj is Autodesk.Revit.DB.Solid)
                        {
                            var solid = geomObj as Autodesk.Revit.DB.Solid;
                            // Solids with no faces, which Revit can return, contribute nothing.
                            if (solid != null && 0 < solid.Faces.Size)
                            {
                                foreach (var face in solid.Faces)
                                {
                                    // Level of detail 0.75 on Revit's 0 to 1 scale; each face's
                                    // vertices are handled separately, so no segments join
                                    // vertices of different faces.
                                    var mesh = ((Autodesk.Revit.DB.Face)face).Triangulate(0.75);
                                    AddExtraPoints(mesh.Vertices, 1);
                                }
                            }
                        }
                    }
                }

                // Transform runs before the fallback below, because fallback points come from
                // GetListPoints already in host coordinates and must not be mapped twice.
                if (TransformLinkToActiveDoc() != null)
                {
                    for (int i = 0; i < m_listPointsToCheck.Count; i++)
                    {
                        m_listPointsToCheck[i] = TransformLinkToActiveDoc().OfPoint(m_listPointsToCheck[i]);
                    }
                }

                // Elements without solid geometry reuse the coarse points, filled between every
                // pair at a gap of 1.
                if (m_listPointsToCheck.Count == 0 && GetListPoints() != null)
                {
                    AddExtraPoints(GetListPoints(), 1);
                }
            }

            // Null when neither source produced points, which makes both CheckContainementStatus
            // overloads return Unknown.
            return m_listPointsToCheck.Count > 0 ? m_listPointsToCheck : null;
        }

        /// <summary>
        /// Appends points spaced at most gap apart along the segment between every pair of input
        /// points, ends included. n points give n(n-1)/2 segments, so the cost grows quadratically.
        /// </summary>
        private void AddExtraPoints(IList<Autodesk.Revit.DB.XYZ> listPts, double gap)
        {
            var count = listPts.Count;
            if (1 < count)
            {
                for (int i = 0; i < count; i++)
                {
                    for (int j = i + 1; j < count; j++)
                    {
                        // Number of steps is the distance divided by gap, rounded up, with a
                        // minimum of 1. Example: distance 2.5 and gap 1 give 3 steps.
                        var gaps = Convert.ToInt32(Math.Ceiling(Math.Max(1, listPts[i].DistanceTo(listPts[j]) / gap)));
                        for (int k = 0; k <= gaps; k++)
                        {
                            // Weighted average of the two points: k = 0 gives point j and k = gaps
                            // gives point i. With 3 steps that adds j, two thirds j, one third j,
                            // then i, so shared endpoints are added more than once.
                            m_listPointsToCheck.Add(listPts[i].Multiply(k).Add(listPts[j].Multiply(gaps - k)).Divide(gaps));
                        }
                    }
                }
            }
            else m_listPointsToCheck.AddRange(listPts);
        }
        #endregion // Get Geometry

        #region Transforms and Cached Data etc.

        /// <summary>
        /// Returns the transform from the element's document into the host, or null when none
        /// applies. Link instances use their own total transform, and linked elements use their
        /// link instance's transform or the identity when it is null.
        /// </summary>
        private Autodesk.Revit.DB.Transform TransformLinkToActiveDoc()
        {
            if (m_transformLinkToActiveDoc == null)
            {
                if (m_element is Autodesk.Revit.DB.RevitLinkInstance)
                    m_transformLinkToActiveDoc = (m_element as Autodesk.Revit.DB.RevitLinkInstance).GetTotalTransform();
                else if (IsLinked())
                {
                    if (m_link != null)
                        m_transformLinkToActiveDoc = m_link.GetTotalTransform();
                    else
                        m_transformLinkToActiveDoc = Autodesk.Revit.DB.Transform.Identity;
                }
            }
            return m_transformLinkToActiveDoc;
        }

        /// <summary>
        /// This one is to free up memory when you already set up the visibility to free up space. May not be effective.
        /// </summary>
        internal void InitSlotsAndFreeUpSpace()
        {
            // Clears only the geometry caches, so the next getter call rebuilds them;
            // sub-elements, children and the display string are kept.
            m_transformLinkToActiveDoc = null;
            m_bbxToCheck = null;
            m_listPoints = null;
            m_listPointsToCheck = null;
        }

        internal Image GetElemTypeImage(Size imageSize)
        {
            var type = GetElementType();
            // Null when the element has no type; the image size is passed straight to the type's
            // preview.
            if (type != null) return ((Autodesk.Revit.DB.ElementType)type).GetPreviewImage(imageSize);
            return null;
        }

        public override string ToString()
        {
            return m_strToString;
        }

        public override bool Equals(object obj)
        {
            // Identity is the element id alone, so wrappers of different documents' elements that
            // share an id compare equal, and so does one element wrapped as found and as linked.
            return obj is IAElement && ((IAElement)obj).m_element.Id.Equals(m_element.Id);
        }

        public override int GetHashCode()
        {
            // Kept consistent with Equals by hashing the same id.
            return m_element.Id.GetHashCode();
        }
        #endregion

        #region Containment Check

        internal bool IsContainedInView(IAView v, bool centerRuleOn)
        {
            /// This is a simpler version of the method below.
            var containRelationship = GetContainmentStatus(v);
            // Uses the coarse points of GetListPoints, while the overloads below use the dense
            // points of GetListPointsToCheck.
            return InvisibilityHelper.ShouldBeIncluded(centerRuleOn, containRelationship);
        }

        internal bool IsContainedInView(Autodesk.Revit.DB.CurveLoop c, Autodesk.Revit.DB.Transform e, bool o)
        {
            // Curve loop plus transform describe a view region; the flag is passed on to
            // ShouldBeIncluded as the center rule.
            var containRelationship = CheckContainementStatus(c, e);
            return InvisibilityHelper.ShouldBeIncluded(o, containRelationship);
        }

        internal bool IsContainedInView(Autodesk.Revit.DB.BoundingBoxXYZ c, bool e)
        {
            // Tests the dense points against a plain box; the flag again selects the center rule
            // in ShouldBeIncluded.
            var containRelationship = CheckContainementStatus(c);
            return InvisibilityHelper.ShouldBeIncluded(e, containRelationship);
        }

        internal ContainementStatus GetContainmentStatus(IAView v)
        {
            // Called twice, but the second call reads the cache.
            if (GetListPoints() != null) return InvisibilityHelper.IsInView(v, GetListPoints());
            // No points means containment cannot be judged, and Unknown is left to
            // ShouldBeIncluded to interpret.
            return ContainementStatus.Unknown;
        }

        internal ContainementStatus CheckContainementStatus(Autodesk.Revit.DB.CurveLoop c, Autodesk.Revit.DB.Transform e)
        {
            // Points are in host coordinates, so the region and its transform must be in host
            // coordinates as well.
            if (GetListPointsToCheck() != null)
                return InvisibilityHelper.IsInView(c, e, GetListPointsToCheck());
            return ContainementStatus.Unknown;
        }

        internal ContainementStatus CheckContainementStatus(Autodesk.Revit.DB.BoundingBoxXYZ c)
        {
            if (GetListPointsToCheck() != null)
                return InvisibilityHelper.IsInView(c, GetListPointsToCheck());
            return ContainementStatus.Unknown;
        }

        #endregion // Containment Check

        #region Parameter Access

        private T GetParameter<T>(string param)
        {
            // Reads a named value from the wrapped element through the helper, converted to T.
            return InvisibilityHelper.GetPropertyValue<T>(m_element, param);
        }

        #endregion // Parameter Access

        #region Intersection Checkes

        /// <summary>
        /// Returns whether this element's extents lie within or overlap the view's region.
        /// </summary>
        private bool HasIntersectionWithView(IAView v, bool centerRuleOn)
        {
            double minX, minY, maxX, maxY;

            // Projects the coarse points with the view's elevation transform and reduces them to
            // 2D extents.
            InvisibilityHelper.GetProjectedBounds(GetListPoints(), v.GetElevationTransform(), out minX, out minY, out maxX, out maxY);

            // With the center rule on, both X and Y ranges must overlap the view's; with it off,
            // both must pass ContainsAny instead.
            var outcome = (centerRuleOn && InvisibilityHelper.RangesOverlap(v.MinX, v.MaxX, minX, maxX) && InvisibilityHelper.RangesOverlap(v.MinY, v.MaxY, minY, maxY)) ||
                         (!centerRuleOn && InvisibilityHelper.ContainsAny(v.MinX, v.MaxX, minX, maxX) && InvisibilityHelper.ContainsAny(v.MinY, v.MaxY, minY, maxY));
            return outcome;
        }

        /// <summary>
        /// True only when the element is still valid and an element with the same id and runtime
        /// type exists in its own document. For linked elements, m_link must also resolve in
        /// m_elemDoc to a RevitLinkInstance.
        /// </summary>
        internal bool IsPureLink()
        {
            /// In case of linked model is unloaded
            Autodesk.Revit.DB.Element elemInCurrentInstance = null;
            var isPureLink = false;
            try
            {
                if (IsElementValid())
                {
                    // Looked up in m_activeDoc, the element's own document; a null result or a
                    // different runtime type makes the result false.
                    elemInCurrentInstance = m_activeDoc.GetElement(m_element.Id);

                    if (IsLinked())
                    {
                        // Linked elements without a link instance, such as area and space tags'
                        // linked targets, never count as pure links.
                        if (m_link == null) isPureLink = false;
                        else
                        {
                            Autodesk.Revit.DB.Element elemInLinkInstance = m_elemDoc.GetElement(m_link.Id);
                            isPureLink = elemInLinkInstance != null && elemInLinkInstance is Autodesk.Revit.DB.RevitLinkInstance && elemInCurrentInstance != null && elemInCurrentInstance.GetType() == m_element.GetType();
                        }
                    }
                    else isPureLink = elemInCurrentInstance != null && elemInCurrentInstance.GetType() == m_element.GetType();
                }
                else isPureLink = false;
            }
            catch
            {
                // Any exception, for example from an unloaded link, yields false rather than
                // propagating.
                isPureLink = false;
            }

            return isPureLink;
        }

        internal bool IsElementValid()
        {
            // Touches the wrapped object once; any exception counts as invalid.
            try
            {
                /// Do anything with this pointer for check
                var test = m_element.Id;
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion // Intersection Checks.

        #region Viewer Geometry

        /// <summary>
        /// Returns the line a section or elevation marker draws in the given view, projected onto
        /// the plane through the marker's view origin. Throws ArgumentException for elements
        /// without the viewers category, and returns null when no view shares its name and type.
        /// </summary>
        private Autodesk.Revit.DB.Line GetViewerLine(Autodesk.Revit.DB.Element viewer, Autodesk.Revit.DB.View view)
        {
            var doc = viewer.Document;
            var cat = viewer.Category;
            if (cat == null) throw new ArgumentException("The element has no category.");
            if ((int)Autodesk.Revit.DB.BuiltInCategory.OST_Viewers != cat.Id.IntegerValue) throw new ArgumentException("The element is not a viewer.");

            var views = new Autodesk.Revit.DB.FilteredElementCollector(doc).OfClass(typeof(Autodesk.Revit.DB.View));
            Autodesk.Revit.DB.View viewOfViewer = null;
            foreach (Autodesk.Revit.DB.View v in views)
            {
                // A view is matched by equal name and equal type id with the marker element.
                if (viewer.Name == v.Name && viewer.GetTypeId() == v.GetTypeId())
                {
                    viewOfViewer = v;
                    break;
                }
            }
            if (viewOfViewer == null) return null;

            var vft = doc.GetElement(viewer.GetTypeId()) as Autodesk.Revit.DB.ViewFamilyType;
            Autodesk.Revit.DB.BoundingBoxXYZ bbxWithoutTag = null;
            // Sub-transactions need an open transaction on the document. The changes here only
            // serve the measurement and are rolled back, so the model is left as it was.
            using (var tranMeasure = new Autodesk.Revit.DB.SubTransaction(doc))
            {
                tranMeasure.Start();
                // Two parameters of the marker's view family type are cleared (an invalid element
                // id and an empty string) before measuring.
                vft.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1008205)).Set(Autodesk.Revit.DB.ElementId.InvalidElementId);
                vft.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)(-1005122)).Set(string.Empty);
                // At scale 1 the annotation parts of the marker shrink to their smallest size, so
                // the box follows the marker's own geometry.
                view.Scale = 1;
                doc.Regenerate();
                bbxWithoutTag = viewer.get_BoundingBox(view);
                // Rollback restores type parameters and scale, but the box measured before it is
                // kept.
                tranMeasure.RollBack();
            }

            // Box after rollback; used only when the measurement inside the sub-transaction
            // returned null.
            var bbx = viewer.get_BoundingBox(view);
            Autodesk.Revit.DB.XYZ min = bbx.Min;
            Autodesk.Revit.DB.XYZ max = bbx.Max;
            if (bbxWithoutTag != null)
            {
                min = bbxWithoutTag.Min;
                max = bbxWithoutTag.Max;
            }

            Autodesk.Revit.DB.XYZ origin = viewOfViewer.Origin;
            Autodesk.Revit.DB.XYZ rightDir = viewOfViewer.RightDirection;
            Autodesk.Revit.DB.XYZ viewDir = viewOfViewer.ViewDirection;
            // When the right direction's X and Y have opposite signs the view runs along the other
            // box diagonal, so the Y values of min and max are swapped. Example: right direction
            // (1,-1,0) triggers the swap.
            if (rightDir.X < 0 ^ rightDir.Y < 0)
            {
                double minY = min.Y;
                min = new Autodesk.Revit.DB.XYZ(min.X, max.Y, min.Z);
                max = new Autodesk.Revit.DB.XYZ(max.X, minY, max.Z);
            }

            // Moves min along the view direction onto the plane through the view origin: the dot
            // product is the signed distance to that plane, assuming a unit view direction.
            Autodesk.Revit.DB.XYZ start = min.Add(viewDir.Multiply(viewDir.DotProduct(origin.Subtract(min))));
            // Same projection for max, written with the opposite sign so the result lands on the
            // same plane.
            Autodesk.Revit.DB.XYZ end = max.Subtract(viewDir.Multiply(viewDir.DotProduct(max.Subtract(origin))));
            // Fixed length along the line, trimmed from both ends before the bound line is built.
            Autodesk.Revit.DB.XYZ offset = end.Subtract(start).Normalize().Multiply(0.06932419423556431);
            return Autodesk.Revit.DB.Line.CreateBound(start.Add(offset), end.Subtract(offset));
        }

        private bool IsOfSameType(Autodesk.Revit.DB.View v)
        {
            // Predicate used to narrow the view search in GetBoundingBoxXYZ to views of the
            // marker's own type.
            return v.GetTypeId() == m_element.GetTypeId();
        }

        #endregion // Viewer Geometry
    }
}
