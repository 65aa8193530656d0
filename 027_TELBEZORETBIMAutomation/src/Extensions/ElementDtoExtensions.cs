using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Shared.Families;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using TELBEZO.RET.BimAutomation.Extensions;
using System.Collections.Generic;

namespace TELBEZO.RET.BIMAutomation.Extensions
{
    /// <summary>
    /// Fills the API DTOs from Revit elements; the type and family are filled with the same
    /// PopulateElementDto logic as the instance.
    /// </summary>
    internal static class ElementDtoExtensions
    {
        /// <summary>
        /// Populate a new ElementDto based on the provided element
        /// </summary>
        /// <param name="elementDto">The new ElementDto to populate</param>
        /// <param name="element">The Revit element to extract from</param>
        /// <param name="includeParameters">Whether to include parameters or not</param>
        internal static void PopulateElementDto(this ElementDto elementDto, Element element, bool includeParameters = true)
        {
            elementDto.Id = element.Id.ToLong();
            elementDto.Name = element.Name;

            // Parameter mapping walks every parameter, so passing false keeps large element lists
            // cheaper.
            if (includeParameters == true)
            {
                elementDto.Parameters = element.MapToParameterDtos();
            }

            CategoryDto category = null;
            // A family has no useful Category of its own, so FamilyCategory is used; other
            // elements without a category leave Category null.
            if (element is Family family)
            {
                category = new CategoryDto(family.FamilyCategory.Id.ToLong(), family.FamilyCategory.Name);
            }
            else if (element.Category is not null)
            {
                category = new CategoryDto(element.Category.Id.ToLong(), element.Category.Name);
            }
            elementDto.Category = category;
        }

        /// <summary>
        /// Populate a new ElementInstanceDto based on the provided element
        /// </summary>
        /// <param name="elementDto">The new ElementInstanceDto to populate</param>
        /// <param name="element">The Revit element to extract from</param>
        /// <param name="includeParameters">Whether to include parameters or not</param>
        /// <param name="includeType">Whether to include the element's type or not</param>
        /// <param name="includeFamily">Whether to include the element's family or not</param>
        internal static void PopulateElementInstanceDto(this ElementInstanceDto elementDto, Element element, bool includeParameters = true, bool includeType = true, bool includeFamily = true)
        {
            // Base fields first, then instance-only data; includeParameters also applies to the
            // nested type and family.
            PopulateElementDto(elementDto, element, includeParameters);

            elementDto.Location = element.GetLocation();
            elementDto.BoundingBoxXYZ = element.GetBoundingBoxXYZ();

            if (includeType == true)
            {
                ElementTypeDto type = new ElementTypeDto();

                // Elements without a type give a null element here; the type DTO is still
                // attached, just left empty.
                Element elementType = element.Document.GetElement(element.GetTypeId());

                // Only ElementType results are filled, so any other element returned for the type
                // id leaves the DTO empty.
                if (elementType is ElementType revitType)
                {
                    PopulateElementDto(type, revitType, includeParameters);
                }

                if (includeFamily == true)
                {
                    // Only FamilySymbol types carry a loadable family; system types such as walls
                    // get no Family even when includeFamily is true.
                    if (elementType is FamilySymbol familySymbol)
                    {
                        Family revitFamily = familySymbol.Family;

                        if (revitFamily is not null)
                        {
                            FamilyDto family = new FamilyDto();
                            PopulateElementDto(family, revitFamily, includeParameters);
                            type.Family = family;
                        }
                    }
                }

                elementDto.Type = type;
            }
        }        

        /// <summary>
        /// Get an ElementInstanceDto's location
        /// </summary>
        /// <param name="element">Element to get the ElementInstanceDto's location from </param>
        /// <returns>The ElementInstanceDto's location</returns>
        private static XYZDto GetLocation(this Element element)
        {
            // Only point-based elements get a location; curve-based elements such as walls return
            // null.
            if (element.Location is LocationPoint locationPoint)
            {
                XYZ revitXYZ = locationPoint.Point;
                return new XYZDto(revitXYZ.X, revitXYZ.Y, revitXYZ.Z);
            }

            return null;
        }

        /// <summary>
        /// Get the bounding box based on the owner view
        /// </summary>
        /// <param name="element">Element to get the bounding box from</param>
        /// <returns>The bounding box based on the owner view</returns>
        private static BoundingBoxXYZDto GetBoundingBoxXYZ(this Element element)
        {
            ElementId ownerViewId = element.OwnerViewId;

            // For model elements the owner view id is invalid, so ownerView is null and
            // get_BoundingBox returns the model box; view-specific elements use their owner view's
            // box.
            View ownerView = element.Document.GetElement(ownerViewId) as View;
            BoundingBoxXYZ boundingBox = element.get_BoundingBox(ownerView);

            if (boundingBox is not null)
            {
                XYZDto minXYZDto = new XYZDto(boundingBox.Min.X, boundingBox.Min.Y, boundingBox.Min.Z);
                XYZDto maxXYZDto = new XYZDto(boundingBox.Max.X, boundingBox.Max.Y, boundingBox.Max.Z);

                return new BoundingBoxXYZDto(minXYZDto, maxXYZDto);
            }

            return null;
        }

        /// <summary>
        /// Map to a collection of ParameterDtos based on the provided element
        /// </summary>
        /// <param name="element">The element to get the collection of ParameterDtos from</param>
        /// <returns>The collection of ParameterDtos that was extracted</returns>
        private static IReadOnlyCollection<ParameterDto> MapToParameterDtos(this Element element)
        {
            // GetOrderedParameters returns the parameters in the order Revit shows them in the
            // properties palette.
            List<ParameterDto> parameters = new List<ParameterDto>();
            foreach (Parameter revitParameter in element.GetOrderedParameters())
            {
                ParameterDto parameterDto = new ParameterDto(id: revitParameter.Id.ToLong(),
                                                             name: revitParameter.Definition.Name,
                                                             hasValue: revitParameter.HasValue,
                                                             isShared: revitParameter.IsShared,
                                                             isReadOnly: revitParameter.IsReadOnly,
                                                             storageType: revitParameter.StorageType.ToString());
                // AsValueString gives the unit-formatted display text; for String storage it is
                // replaced by the raw AsString value below.
                parameterDto.ValueAsString = revitParameter.AsValueString();

                switch (revitParameter.StorageType)
                {
                    case StorageType.Integer:
                        parameterDto.ValueAsInt = revitParameter.AsInteger();
                        break;
                    // ElementId values are flattened to long via ToLong, matching how element ids
                    // are sent elsewhere.
                    case StorageType.ElementId:
                        parameterDto.ValueAsElementId = revitParameter.AsElementId().ToLong();
                        break;
                    case StorageType.String:
                        parameterDto.ValueAsString = revitParameter.AsString();
                        break;
                    case StorageType.Double:
                        parameterDto.ValueAsDouble = revitParameter.AsDouble();
                        break;
                    default:
                        break;
                }

                parameters.Add(parameterDto);
            }
            return parameters;
        }
    }
}
