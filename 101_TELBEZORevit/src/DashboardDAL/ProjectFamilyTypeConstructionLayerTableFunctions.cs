/*
 * Turns the layers of a host element type's compound structure into rows of the dataset's
 * ProjectFamilyTypeConstructionLayer table, in ascending LayerId order. The type is tried as a
 * wall, floor, ceiling, roof and building pad type in turn. Any other type, or one whose structure
 * cannot be read, adds no rows. Each layer's row gets a sequence number equal to its LayerId plus
 * an offset that grows past the core boundaries. A zero-width "Undefined" marker row is added just
 * before the first core layer and just after the last one. Widths are stored in internal units and
 * in the document's length display units.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A helper class for populating the ProjectFamilyTypeConstructionLayer table.
    /// </summary>
    /// <remarks>
    /// This class converts the compound structure layers of host element types 
    /// (walls, floors, ceilings, roofs and building pads) into table rows.
    /// </remarks>
    internal class ProjectFamilyTypeConstructionLayerTableFunctions
    {
        /// <summary>
        /// Converts an element type that has a compound structure into a collection of rows in the ProjectFamilyTypeConstructionLayer table.
        /// </summary>
        internal static void CreateProjectFamilyTypeConstructionLayerRows(Element type, Guid projectFamilyTypeTableUniqueKey, DashboardDS.ProjectFamilyTypeRow projectFamilyType)
        {
            // Both arguments are checked before any Revit call, so a null fails at once with
            // ArgumentNullException, even for types that would produce no rows.
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (projectFamilyType == null) throw new ArgumentNullException(nameof(projectFamilyType));
            //
            WallType wallType = type as WallType;
            // At most one of these ends up holding a value: each cast below runs only when every
            // earlier cast returned null.
            FloorType floorType = null;
            CeilingType ceilingType = null;
            RoofType roofType = null;
            BuildingPadType buildingPadType = null;
            CompoundStructure compoundStructure = null;
            if (wallType != null)
            {
                try
                {
                    // A failing GetCompoundStructure call is swallowed and leaves
                    // compoundStructure null, which ends the method at the check below without
                    // adding rows.
                    compoundStructure = wallType.GetCompoundStructure();
                }
                catch { }
            }
            else
            {
                floorType = type as FloorType;
                if (floorType != null)
                {
                    try
                    {
                        compoundStructure = floorType.GetCompoundStructure();
                    }
                    catch { }
                }
                else
                {
                    ceilingType = type as CeilingType;
                    if (ceilingType != null)
                    {
                        try
                        {
                            compoundStructure = ceilingType.GetCompoundStructure();
                        }
                        catch { }
                    }
                    else
                    {
                        roofType = type as RoofType;
                        if (roofType != null)
                        {
                            try
                            {
                                compoundStructure = roofType.GetCompoundStructure();
                            }
                            catch { }
                        }
                        else
                        {
                            buildingPadType = type as BuildingPadType;
                            if (buildingPadType != null)
                            {
                                try
                                {
                                    compoundStructure = buildingPadType.GetCompoundStructure();
                                }
                                catch { }
                            }
                        }
                    }
                }
            }

            // Reached with null for unsupported types, after an exception in any
            // GetCompoundStructure call, or on a null result; in each case the table is left
            // untouched.
            if (compoundStructure == null)
            {
                return;
            }

            #region Setup

            if (projectFamilyType == null) throw new ArgumentNullException(nameof(projectFamilyType));
            //
            DashboardDS sourceDS = (DashboardDS)projectFamilyType.Table.DataSet;

            #endregion

            #region Process All CompoundStructureLayers

            DashboardDS.ProjectFamilyTypeConstructionLayerRow projectFamilyTypeConstructionLayer = null;
            //
            IList<CompoundStructureLayer> compoundStructureLayers = compoundStructure.GetLayers();
            //
            string compoundStructureLayerTypeDescription = null;
            // These per-layer values are declared once and reset at the top of each loop pass, so
            // nothing read for one layer leaks into the next row.
            string materialName = null;
            bool? LayerCapFlag = false;
            bool? StructuralFlag = false;
            bool? Variable = null;
            bool IsEndCoreLayer = false;
            string deckEmbeddingTypeName = null;
            long? deckProfileElementId = null;
            string deckProfileName = null;
            //
            Units units = type.Document.GetUnits();
            // The symbol stays empty when the document's length unit has no row in the shared unit
            // table, or that row has no symbol rows. It is still written to every row and appended
            // after the width text.
            string displayUnitsSymbol = string.Empty;
            // The document's length format decides the display unit, so the same type gives
            // different display widths in documents with different unit settings.
            ForgeTypeId unitTypeId_UsedForLength = units.GetFormatOptions(SpecTypeId.Length).GetUnitTypeId();
            //
            DashboardDS.UnitTypeIdRow unitTypeId_UsedForLengthRow = UnitTypeIdTableExtensions.FindByUnitTypeId(Common.GetUnitTypeIdRowHolder().UnitTypeId, unitTypeId_UsedForLength);
            if (unitTypeId_UsedForLengthRow != null && unitTypeId_UsedForLengthRow.GetSymbolTypeIdRows().Count > 0)
            {
                // Only the first symbol row is used when several exist.
                displayUnitsSymbol = unitTypeId_UsedForLengthRow.GetSymbolTypeIdRows()[0].Symbol;
            }
            //
            int? HostStructureType_First_Core_Layer_Index = null;
            int? HostStructureType_Last_Core_Layer_Index = null;
        
            // Both core indices are optional. A failed call leaves an index null, and the checks
            // below also turn a negative result into null, so later code tests for a missing core
            // boundary with a single null check.
            try
            {
                HostStructureType_First_Core_Layer_Index = compoundStructure.GetFirstCoreLayerIndex();
            }
            catch { }
            try
            {
                HostStructureType_Last_Core_Layer_Index = compoundStructure.GetLastCoreLayerIndex();
            }
            catch { }
            if (HostStructureType_First_Core_Layer_Index.HasValue &&
                HostStructureType_First_Core_Layer_Index.Value < 0)
            {
                HostStructureType_First_Core_Layer_Index = null;
            }
            if (HostStructureType_Last_Core_Layer_Index.HasValue &&
                HostStructureType_Last_Core_Layer_Index < 0)
            {
                HostStructureType_Last_Core_Layer_Index = null;
            }
            //
            SortedList<int, CompoundStructureLayer> compoundStructureLayerList = new SortedList<int, CompoundStructureLayer>();
            // SortedList.Add throws ArgumentException on a repeated key, so this relies on LayerId
            // being unique within the structure. The list then yields layers in ascending LayerId
            // order, whatever order GetLayers returned.
            foreach (CompoundStructureLayer cls in compoundStructureLayers)
            {
                compoundStructureLayerList.Add(cls.LayerId, cls);
            }
            //
            int layerIndex_None = 1;
            // Offsets added to LayerId to form the row sequence number: 1 before the first core
            // layer, 2 from the first core layer on, 3 after the last core layer. This leaves one
            // free number at each core boundary for the "Undefined" rows. Example with layers 0 to
            // 4 and core 1 to 3: layer 0 gets 1, the marker gets 2, layers 1 to 3 get 3 to 5, the
            // marker gets 6 and layer 4 gets 7.
            int layerIndex_Core = 2;
            int layerIndex_Face = 3;
            int layerIndex = 1;
            

            #endregion

            foreach (CompoundStructureLayer structureLayer in compoundStructureLayerList.Values)
            {
                #region Setup
                //
                compoundStructureLayerTypeDescription = null;
                materialName = null;
                LayerCapFlag = false;
                StructuralFlag = false;
                Variable = null;
                IsEndCoreLayer = false;
                deckEmbeddingTypeName = null;
                deckProfileElementId = null;
                deckProfileName = null;
                //
                layerIndex = layerIndex_None;
                // Without a first core index every layer keeps offset 1. With a first but no last
                // core index, every layer from the first core on keeps offset 2.
                if (HostStructureType_First_Core_Layer_Index != null)
                {
                    if (structureLayer.LayerId < HostStructureType_First_Core_Layer_Index.Value)
                    {
                        layerIndex = layerIndex_None;
                    }
                    else
                    {
                        layerIndex = layerIndex_Core;
                        if (HostStructureType_Last_Core_Layer_Index != null &&
                            structureLayer.LayerId > HostStructureType_Last_Core_Layer_Index.Value)
                        {
                            layerIndex = layerIndex_Face;
                        }
                    }
                }
                // Any layer that IsCoreLayer reports as core gets IsEndCoreLayer set and never
                // carries the cap flag. The cap flag is also cleared for every type other than a
                // wall, so only non-core wall layers keep the layer's own value.
                LayerCapFlag = structureLayer.LayerCapFlag;
                if (compoundStructure.IsCoreLayer(structureLayer.LayerId))
                {
                    IsEndCoreLayer = true;
                    LayerCapFlag = false;
                }
                else
                {
                    IsEndCoreLayer = false;
                }
                if (type is WallType == false)
                {
                    LayerCapFlag = false;
                }
                //
                #endregion
                //
                #region First ConstructionLayer - "Undefined"

                if (HostStructureType_First_Core_Layer_Index != null &&
                    structureLayer.LayerId == HostStructureType_First_Core_Layer_Index.Value)
                {
                    // Zero-width marker placed one number below the first core layer's own row
                    // (LayerId + 1 against LayerId + 2). It has "Undefined" as description and
                    // material, and its deck and Variable columns are set to null.
                    projectFamilyTypeConstructionLayer = sourceDS.ProjectFamilyTypeConstructionLayer.AddProjectFamilyTypeConstructionLayerRow(
                        Common.GetLongFromElementId(type.Id),
                        projectFamilyTypeTableUniqueKey,
                        structureLayer.LayerId + 1,
                        false,
                        "Undefined",
                        "Undefined",
                        0.0d,
                        0.0d,
                        "(no thickness)",
                        displayUnitsSymbol,
                        false,
                        false,
                        false,
                        string.Empty,
                        -1,
                        string.Empty);
                    //
                    projectFamilyTypeConstructionLayer.SetDeckEmbeddingTypeNameNull();
                    projectFamilyTypeConstructionLayer.SetDeckProfileElementIDNull();
                    projectFamilyTypeConstructionLayer.SetDeckProfileNameNull();
                    projectFamilyTypeConstructionLayer.SetVariableNull();
                }
                #endregion
                //
                #region Default ConstructionLayer

                double valueInSystemsUnits, valueInDisplayUnits;
                string valueAsString;
                // The description starts as the enum name followed by its numeric value in
                // parentheses, in the form "Name (n)".
                string compoundStructureLayerFunctionName = structureLayer.Function.ToString() + " (" + ((int)structureLayer.Function).ToString() + ")";
                compoundStructureLayerTypeDescription = compoundStructureLayerFunctionName;
                //
                materialName = string.Empty;
                // An empty name is stored when the layer has no material element or the element is
                // not a Material. An exception is recorded in the name column as "(error:) " plus
                // its message instead of stopping the import.
                try
                {
                    Element eMaterial = null;
                    if (structureLayer.MaterialId != null)
                    {
                        eMaterial = type.Document.GetElement(structureLayer.MaterialId);
                    }
                    if (eMaterial != null)
                    {
                        Material lMaterial = eMaterial as Material;
                        if (lMaterial != null)
                        {
                            materialName = lMaterial.Name;
                        }
                    }
                }
                catch (Exception ex6)
                {
                    materialName = "(error:) " + ex6.Message;
                }
                //
                Variable = null;
                try
                {
                    // Variable stays null, and is later written as a database null, for floors,
                    // ceilings and building pads. For walls and roofs it is false unless this
                    // layer's LayerId equals VariableLayerIndex; a failure reading that index
                    // keeps false.
                    if (type is WallType || type is RoofType)
                    {
                        Variable = false;       // not null
                        if (compoundStructure.VariableLayerIndex == structureLayer.LayerId)
                        {
                            Variable = true;
                        }
                    }
                }
                catch
                {
                }
                //
                StructuralFlag = false;
                try
                {
                    // Only walls and floors can get the structural flag. It is true for the layer
                    // whose LayerId equals StructuralMaterialIndex, and a failure reading that
                    // index leaves it false.
                    if (type is WallType || type is FloorType)
                    {
                        if (compoundStructure.StructuralMaterialIndex == structureLayer.LayerId)
                        {
                            StructuralFlag = true;
                        }
                    }
                }
                catch
                {
                }
                //
                valueInSystemsUnits = structureLayer.Width;
                // Width is read in Revit's internal units and converted with the document's length
                // unit. The text is the default ToString of the converted double, a space and the
                // symbol, so it is not rounded to the project's format settings.
                valueInDisplayUnits = UnitUtils.ConvertFromInternalUnits(valueInSystemsUnits, unitTypeId_UsedForLength);
                valueAsString = valueInDisplayUnits.ToString() + '\u0020' + displayUnitsSymbol;
                //
                if (structureLayer.DeckEmbeddingType != StructDeckEmbeddingType.Invalid)
                {
                    // For any embedding type other than Standalone and Embedded, the raw enum name
                    // is kept.
                    deckEmbeddingTypeName = structureLayer.DeckEmbeddingType.ToString();
                    switch (structureLayer.DeckEmbeddingType)
                    {
                        case StructDeckEmbeddingType.Standalone:
                            {
                                deckEmbeddingTypeName = "Not Embedded";
                                break;
                            }
                        case StructDeckEmbeddingType.Embedded:
                            {
                                deckEmbeddingTypeName = "Embedded";
                                break;
                            }
                    }
                    try
                    {
                        // The profile id is recorded before the element lookup, so if the lookup
                        // throws, the row still gets the id together with the "(error:) " text as
                        // profile name.
                        deckProfileElementId = Common.GetLongFromElementId(structureLayer.DeckProfileId);
                        Element eDeckProfile = type.Document.GetElement(structureLayer.DeckProfileId);
                        if (eDeckProfile != null)
                        {
                            deckProfileName = eDeckProfile.Name;
                            // Family symbols are named "family : type"; any other element keeps
                            // just its own name.
                            FamilySymbol eDeckProfileFamilySymbol = eDeckProfile as FamilySymbol;
                            if (eDeckProfileFamilySymbol != null)
                            {
                                deckProfileName = eDeckProfileFamilySymbol.FamilyName + " : " + eDeckProfile.Name;
                            }
                        }
                    }
                    catch (Exception ex5)
                    {
                        deckProfileName = "(error:) " + ex5.Message;
                    }
                }
                //
                switch (structureLayer.Function)
                {
                    // For these three functions the fixed text replaces the description, so the
                    // function name and number built above are not kept.
                    case MaterialFunctionAssignment.Insulation:
                        compoundStructureLayerTypeDescription = " (Core Material)";
                        break;
                    case MaterialFunctionAssignment.Membrane:
                        compoundStructureLayerTypeDescription = " (Membrane)";
                        break;
                    case MaterialFunctionAssignment.StructuralDeck:
                        compoundStructureLayerTypeDescription = " (Structural Deck)";
                        break;
                };
                //
                projectFamilyTypeConstructionLayer = sourceDS.ProjectFamilyTypeConstructionLayer.AddProjectFamilyTypeConstructionLayerRow(
                        Common.GetLongFromElementId(type.Id),
                        projectFamilyTypeTableUniqueKey,
                        structureLayer.LayerId + layerIndex,
                        IsEndCoreLayer,
                        compoundStructureLayerTypeDescription,
                        materialName,
                        valueInSystemsUnits,
                        valueInDisplayUnits,
                        valueAsString,
                        displayUnitsSymbol,
                        (bool)LayerCapFlag,
                        StructuralFlag.Value,
                        false,
                        string.Empty,
                        -1,
                        string.Empty);
                    // The deck columns are filled only when a profile id was read, which happens
                    // only for layers whose DeckEmbeddingType is not Invalid. Otherwise all three
                    // are set to null.
                    if (deckProfileElementId != null)
                    {
                        projectFamilyTypeConstructionLayer.DeckEmbeddingTypeName = deckEmbeddingTypeName;
                        projectFamilyTypeConstructionLayer.DeckProfileElementID = (long)deckProfileElementId;
                        projectFamilyTypeConstructionLayer.DeckProfileName = deckProfileName;
                    }
                    else
                    {
                        projectFamilyTypeConstructionLayer.SetDeckEmbeddingTypeNameNull();
                        projectFamilyTypeConstructionLayer.SetDeckProfileElementIDNull();
                        projectFamilyTypeConstructionLayer.SetDeckProfileNameNull();
                    }
                    // A null Variable becomes a database null rather than false, which keeps "not
                    // applicable" apart from "not the variable layer".
                    if (Variable == null)
                    {
                        projectFamilyTypeConstructionLayer.SetVariableNull();
                    }
                    else
                    {
                        projectFamilyTypeConstructionLayer.Variable = (bool)Variable;
                    }
                //
                #endregion
                //
                #region Last ConstructionLayer - "Undefined"

                if (HostStructureType_Last_Core_Layer_Index != null &&
                    structureLayer.LayerId == HostStructureType_Last_Core_Layer_Index.Value)
                {
                    // The closing marker uses the face offset, so it sits one number above the
                    // last core layer (LayerId + 3 against LayerId + 2). It also sits one below
                    // the first layer after the core, which gets LayerId + 4.
                    projectFamilyTypeConstructionLayer = sourceDS.ProjectFamilyTypeConstructionLayer.AddProjectFamilyTypeConstructionLayerRow(
                        Common.GetLongFromElementId(type.Id),
                        projectFamilyTypeTableUniqueKey,
                        structureLayer.LayerId + layerIndex_Face,
                        false,
                        "Undefined",
                        "Undefined",
                        0.0d,
                        0.0d,
                        "(no thickness)",
                        displayUnitsSymbol,
                        false,
                        false,
                        false,
                        string.Empty,
                        -1,
                        string.Empty);
                    //
                    projectFamilyTypeConstructionLayer.SetDeckEmbeddingTypeNameNull();
                    projectFamilyTypeConstructionLayer.SetDeckProfileElementIDNull();
                    projectFamilyTypeConstructionLayer.SetDeckProfileNameNull();
                    projectFamilyTypeConstructionLayer.SetVariableNull();
                }
                #endregion

            }

        }

    }

}
