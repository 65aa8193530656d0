using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.BimAutomation.Copiers
{
    internal class MaterialCopier
    {
        /// <summary>
        /// Copies the material into the destination document, or updates the one with the same
        /// name, and then brings over its appearance, structural and thermal assets. Any changes
        /// land in the destination document, so the caller must have a transaction open there.
        /// Returns the id of the new or existing material in the destination document.
        /// </summary>
        internal static ElementId CopyOrUpdate(Document sourceDocument, Document destinationDocument,
            Autodesk.Revit.DB.Material elementToCopy, CopyPasteOptions copyPasteOptions)
        {
            var createdMaterialId = ElementId.InvalidElementId;
            var collector = new FilteredElementCollector(destinationDocument).WhereElementIsNotElementType()
                .OfClass(typeof(Autodesk.Revit.DB.Material));

            Autodesk.Revit.DB.Material existingMaterial = null;
            foreach (Autodesk.Revit.DB.Material material in collector)
            {
                // Case-sensitive ordinal comparison, so "Concrete" and "concrete" count as
                // different materials. The first match wins if several share a name.
                if (material.Name.Equals(elementToCopy.Name))
                {
                    existingMaterial = material;
                    break;
                }
            }

            // if the element doesn't exist, create it
            if (existingMaterial == null)
            {
                // Single() throws unless the copy returns exactly one id. An exception here leaves
                // the material uncopied and stops the method.
                createdMaterialId = ElementTransformUtils.CopyElements(sourceDocument,
                    new List<ElementId> { elementToCopy.Id }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
            }
            else
            {
                // copy the properties we really care about
                createdMaterialId = existingMaterial.Id;

                // set the class and category first because the shininess and other properties depends on that
                try
                {
                    // If any assignment in this block throws, the later ones are skipped, but the
                    // earlier ones stay applied.
                    existingMaterial.MaterialCategory = elementToCopy.MaterialCategory;
                    existingMaterial.MaterialClass = elementToCopy.MaterialClass;

                    existingMaterial.Smoothness = elementToCopy.Smoothness;
                    existingMaterial.Color = elementToCopy.Color;
                    existingMaterial.Transparency = elementToCopy.Transparency;
                    existingMaterial.Shininess = elementToCopy.Shininess;

                    // remaining things losely found in the UI Appearance tab
                    existingMaterial.CutBackgroundPatternColor = elementToCopy.CutBackgroundPatternColor;
                    existingMaterial.CutForegroundPatternColor = elementToCopy.CutForegroundPatternColor;
                    existingMaterial.SurfaceBackgroundPatternColor = elementToCopy.SurfaceBackgroundPatternColor;
                    existingMaterial.SurfaceForegroundPatternColor = elementToCopy.SurfaceForegroundPatternColor;
                }
                catch
                {
                    // do nothing since it is possible.  If the names of families or fonts are named differently there may be problems
                }
                // This is a separate try so that a pattern id that cannot be set does not undo or
                // skip the colour and shininess values above.
                try
                {
                    // SPEC TAB / Analytical Tab
                    existingMaterial.CutBackgroundPatternId = GetDestinationFillPatternId(sourceDocument, destinationDocument, elementToCopy.CutBackgroundPatternId, existingMaterial.CutBackgroundPatternId);
                    existingMaterial.CutForegroundPatternId = GetDestinationFillPatternId(sourceDocument, destinationDocument, elementToCopy.CutForegroundPatternId, existingMaterial.CutForegroundPatternId);
                    existingMaterial.SurfaceBackgroundPatternId = GetDestinationFillPatternId(sourceDocument, destinationDocument, elementToCopy.SurfaceBackgroundPatternId, existingMaterial.SurfaceBackgroundPatternId);
                    existingMaterial.SurfaceForegroundPatternId = GetDestinationFillPatternId(sourceDocument, destinationDocument, elementToCopy.SurfaceForegroundPatternId, existingMaterial.SurfaceForegroundPatternId);
                }
                catch
                {
                    // do nothing since it is possible.  If the names of families or fonts are named differently there may be problems
                }
            }

            // Copy the Appearance Asset if it exists.
            var appearanceAssetId = elementToCopy.AppearanceAssetId;
            // ElementId is a class, so this only guards against a null reference. InvalidElementId
            // passes, but GetElement then returns null and the type test below skips the asset.
            if (null != appearanceAssetId)
            {
                // If the id points to anything other than an AppearanceAssetElement, the
                // appearance step is skipped.
                if (sourceDocument.GetElement(appearanceAssetId) is AppearanceAssetElement appearanceAssetElement)
                {
                    // In the Materials UI, the Appearance Asset is displayed in the very top left corner.
                    // if the home material has advanced settings, the top left section is blank, but still refers to an underlying appearance asset we need to create
                    // The Asset Type is really the "Advanced" checkbox as seen in the UI, where the appearance is displayed
                    // SO THE NAME ISN"T HELPFUL AT ALL.  If the AppearanceAsseName is "Yellow Paint" but it is not an advanced asset, it will be set to default asset.  And then it gets confusing as the wrong asset gets displayed
                    string assetName = sourceDocument.GetElement(appearanceAssetId).Name;

                    // Get an appearance asset name for the destination document, so we can avoid getting errors...
                    var assetNameResponse = GetUniqueAppearanceAssetName(destinationDocument, assetName);

                    // The material already exists in the document and no new material was created.
                    // In this case we need the corresponding appearance asset as well.
                    if (null != existingMaterial)
                    {
                        // if the existing material has an appearance asset, we need to make sure that they are the same, by comparing them
                        if (destinationDocument.GetElement(existingMaterial.AppearanceAssetId) is AppearanceAssetElement appearanceAssetDestinationElement
                            && AppearanceAssetsAreEqual(appearanceAssetDestinationElement, appearanceAssetElement) == false)
                        {
                            // if they are not the same, then we need to actually create the new one that because they may have the same name
                            var createdAppearanceAssetId = ElementTransformUtils.CopyElements(sourceDocument,
                                new List<ElementId> { appearanceAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                            // need to redefine the material's appearance asset id, because copyElements just creates the thing, but doesn't associate it with the extant material
                            existingMaterial.AppearanceAssetId = createdAppearanceAssetId;

                            // Item1 is true only when the source name collided with an existing
                            // appearance asset. Only then is the copy renamed to the suffixed name
                            // from GetUniqueAppearanceAssetName.
                            var createdAppearanceAsset = destinationDocument.GetElement(createdAppearanceAssetId);
                            if (null != createdAppearanceAsset && assetNameResponse.Item1)
                            {
                                createdAppearanceAsset.Name = assetNameResponse.Item2;
                            }
                        }
                        // if they are the same we can just leave the material as is
                    }
                    else
                    {
                        // The returned id is not used and no material property is assigned from
                        // it. Single() still throws if the copy does not yield exactly one
                        // element.
                        ElementTransformUtils.CopyElements(sourceDocument,
                                new List<ElementId> { appearanceAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                    }
                }
            }

            // Copy the structural asset if it exists
            var structureAssetId = elementToCopy.StructuralAssetId;
            if (null != structureAssetId)
            {
                // Could be of types PropertySetElement or More specifically StructureAssetElement
                // Using this broader class of PropertySetElement in case we want to copy over a "ThermalAsset" instead of a structural asset
                if (sourceDocument.GetElement(structureAssetId) is PropertySetElement propertySetElement)
                {
                    // Get the derived structural asset
                    var structuralAsset = propertySetElement.GetStructuralAsset();

                    // A property set that carries no structural asset gives null here, and the
                    // structural step is skipped.
                    if (structuralAsset != null)
                    {
                        string assetName = structuralAsset.Name;
                        var assetNameResponse =
                            GetUniquePhysicalAssetName(destinationDocument, assetName);

                        if (null != existingMaterial)
                        {
                            // If the existing material has no structural asset, nothing is copied
                            // or assigned. The same holds for the thermal asset below.
                            if (destinationDocument.GetElement(existingMaterial.StructuralAssetId) is PropertySetElement propertySetDestinationElement)
                            {
                                if (!propertySetDestinationElement.GetStructuralAsset().Equals(structuralAsset))
                                {
                                    var createdStructureAssetId = ElementTransformUtils.CopyElements(sourceDocument,
                                        new List<ElementId> { structureAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                                    // The material now points at the copy. The asset it used
                                    // before stays in the document.
                                    existingMaterial.StructuralAssetId = createdStructureAssetId;

                                    var createdStructuralAsset = destinationDocument.GetElement(createdStructureAssetId);
                                    // The rename happens only when the name check found at least
                                    // one structural asset with the same name.
                                    if (null != createdStructuralAsset && assetNameResponse.Item1)
                                    {
                                        createdStructuralAsset.Name = assetNameResponse.Item2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // As with the appearance asset, the copied id is not used.
                            ElementTransformUtils.CopyElements(sourceDocument,
                                new List<ElementId> { structureAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                        }
                    }
                }
            }

            // Copy the thermal asset if it exists
            var thermalAssetId = elementToCopy.ThermalAssetId;
            if (null != thermalAssetId)
            {
                // Could be of types PropertySetElement or More specifically ThermalAssetElement
                // Using this broader class of PropertySetElement in case we want to copy over a "StructuralAsset" instead of a thermal asset
                if (sourceDocument.GetElement(thermalAssetId) is PropertySetElement propertySetElement)
                {
                    // Get the derived thermal asset
                    var thermalAsset = propertySetElement.GetThermalAsset();

                    // A property set without a thermal asset gives null here, and the thermal step
                    // is skipped.
                    if (thermalAsset != null)
                    {
                        string assetName = thermalAsset.Name;
                        var assetNameResponse = GetUniqueThermalAssetName(destinationDocument, assetName);

                        if (null != existingMaterial)
                        {
                            if (destinationDocument.GetElement(existingMaterial.ThermalAssetId) is PropertySetElement propertySetDestinationElement)
                            {
                                if (!propertySetDestinationElement.GetThermalAsset().Equals(thermalAsset))
                                {
                                    var createdThermalAssetId = ElementTransformUtils.CopyElements(sourceDocument,
                                        new List<ElementId> { thermalAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                                    // The material now points at the copy. The asset it used
                                    // before stays in the document.
                                    existingMaterial.ThermalAssetId = createdThermalAssetId;

                                    var createdThermalAsset = destinationDocument.GetElement(createdThermalAssetId);
                                    if (null != createdThermalAsset && assetNameResponse.Item1)
                                    {
                                        createdThermalAsset.Name = assetNameResponse.Item2;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ElementTransformUtils.CopyElements(sourceDocument,
                                new List<ElementId> { thermalAssetId }, destinationDocument, Transform.Identity, copyPasteOptions).Single();
                        }
                    }
                }
            }

            // This is the copied material's id when no name matched, and otherwise the id of the
            // existing material.
            return createdMaterialId;
        }

        private static ElementId GetDestinationFillPatternId(Document sourceDocument, Document destinationDocument, ElementId sourcePatternId, ElementId currentId)
        {
            if (sourceDocument.GetElement(sourcePatternId) is FillPatternElement sourcePattern)
            {
                var fillPattern = sourcePattern.GetFillPattern();
                var destinationPattern = FillPatternElement.GetFillPatternElementByName(destinationDocument, fillPattern.Target, fillPattern.Name);
                if (null != destinationPattern)
                {
                    return destinationPattern.Id;
                }
            }
            return sourcePatternId == ElementId.InvalidElementId ? sourcePatternId : currentId;
        }

        /// <summary>
        /// The two elements are treated as equal only when their rendering assets compare equal.
        /// Names and ids play no part.
        /// </summary>
        private static bool AppearanceAssetsAreEqual(AppearanceAssetElement appearanceAsset1, AppearanceAssetElement appearanceAsset2)
        {
            // compare them
            var assetAsset1 = appearanceAsset1.GetRenderingAsset();
            var assetAsset2 = appearanceAsset2.GetRenderingAsset();

            if (!assetAsset1.Equals(assetAsset2))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// I think material and appearance asset as well as physical asset are some sort of Revit DB Element, in whcih any name of this element,
        /// even if it isn't currently being used has to be unique in the entire document
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Tuple<bool, string> GetUniqueAppearanceAssetName(Document document, string name)
        {
            // RENAME appearance asset elements if a new one is being seen
            var collector = new FilteredElementCollector(document);

            var appearanceAssetElementsIter = collector.OfClass(typeof(AppearanceAssetElement));
            var appearanceAssetElements = appearanceAssetElementsIter.Cast<AppearanceAssetElement>().ToList();

            bool found = false;
            string nameToUse = name;
            int count = 1;
            do
            {
                // Candidate names are tried until one is free. For example, if "Paint" and
                // "Paint-1" both exist, the result is "Paint-2", because count starts at 1.
                found = appearanceAssetElements.Where(a => a.Name == nameToUse).Any();
                if (found)
                {
                    nameToUse = $"{name}-{count++}";
                }
            }
            while (found);

            // Item1 tells the caller whether a rename is needed. It is false when the original
            // name is free.
            return Tuple.Create<bool, string>(name != nameToUse, nameToUse);
        }

        /// <summary>
        /// I think material and appearance asset as well as physical asset are some sort of Revit DB Element, in whcih any name of this element,
        /// even if it isn't currently being used has to be unique in the entire document
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Tuple<bool, string> GetUniquePhysicalAssetName(Document document, string name)
        {
            // RENAME structural asset elements if a new one is being seen
            var collector = new FilteredElementCollector(document);

            // This collects every property set in the document, including ones that hold no
            // structural asset.
            var structuralAssetElements = collector.OfClass(typeof(PropertySetElement)).ToElements();

            var nameToUse = name;
            // The suffix counts the assets whose name matches exactly. For example, two assets
            // named "Steel" give "Steel-0" and then "Steel-1", so the result is "Steel-1". If that
            // name is already taken by a property set, the suffix keeps counting up.
            int count = 0;
            foreach (Element structuralAssetElement in structuralAssetElements)
            {
                var pse = (PropertySetElement)structuralAssetElement;
                // GetStructuralAsset can throw for property sets of other kinds. The catch skips
                // those sets.
                try
                {
                    var sa = pse.GetStructuralAsset();
                    if (null != sa)
                    {
                        // exact match rename
                        if(sa.Name == name)
                        {
                            nameToUse = $"{name}-{count++}";
                        }
                    }
                }
                catch
                {
                    // do nothing because this is a random property set element, not a structural asset element
                }
            }

            while (name != nameToUse && structuralAssetElements.Any(e => e.Name == nameToUse))
            {
                nameToUse = $"{name}-{count++}";
            }

            return Tuple.Create<bool, string>(name != nameToUse, nameToUse);
        }

        /// <summary>
        /// Work through the potential that there is a new name for the thermal asset 
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Tuple<bool, string> GetUniqueThermalAssetName(Document document, string name)
        {
            // RENAME thermal asset elements if a new one is being seen
            var collector = new FilteredElementCollector(document);

            // This collects every property set, whether or not it holds a thermal asset.
            var thermalAssetElements = collector.OfClass(typeof(PropertySetElement)).ToElements();

            var nameToUse = name;
            // The suffix works as in GetUniquePhysicalAssetName. One asset already named "Brick"
            // gives "Brick-0", and two give "Brick-1".
            int count = 0;
            foreach (Element thermalAssetElement in thermalAssetElements)
            {
                var pse = (PropertySetElement)thermalAssetElement;
                // GetThermalAsset can throw for property sets of other kinds. The catch skips
                // those sets.
                try
                {
                    var sa = pse.GetThermalAsset();
                    if (null != sa)
                    {
                        // exact match rename
                        if (sa.Name == name)
                        {
                            nameToUse = $"{name}-{count++}";
                        }
                    }

                }
                catch
                {
                    // do nothing because this is a random property set element, not a thermal asset element
                }
            }

            while (name != nameToUse && thermalAssetElements.Any(e => e.Name == nameToUse))
            {
                nameToUse = $"{name}-{count++}";
            }

            // Item1 is true only when at least one thermal asset already has this exact name.
            return Tuple.Create<bool, string>(name != nameToUse, nameToUse);
        }
    }
}
