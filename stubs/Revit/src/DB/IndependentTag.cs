// Stand-in for Revit's Autodesk.Revit.DB.IndependentTag: a tag placed in a view on an element of the host or a link; it
// takes the first loaded tag type of the tagged element's tag category (or of the multi-category tags).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class IndependentTag : Element
    {
        private static readonly Dictionary<BuiltInCategory, BuiltInCategory> TagCategories = new Dictionary<BuiltInCategory, BuiltInCategory>
        {
            { BuiltInCategory.OST_Walls, BuiltInCategory.OST_WallTags },
            { BuiltInCategory.OST_Doors, BuiltInCategory.OST_DoorTags }
        };

        public LinkElementId TaggedElementId { get; set; }

        public XYZ TagHeadPosition { get; set; }

        public TagOrientation TagOrientation { get; set; }

        public bool HasLeader { get; set; }

        public static IndependentTag Create(Document document, ElementId ownerDBViewId, Reference referenceToTag, bool addLeader, TagMode tagMode, TagOrientation tagOrientation, XYZ pnt)
        {
            bool linked = referenceToTag.LinkedElementId != ElementId.InvalidElementId;
            Element tagged = linked
                ? (document.GetElement(referenceToTag.ElementId) as RevitLinkInstance)?.GetLinkDocument()?.GetElement(referenceToTag.LinkedElementId)
                : document.GetElement(referenceToTag.ElementId);
            if (tagged == null || !(document.GetElement(ownerDBViewId) is View)) throw new Exceptions.ArgumentException("The reference or the view is not valid.");
            BuiltInCategory tagCategory = BuiltInCategory.INVALID;
            if (tagMode == TagMode.TM_ADDBY_MULTICATEGORY) tagCategory = BuiltInCategory.OST_MultiCategoryTags;
            else if (tagMode == TagMode.TM_ADDBY_CATEGORY) TagCategories.TryGetValue(tagged.BuiltInCategory, out tagCategory);
            FamilySymbol tagType = document.Elements.OfType<FamilySymbol>().FirstOrDefault(s => tagCategory != BuiltInCategory.INVALID && s.BuiltInCategory == tagCategory);
            if (tagType == null) throw new Exceptions.ArgumentException("No tag type is loaded for the element's category.");
            return document.Add(new IndependentTag
            {
                Name = tagType.Name, BuiltInCategory = tagCategory, TypeId = tagType.Id, OwnerViewId = ownerDBViewId,
                TaggedElementId = linked ? new LinkElementId(referenceToTag.ElementId, referenceToTag.LinkedElementId) : new LinkElementId(tagged.Id),
                TagHeadPosition = pnt, TagOrientation = tagOrientation, HasLeader = addLeader
            });
        }
    }
}
