// Stand-in for Revit's Autodesk.Revit.DB.View (members InvisibilityAdvisor calls): the view's orientation, crop box, display settings, template, hidden categories, graphic overrides, filters, workset visibility and temporary isolation, as written in the document file.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public XYZ Origin { get; set; } = XYZ.Zero;

        public XYZ RightDirection { get; set; } = XYZ.BasisX;

        public XYZ UpDirection { get; set; } = XYZ.BasisY;

        /// <summary>Points from the model towards the viewer.</summary>
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;

        public bool CropBoxActive { get; set; }

        public BoundingBoxXYZ CropBox { get; set; } = new BoundingBoxXYZ();

        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.HLR;

        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Coarse;

        public ViewDiscipline Discipline { get; set; } = ViewDiscipline.Coordination;

        public PartsVisibility PartsVisibility { get; set; } = PartsVisibility.ShowPartsAndOriginal;

        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;

        public ElementId AssociatedAssemblyInstanceId { get; set; } = ElementId.InvalidElementId;

        [JsonIgnore]
        public ElementId AssemblyInstanceId => AssociatedAssemblyInstanceId;

        [JsonIgnore]
        public bool IsAssemblyView => AssociatedAssemblyInstanceId != ElementId.InvalidElementId;

        public bool AreModelCategoriesHidden { get; set; }

        public bool AreAnnotationCategoriesHidden { get; set; }

        public bool AreAnalyticalModelCategoriesHidden { get; set; }

        public bool AreImportCategoriesHidden { get; set; }

        /// <summary>Graphic overrides of categories, elements and filters, by id.</summary>
        public Dictionary<long, OverrideGraphicSettings> CategoryOverrides { get; set; } = new Dictionary<long, OverrideGraphicSettings>();

        public Dictionary<long, OverrideGraphicSettings> ElementOverrides { get; set; } = new Dictionary<long, OverrideGraphicSettings>();

        public Dictionary<long, OverrideGraphicSettings> FilterOverrides { get; set; } = new Dictionary<long, OverrideGraphicSettings>();

        /// <summary>The filters that hide what they pass.</summary>
        public List<ElementId> HiddenFilterIds { get; set; } = new List<ElementId>();

        public Dictionary<long, WorksetVisibility> WorksetVisibilities { get; set; } = new Dictionary<long, WorksetVisibility>();

        public WorksharingDisplayMode WorksharingDisplayMode { get; set; }

        /// <summary>The parameters a template leaves to the view, when this view is a template.</summary>
        public List<ElementId> NonControlledTemplateParameterIds { get; set; } = new List<ElementId>();

        /// <summary>The view's background, when it has its own.</summary>
        public ViewDisplayBackground Background { get; set; }

        public bool HasViewDiscipline() => true;

        public bool CanCategoryBeHidden(ElementId categoryId) => true;

        public bool IsCategoryOverridable(ElementId categoryId) => true;

        public void SetCategoryHidden(ElementId categoryId, bool hide)
        {
            Document?.CheckModifiable();
            HiddenCategoryIds.Remove(categoryId);
            if (hide) HiddenCategoryIds.Add(categoryId);
        }

        public OverrideGraphicSettings GetCategoryOverrides(ElementId categoryId) => Copy(CategoryOverrides, categoryId);

        public void SetCategoryOverrides(ElementId categoryId, OverrideGraphicSettings overrides) => Store(CategoryOverrides, categoryId, overrides);

        public OverrideGraphicSettings GetElementOverrides(ElementId elementId) => Copy(ElementOverrides, elementId);

        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings overrides) => Store(ElementOverrides, elementId, overrides);

        public OverrideGraphicSettings GetFilterOverrides(ElementId filterId) => Copy(FilterOverrides, filterId);

        public void SetFilterOverrides(ElementId filterId, OverrideGraphicSettings overrides) => Store(FilterOverrides, filterId, overrides);

        public bool GetFilterVisibility(ElementId filterId) => !HiddenFilterIds.Contains(filterId);

        public void SetFilterVisibility(ElementId filterId, bool visible)
        {
            Document?.CheckModifiable();
            HiddenFilterIds.Remove(filterId);
            if (!visible) HiddenFilterIds.Add(filterId);
        }

        public void AddFilter(ElementId filterId)
        {
            Document?.CheckModifiable();
            if (!FilterIds.Contains(filterId)) FilterIds.Add(filterId);
        }

        public WorksetVisibility GetWorksetVisibility(WorksetId worksetId) => WorksetVisibilities.TryGetValue(worksetId.IntegerValue, out WorksetVisibility visibility) ? visibility : WorksetVisibility.UseGlobalSetting;

        public void SetWorksetVisibility(WorksetId worksetId, WorksetVisibility visibility)
        {
            Document?.CheckModifiable();
            WorksetVisibilities[worksetId.IntegerValue] = visibility;
        }

        public WorksharingDisplayMode GetWorksharingDisplayMode() => WorksharingDisplayMode;

        public void SetWorksharingDisplayMode(WorksharingDisplayMode mode) { WorksharingDisplayMode = mode; }

        public ICollection<ElementId> GetNonControlledTemplateParameterIds() => new List<ElementId>(NonControlledTemplateParameterIds);

        public void SetNonControlledTemplateParameterIds(ICollection<ElementId> ids) { NonControlledTemplateParameterIds = ids.ToList(); }

        public ViewDisplayBackground GetBackground() => Background;

        public ViewCropRegionShapeManager GetCropRegionShapeManager() => new ViewCropRegionShapeManager(this);

        public bool IsTemporaryHideIsolateActive() => TemporarilyIsolatedIds.Count > 0;

        public bool IsElementVisibleInTemporaryViewMode(TemporaryViewMode mode, ElementId elementId) =>
            mode != TemporaryViewMode.TemporaryHideIsolate || TemporarilyIsolatedIds.Count == 0 || TemporarilyIsolatedIds.Contains(elementId);

        public void DisableTemporaryViewMode(TemporaryViewMode mode) => TemporaryViewModes.DeactivateMode(mode);

        /// <summary>
        /// Whether the view hides the element: hidden in it, left out of a temporary isolation, outside a
        /// 3D view's section box, its category (or all model or annotation categories) hidden, or passed by
        /// a hiding filter.
        /// </summary>
        internal bool Hides(Element element)
        {
            if (HiddenElementIds.Contains(element.Id)) return true;
            if (!IsElementVisibleInTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate, element.Id)) return true;
            if (this is View3D view3D && view3D.IsSectionBoxActive && Outside(element.get_BoundingBox(this), view3D.GetSectionBox())) return true;
            Category category = element.Category;
            if (category != null)
            {
                if (HiddenCategoryIds.Contains(category.Id)) return true;
                if (category.CategoryType == CategoryType.Model && AreModelCategoriesHidden) return true;
                if (category.CategoryType == CategoryType.Annotation && AreAnnotationCategoriesHidden) return true;
            }
            return HiddenFilterIds.Select(id => Document?.GetElement(id)).OfType<ParameterFilterElement>().Any(f => f.GetElementFilter().PassesFilter(element));
        }

        private static bool Outside(BoundingBoxXYZ box, BoundingBoxXYZ limits) => box != null
            && (box.Max.X < limits.Min.X || box.Min.X > limits.Max.X || box.Max.Y < limits.Min.Y || box.Min.Y > limits.Max.Y || box.Max.Z < limits.Min.Z || box.Min.Z > limits.Max.Z);

        private static OverrideGraphicSettings Copy(Dictionary<long, OverrideGraphicSettings> overrides, ElementId id) =>
            overrides.TryGetValue(id.Value, out OverrideGraphicSettings found) ? new OverrideGraphicSettings(found) : new OverrideGraphicSettings();

        private void Store(Dictionary<long, OverrideGraphicSettings> overrides, ElementId id, OverrideGraphicSettings settings)
        {
            Document?.CheckModifiable();
            overrides[id.Value] = new OverrideGraphicSettings(settings);
        }
    }
}
