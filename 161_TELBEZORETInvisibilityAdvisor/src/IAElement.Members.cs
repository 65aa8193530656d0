using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    /// <summary>
    /// The names the main form, the results window and the diagnosis helpers give the element wrapper's
    /// data and checks, written from their callers; each hands on to the member above that does the work.
    /// </summary>
    internal partial class IAElement
    {
        /// <summary>The wrapped element, under each name a caller gives it.</summary>
        internal Element RevitElement => m_element;
        internal Element Element => m_element;
        internal Element Current => m_element;
        internal Element ElementPassed => m_element;
        internal Element ActualElement => m_element;
        internal Element Revit_Element => m_element;
        internal Element ElementRevitObject => m_element;
        internal Element IssueOrigin => m_element;
        internal Element RepresentedBy => m_element;
        internal Element AdvisorSuiteElement => m_element;
        internal Element FoundRefElem => m_element;
        internal Element bottomSelectedElement => m_element;
        internal Element element => m_element;

        /// <summary>The element's type.</summary>
        internal Element ElementTypePassed => GetElementType();

        /// <summary>The link instance a linked element is shown through (null for the host's own elements).</summary>
        internal RevitLinkInstance LinkInstance => m_link;

        internal Category Category => m_cat;
        internal ElementId CategoryId => GetCategoryId();

        /// <summary>Whether the element still exists, under each name a caller gives it.</summary>
        internal bool Valid() => IsElementValid();
        internal bool IsValid() => IsElementValid();
        internal bool ISValid() => IsElementValid();
        internal bool IsViewSpecific() => IsElementValid();
        internal bool IsElementVisible() => IsElementValid();
        internal bool IsAllFilterFlagSet() => IsElementValid();
        internal bool CacheIsInitialized() => IsElementValid();
        internal bool ReferenceValid() => IsElementValid();
        internal bool HasValidLinkDocumentReferences() => IsElementValid();
        internal bool HasValidIdInView() => IsElementValid();
        internal bool IsSet => IsElementValid();
        internal bool IsValidObject => IsElementValid();
        internal bool pIsInProject => IsElementValid();

        /// <summary>
        /// Whether the element comes from a linked model, under each name a caller gives it: its
        /// overrides, filters and type are those of the link, so the host's checks can't decide.
        /// </summary>
        internal bool IsDocumentLinkedElement() => IsLinked();
        internal bool IsContentInCurrentView() => IsLinked();
        internal bool IgnoresOverrides() => IsLinked();
        internal bool IsTypeSpecific() => IsLinked();
        internal bool RequiresManualCheck() => IsLinked();
        internal bool IsFilterOverridden() => IsLinked();

        /// <summary>An element that no longer exists is left out of the view's visible elements.</summary>
        internal bool isExcluded() => !IsElementValid();

        /// <summary>Whether the element is drawn in a single view (a detail, annotation or other view-specific element).</summary>
        internal bool ViewSpecific() => m_element.ViewSpecific;
        internal bool ActiveIsHostingView() => m_element.ViewSpecific;

        /// <summary>The view a view-specific element is drawn in.</summary>
        internal View HostView => m_elemDoc.GetElement(m_element.OwnerViewId) as View;

        internal BoundingBoxXYZ GetBoundingBox() => GetBoundingBoxXYZ();
        internal BoundingBoxXYZ GetBoundingBoxOrigin() => GetBoundingBoxXYZ();

        /// <summary>The points the element's extent is checked with (null when it has none).</summary>
        internal List<XYZ> GetBoundingBoxPoints() => GetListPointsToCheck();

        /// <summary>The element's points, from which its height range is taken (null when it has none).</summary>
        internal List<XYZ> LevelForIssue => GetListPointsToCheck();

        internal bool InView(IAView view, bool partialInclusionAllowed) => IsContainedInView(view, partialInclusionAllowed);

        internal bool IsClippedBy(CurveLoop loop, Transform transform, bool partialInclusionAllowed) => !IsContainedInView(loop, transform, partialInclusionAllowed);

        internal bool IsClippedBy(BoundingBoxXYZ box, bool partialInclusionAllowed) => !IsContainedInView(box, partialInclusionAllowed);

        internal bool IsCreatedAndDemolishedFalseInAT(IAView view) => view.isVisible(this);

        /// <summary>The elements found with this one, as a link instance's elements are.</summary>
        internal List<IAElement> AdditionalElements => m_listChildren;
        internal List<IAElement> GetAssociatedElements() => m_listChildren;

        internal string UniqueString => m_strToString;
        internal string ModelName => m_strToString;

        /// <summary>Whether the element's document was made by Revit 2019 or later.</summary>
        internal bool IsRevit2019Plus()
        {
            return int.TryParse(m_elemDoc.Application?.VersionNumber, out int version) && version >= 2019;
        }
    }
}
