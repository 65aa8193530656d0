/*
 * Assembles the Revit categories that match a set of discipline types. A general list is always
 * taken, and a discipline list is appended for each requested CategoryType. Duplicates are removed
 * and, on request, entries from an exclusion list are removed as well. The remaining built-in
 * category values are then resolved against the document's category collection. Several lists
 * share entries such as Areas, Rooms and DetailComponents, which is why a de-duplication step is
 * needed. Resolution skips values the document does not return or that throw, so the output can be
 * shorter than the assembled enum list.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.SpreadsheetLink
{
    partial class CategoryFilterFunctions
    {
        /// <summary>
        /// types must not be null, since types.Contains is called on it without a check; an empty
        /// types list still yields the general categories. For example, passing Plumbing and
        /// Electrical adds both lists, and Areas and Rooms, which appear in each, are added twice
        /// until Distinct runs.
        /// </summary>
        internal static List<Category> GetCategoriesByTypeList(Document doc, List<CategoryType> types, bool noInstances)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));

            List<BuiltInCategory> all = new List<BuiltInCategory>();

            // The general categories are added whatever types holds, so they are present in every
            // result.
            all.AddRange(GetGeneralCategories());
            // The discipline checks run in a fixed order (Architectural, Plumbing, Electrical,
            // Mechanical, Structural), so the output order follows this sequence and not the order
            // of the entries in types.
            if (types.Contains(CategoryType.Architectural))
                all.AddRange(GetArchitecturalCategories());
            if (types.Contains(CategoryType.Plumbing))
                all.AddRange(GetPlumbingCategories());
            if (types.Contains(CategoryType.Electrical))
                all.AddRange(GetElectricalCategories());
            if (types.Contains(CategoryType.Mechanical))
                all.AddRange(GetMechanicalCategories());
            if (types.Contains(CategoryType.Structural))
                all.AddRange(GetStructuralCategories());

            // Distinct keeps the first occurrence of each value, so the general entries stay
            // first. It has to run before the exclusion step, because List.Remove deletes only one
            // occurrence.
            all = all.Distinct().ToList();

            // Exclusion values that are not in the assembled list are skipped by the Contains
            // check; the rest are removed once each, which is enough because the list is already
            // distinct.
            if (noInstances)
            {
                foreach (var item in GetCategoriesThatCanNotBeInstance())
                {
                    if (all.Contains(item))
                        all.Remove(item);
                }
            }

            // Resolution can drop entries, so the returned count may be less than all.Count.
            return ConvertBipToCat(all, doc);
        }//GetCategoriesByType

        /// <summary>
        /// Turns built-in category values into Category objects from doc.Settings.Categories,
        /// keeping the input order. The one value -2006070 gets a fallback: when the lookup returns
        /// null, CategoryFunctions.CreateRoomSeparationLine is asked to supply the category. An
        /// entry is added only when a category was obtained and its value is not already in the
        /// output.
        /// </summary>
        private static List<Category> ConvertBipToCat(List<BuiltInCategory> bips, Document doc)
        {
            if (doc == null) throw new ArgumentNullException(nameof(doc));

            List<Category> output = new List<Category>();
            var cats = doc.Settings.Categories;
            foreach (var bip in bips)
            { 
                // Any exception from the lookup or the fallback is swallowed for that single
                // value, so the loop goes on and that value is simply missing from the output.
                try    
                {
                    // A null result here means the document's category collection returned nothing
                    // for this value, and the entry is skipped unless the fallback below applies.
                    Category cat = cats.get_Item(bip);
                    // Only this one value gets the creation fallback; a null for any other value
                    // is silently dropped.
                    if (cat == null && bip == (BuiltInCategory)(-2006070))
                        cat = CategoryFunctions.CreateRoomSeparationLine(doc, bip);

                    if (cat != null)
                    {
                        // The id list is rebuilt on every iteration, and a value counts as a
                        // duplicate when an output category's Id.IntegerValue equals the enum's
                        // integer. This keeps the output free of repeats even if bips holds the
                        // same value twice.
                        var existingIds = output.Select(x => x.Id.IntegerValue).ToList();
                        if (!existingIds.Contains((int)bip))
                            output.Add(cat);
                    }
                }
                catch
                {
                }
            }

            return output;
        }//ConvertBipToCat

        /// <summary>
        /// Each getter builds a new list on every call, so AddRange, Distinct and Remove in the
        /// caller never change these source lists. This list is added for every request, whatever
        /// types are asked for.
        /// </summary>
        internal static List<BuiltInCategory> GetGeneralCategories()
        {
            return new List<BuiltInCategory>
            {
                BuiltInCategory.OST_Assemblies,
                (BuiltInCategory)(-2000190),
                BuiltInCategory.OST_GenericAnnotation,
                BuiltInCategory.OST_GenericModel,
                BuiltInCategory.OST_Grids,
                BuiltInCategory.OST_Levels,
                BuiltInCategory.OST_Materials,
                BuiltInCategory.OST_Mass,
                (BuiltInCategory)(-2003403),
                (BuiltInCategory)(-2003423),
                BuiltInCategory.OST_Parts,
                BuiltInCategory.OST_ProjectInformation,
                (BuiltInCategory)(-2003321),
                (BuiltInCategory)(-2001352),
                BuiltInCategory.OST_Sheets,
                BuiltInCategory.OST_TitleBlocks,
                BuiltInCategory.OST_Views,
                (BuiltInCategory)(-2000260),
                (BuiltInCategory)(-2001370),
                (BuiltInCategory)(-2009013)
            };
        }//GetGeneralCategories

        /// <summary>
        /// The architectural list overlaps the structural list (Floors, Walls, Roofs, Stairs,
        /// StructuralColumns, StructuralFraming and others), and Distinct collapses these when both
        /// types are requested. It also holds -2006070, the one value with a creation fallback in
        /// ConvertBipToCat, and -2006060, which is on the exclusion list.
        /// </summary>
        internal static List<BuiltInCategory> GetArchitecturalCategories()
        {
            return new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2003201),
                BuiltInCategory.OST_Areas,
                BuiltInCategory.OST_Casework,
                BuiltInCategory.OST_Ceilings,
                BuiltInCategory.OST_CurtainWallPanels,
                (BuiltInCategory)(-2000090),
                BuiltInCategory.OST_CurtainWallMullions,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_Doors,
                BuiltInCategory.OST_ElectricalEquipment,
                BuiltInCategory.OST_ElectricalFixtures,
                (BuiltInCategory)(-2001390),
                BuiltInCategory.OST_Floors,
                (BuiltInCategory)(-2001392),
                BuiltInCategory.OST_Furniture,
                BuiltInCategory.OST_FurnitureSystems,
                (BuiltInCategory)(-2001391),
                BuiltInCategory.OST_LightingFixtures,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_Parking,
                BuiltInCategory.OST_Planting,
                BuiltInCategory.OST_PlumbingFixtures,
                (BuiltInCategory)(-2000175),
                (BuiltInCategory)(-2000947),
                (BuiltInCategory)(-2000948),
                (BuiltInCategory)(-2000946),
                (BuiltInCategory)(-2000920),
                (BuiltInCategory)(-2000919),
                (BuiltInCategory)(-2000952),
                BuiltInCategory.OST_Ramps,
                (BuiltInCategory)(-2006070),
                (BuiltInCategory)(-2006060),
                BuiltInCategory.OST_Roofs,
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_Site,
                (BuiltInCategory)(-2001268),
                BuiltInCategory.OST_SpecialityEquipment,
                BuiltInCategory.OST_Stairs,
                BuiltInCategory.OST_StructuralColumns,
                BuiltInCategory.OST_StructuralFoundation,
                BuiltInCategory.OST_StructuralFraming,
                BuiltInCategory.OST_TextNotes,
                BuiltInCategory.OST_Topography,
                BuiltInCategory.OST_Walls,
                BuiltInCategory.OST_Windows
            };
        }//GetArchitecturalCategories

        /// <summary>
        /// The nine values from -2009630 to -2009645 here also appear in
        /// GetCategoriesThatCanNotBeInstance. When noInstances is true, those nine are removed
        /// again, and the structural type contributes only its other entries.
        /// </summary>
        internal static List<BuiltInCategory> GetStructuralCategories()
        {
            return new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2005203),
                (BuiltInCategory)(-2009630),
                (BuiltInCategory)(-2009633),
                (BuiltInCategory)(-2009636),
                (BuiltInCategory)(-2009639),
                (BuiltInCategory)(-2009643),
                (BuiltInCategory)(-2009641),
                (BuiltInCategory)(-2009645),
                (BuiltInCategory)(-2009642),
                (BuiltInCategory)(-2009640),
                BuiltInCategory.OST_Columns,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_Floors,
                (BuiltInCategory)(-2001392),
                (BuiltInCategory)(-2005204),
                (BuiltInCategory)(-2005207),
                (BuiltInCategory)(-2005206),
                (BuiltInCategory)(-2005205),
                (BuiltInCategory)(-2005202),
                (BuiltInCategory)(-2005201),
                BuiltInCategory.OST_Ramps,
                BuiltInCategory.OST_Roofs,
                BuiltInCategory.OST_Stairs,
                (BuiltInCategory)(-2000920),
                (BuiltInCategory)(-2000919),
                (BuiltInCategory)(-2000952),
                (BuiltInCategory)(-2009016),
                BuiltInCategory.OST_StructuralColumns,
                BuiltInCategory.OST_StructuralFoundation,
                (BuiltInCategory)(-2009030),
                BuiltInCategory.OST_StructuralFraming,
                (BuiltInCategory)(-2005200),
                BuiltInCategory.OST_Rebar,
                BuiltInCategory.OST_StructuralStiffener,
                BuiltInCategory.OST_StructuralTruss,
                BuiltInCategory.OST_Walls,
                (BuiltInCategory)(-2009060)
            };
        }//GetStructuralCategories

        /// <summary>
        /// Plumbing shares -2003201, Areas, Rooms and MEPSpaces with the electrical and mechanical
        /// lists. Areas, Rooms and MEPSpaces are removed again when noInstances is true.
        /// </summary>
        internal static List<BuiltInCategory> GetPlumbingCategories()
        {
            return new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2003201),
                BuiltInCategory.OST_Areas,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_FlexPipeCurves,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_PipeAccessory,
                BuiltInCategory.OST_PipeFitting,
                BuiltInCategory.OST_PlaceHolderPipes,
                BuiltInCategory.OST_PipeCurves,
                BuiltInCategory.OST_PipingSystem,
                BuiltInCategory.OST_PlumbingFixtures,
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_MEPSpaces,
                BuiltInCategory.OST_Sprinklers
            };
        }//GetPlumbingCategories

        /// <summary>
        /// Electrical overlaps plumbing and mechanical (Areas, Rooms, MEPSpaces, ElectricalCircuit,
        /// TextNotes) and architectural (ElectricalEquipment, ElectricalFixtures,
        /// LightingFixtures). Distinct keeps whichever copy was added first.
        /// </summary>
        internal static List<BuiltInCategory> GetElectricalCategories()
        {
            return new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2003201),
                BuiltInCategory.OST_Areas,
                BuiltInCategory.OST_CableTrayFitting,
                BuiltInCategory.OST_CableTrayRun,
                BuiltInCategory.OST_CableTray,
                BuiltInCategory.OST_CommunicationDevices,
                BuiltInCategory.OST_ConduitFitting,
                BuiltInCategory.OST_ConduitRun,
                BuiltInCategory.OST_Conduit,
                BuiltInCategory.OST_DataDevices,
                BuiltInCategory.OST_ElectricalCircuit,
                BuiltInCategory.OST_ElectricalEquipment,
                BuiltInCategory.OST_ElectricalFixtures,
                BuiltInCategory.OST_FireAlarmDevices,
                BuiltInCategory.OST_LightingDevices,
                BuiltInCategory.OST_LightingFixtures,
                BuiltInCategory.OST_NurseCallDevices,
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_SecurityDevices,
                BuiltInCategory.OST_MEPSpaces,
                BuiltInCategory.OST_SwitchSystem,
                BuiltInCategory.OST_TelephoneDevices,
                BuiltInCategory.OST_TextNotes,
                BuiltInCategory.OST_Wire
            };
        }//GetElectricalCategories

        /// <summary>
        /// The mechanical list includes OST_HVAC_Zones, which is also on the exclusion list, so it
        /// is present only when noInstances is false.
        /// </summary>
        internal static List<BuiltInCategory> GetMechanicalCategories()
        {
            return new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctTerminal,
                (BuiltInCategory)(-2003201),
                BuiltInCategory.OST_Areas,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_DuctAccessory,
                BuiltInCategory.OST_DuctFitting,
                BuiltInCategory.OST_PlaceHolderDucts,
                BuiltInCategory.OST_DuctSystem,
                BuiltInCategory.OST_DuctCurves,
                BuiltInCategory.OST_ElectricalCircuit,
                BuiltInCategory.OST_FlexDuctCurves,
                BuiltInCategory.OST_HVAC_Zones,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_MEPSpaces,
                BuiltInCategory.OST_TextNotes,
                (BuiltInCategory)(-2008212),
                (BuiltInCategory)(-2008193),
                (BuiltInCategory)(-2008203),
                (BuiltInCategory)(-2008208)
            };
        }//GetMechanicalCategories

        /// <summary>
        /// This list is consulted only when noInstances is true. It contains OST_Sheets, which
        /// comes from the general list, so sheets are dropped from every such result, whatever
        /// types were requested.
        /// </summary>
        internal static List<BuiltInCategory> GetCategoriesThatCanNotBeInstance()
        {
            return new List<BuiltInCategory>()
            {
                BuiltInCategory.OST_Areas,
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_MEPSpaces,
                BuiltInCategory.OST_HVAC_Zones,
                (BuiltInCategory)(-2009630),
                (BuiltInCategory)(-2009633),
                (BuiltInCategory)(-2009636),
                (BuiltInCategory)(-2009639),
                (BuiltInCategory)(-2009643),
                (BuiltInCategory)(-2009641),
                (BuiltInCategory)(-2009645),
                (BuiltInCategory)(-2009642),
                (BuiltInCategory)(-2009640),
                BuiltInCategory.OST_Sheets,
                (BuiltInCategory)(-2006060)
            };
        }
    }//CategoryFilterFunctions
}
