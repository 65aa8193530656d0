/*
 * Copies data from Revit elements into DTOs. PopulateElementDto fills the identity, category and,
 * optionally, parameter data. PopulateElementInstanceDto calls it first and then adds the point
 * location, the bounding box and, optionally, a nested type DTO that can hold its own nested
 * family DTO. Both type and family are filled through PopulateElementDto as well. Parameter
 * mapping reads each parameter's value according to its storage type. The services fill their own
 * specific fields first and then call PopulateElementInstanceDto.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.BIMAutomation.Shared.Families;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using TELBEZO.RET.BimAutomation.Extensions;
using System.Collections.Generic;

namespace TELBEZO.RET.BIMAutomation.Extensions
{
    internal static class ElementDtoExtensions
    {
        /// <summary>
        /// Writes Id and Name, then Parameters only when includeParameters is true, then Category.
        /// When parameters are skipped, any value already in Parameters is left as it was.
        /// </summary>
        internal static void PopulateElementDto(this ElementDto elementDto, Element element, bool includeParameters = true)
        {
            elementDto.Id = element.Id.ToLong();
            elementDto.Name = element.Name;

            if (includeParameters) elementDto.Parameters = element.MapToParameterDtos();
            CategoryDto categoryDto = null;

            // For a Family the category comes from FamilyCategory instead of the element's own
            // Category. Any other element without a category ends with Category set to null.
            if (element is Family family) categoryDto = new CategoryDto(family.FamilyCategory.Id.ToLong(), family.FamilyCategory.Name);
            else if (element.Category != null) categoryDto = new CategoryDto(element.Category.Id.ToLong(), element.Category.Name);

            elementDto.Category = categoryDto;
        }

        /// <summary>
        /// includeFamily has effect only when includeType is true. When includeType is true, a type
        /// DTO is always assigned. If the element's type lookup returns nothing, or returns
        /// something other than an ElementType, that DTO stays empty.
        /// </summary>
        internal static void PopulateElementInstanceDto(this ElementInstanceDto elementDto, Element element, bool includeParameters = true, bool includeType = true, bool includeFamily = true)
        {
            elementDto.PopulateElementDto(element, includeParameters);

            elementDto.Location = GetLocation(element);
            elementDto.BoundingBoxXYZ = GetBoundingBoxXYZ(element);

            if (includeType)
            {
                var typeDto = new ElementTypeDto();

                // GetTypeId can return an invalid id for elements that have no type. GetElement
                // then yields nothing, so both pattern matches below fail.
                var type = element.Document.GetElement(element.GetTypeId());
                if (type is ElementType elementType)
                    typeDto.PopulateElementDto(elementType, includeParameters);

                if (includeFamily)
                {
                    // Only FamilySymbol types carry a Family. Other element types, such as the
                    // ViewFamilyType behind a view, get no family DTO.
                    if (type is FamilySymbol familySymbol)
                    {
                        var family = familySymbol.Family;

                        if (family != null)
                        {
                            var familyDto = new FamilyDto();
                            familyDto.PopulateElementDto(family, includeParameters);
                            typeDto.Family = familyDto;
                        }
                    }
                }

                elementDto.Type = typeDto;
            }
        }

        /// <summary>
        /// Only point-based locations produce a value. Curve-based elements and elements with no
        /// location return null.
        /// </summary>
        private static XYZDto GetLocation(Element element)
        {
            if (element.Location is LocationPoint loc)
            {
                var pt = loc.Point;
                return new XYZDto(pt.X, pt.Y, pt.Z);
            }

            return null;
        }

        /// <summary>
        /// Model elements have an invalid OwnerViewId, so the lookup gives null and
        /// get_BoundingBox(null) returns the model box. View-specific elements are measured in
        /// their owner view. The result is null when Revit has no box for the element.
        /// </summary>
        private static BoundingBoxXYZDto GetBoundingBoxXYZ(Element element)
        {
            var id = element.OwnerViewId;
            var view = element.Document.GetElement(id) as View;
            var boundingBoxXYZ = element.get_BoundingBox(view);

            if (boundingBoxXYZ != null)
            {
                var min = new XYZDto(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z);
                var max = new XYZDto(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Max.Z);
                return new BoundingBoxXYZDto(min, max);
            }

            return null;
        }

        /// <summary>
        /// Every parameter first gets ValueAsString from AsValueString, which is the formatted
        /// display text. It then gets the one typed field that matches its StorageType. For
        /// example, a Double length keeps formatted text in ValueAsString and the raw internal-unit
        /// number in ValueAsDouble.
        /// </summary>
        private static IReadOnlyCollection<ParameterDto> MapToParameterDtos(this Element element)
        {
            var parameterDtos = new List<ParameterDto>();

            foreach (Parameter parameter in element.GetOrderedParameters())
            {
                var parameterDto = new ParameterDto(parameter.Id.ToLong(),
                                                    parameter.Definition.Name,
                                                    parameter.HasValue,
                                                    parameter.IsShared,
                                                    parameter.IsReadOnly,
                                                    parameter.StorageType.ToString())
                {
                    ValueAsString = parameter.AsValueString()
                };

                switch (parameter.StorageType)
                {
                    case StorageType.Integer:
                        parameterDto.ValueAsInt = parameter.AsInteger();
                        break;
                    case StorageType.ElementId:
                        parameterDto.ValueAsElementId = parameter.AsElementId().ToLong();
                        break;
                    case StorageType.String:
                        // String parameters overwrite the formatted text with the raw AsString
                        // value.
                        parameterDto.ValueAsString = parameter.AsString();
                        break;
                    case StorageType.Double:
                        parameterDto.ValueAsDouble = parameter.AsDouble();
                        break;
                    case StorageType.None:
                        break;
                }

                parameterDtos.Add(parameterDto);
            }

            return parameterDtos;
        }
    }
}
