/* ***************************************************
*  This class is designed to provide access to information about Revit Categories in the current project.
******************************************************/

using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.ComponentModel;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// A class containing functions for working with Revit Categories
    /// </summary>
    public partial class CategoryFunctions
    {
        #region Private Class Data

        /// <summary>
        /// Holds the application passed to the constructor; it is assigned once there, after both
        /// checks, and no method shown here reads it.
        /// </summary>
        private Autodesk.Revit.ApplicationServices.Application m_app;

        #endregion

        #region Class Constructor
        /// <summary>
        /// An instance can be built only with a key and an application that pass the shared checks
        /// in Common. The category methods below depend on neither value.
        /// </summary>
        public CategoryFunctions(string authorizationKey, Autodesk.Revit.ApplicationServices.Application application)
        {
            // The key is checked before the application, and both checks run before the field is
            // assigned, so m_app is set only once both calls have returned normally.
            Common.CheckAuthorizationKey(authorizationKey);
            Common.CheckApplication(application);

            // The stored reference is the caller's application object, held for the lifetime of
            // this instance.
            m_app = application;
        }
        #endregion


        #region Category Functions

        /// <summary>
        /// Returns a Dictionary of Categories name and ID allowed in shared parameters file.
        /// </summary>
        /// <param name="document">The revit document instance.</param>
        /// <returns>The Dictionary of Categories name and ID allowed in shared parameters file.</returns>
        public Dictionary<string, long> GetCategoriesAllowedInSharedParametersFiles(Document document)
        {
            // Keys are display names and values are numeric category ids. Because Dictionary.Add
            // throws on a key that is already present, every name must be distinct across the loop
            // below and the fixed entries after it.
            Dictionary<string, long> result = new Dictionary<string, long>();

            // GetTopLevelCategories yields only the categories that the document resolved, in the
            // order of the fixed master list, so the loop adds one entry per category found.
            foreach (Category category in this.GetTopLevelCategories(document))
            {
                // Category.Id.Value gives the id as a long. That is the same kind of number as the
                // casts below, so entries from the document and the fixed entries are directly
                // comparable.
                result.Add(category.Name, category.Id.Value);
            }

            // The remaining entries are added whether or not the document contains them. Each key
            // comes from LabelUtils.GetLabelFor, so it depends on the label Revit reports for that
            // category rather than on the document.
            result.Add(LabelUtils.GetLabelFor(BuiltInCategory.OST_StairsRailingBaluster), (long)BuiltInCategory.OST_StairsRailingBaluster);
            // Each fixed entry pairs a label with the same number that produced it: for -2003000,
            // the key is GetLabelFor((BuiltInCategory)(-2003000)) and the value is -2003000L. The
            // cast compiles for any integer, so the enum needs no named member for it.
            result.Add(LabelUtils.GetLabelFor((BuiltInCategory)(-2003000)), -2003000L);
            result.Add(LabelUtils.GetLabelFor((BuiltInCategory)(-2008165)), -2008165L);
            result.Add(LabelUtils.GetLabelFor((BuiltInCategory)(-2000948)), -2000948L);
            result.Add(LabelUtils.GetLabelFor((BuiltInCategory)(-2008114)), -2008114L);
            result.Add(LabelUtils.GetLabelFor((BuiltInCategory)(-2000949)), -2000949L);

            // The result holds the document's resolved categories first, in master-list order,
            // followed by the six fixed entries in the order written.
            return result;
        }
        
        /// <summary>
        /// Returns a list of Revit categories eligible for use with project parameters.
        /// </summary>
        /// <returns>A list of Revit categories eligible for use with project parameters</returns>
        public List<BuiltInCategory> GetValidTypeParameterCategories()
        {
            // A new list is built on each call, so a caller may add to or remove from the result
            // without affecting later calls. It holds 78 entries, some named members and some raw
            // numeric casts, in the order written.
            return new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctTerminal,
                (BuiltInCategory)(-2009657),
                (BuiltInCategory)(-2009017),
                (BuiltInCategory)(-2009016),
                BuiltInCategory.OST_Assemblies,
                BuiltInCategory.OST_CableTrayFitting,
                BuiltInCategory.OST_CableTrayRun,
                BuiltInCategory.OST_CableTray,
                BuiltInCategory.OST_Casework,
                BuiltInCategory.OST_Ceilings,
                BuiltInCategory.OST_Columns,
                BuiltInCategory.OST_CommunicationDevices,
                BuiltInCategory.OST_ConduitFitting,
                BuiltInCategory.OST_ConduitRun,
                BuiltInCategory.OST_Conduit,
                BuiltInCategory.OST_CurtainWallPanels,
                BuiltInCategory.OST_CurtaSystem,
                BuiltInCategory.OST_CurtainWallMullions,
                BuiltInCategory.OST_DataDevices,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_Doors,
                BuiltInCategory.OST_DuctAccessory,
                BuiltInCategory.OST_DuctFitting,
                BuiltInCategory.OST_DuctInsulations,
                BuiltInCategory.OST_DuctLinings,
                BuiltInCategory.OST_PlaceHolderDucts,
                BuiltInCategory.OST_DuctSystem,
                BuiltInCategory.OST_DuctCurves,
                BuiltInCategory.OST_ElectricalEquipment,
                BuiltInCategory.OST_ElectricalFixtures,
                BuiltInCategory.OST_Entourage,
                BuiltInCategory.OST_FireAlarmDevices,
                BuiltInCategory.OST_FlexDuctCurves,
                BuiltInCategory.OST_FlexPipeCurves,
                BuiltInCategory.OST_Floors,
                BuiltInCategory.OST_Furniture,
                BuiltInCategory.OST_FurnitureSystems,
                BuiltInCategory.OST_GenericModel,
                BuiltInCategory.OST_Grids,
                BuiltInCategory.OST_Levels,
                BuiltInCategory.OST_LightingDevices,
                BuiltInCategory.OST_LightingFixtures,
                BuiltInCategory.OST_Mass,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_NurseCallDevices,
                BuiltInCategory.OST_Parking,
                BuiltInCategory.OST_PipeAccessory,
                BuiltInCategory.OST_PipeFitting,
                BuiltInCategory.OST_PipeInsulations,
                BuiltInCategory.OST_PlaceHolderPipes,
                BuiltInCategory.OST_PipeCurves,
                BuiltInCategory.OST_PipingSystem,
                BuiltInCategory.OST_Planting,
                BuiltInCategory.OST_PlumbingFixtures,
                BuiltInCategory.OST_StairsRailing,
                BuiltInCategory.OST_Ramps,
                (BuiltInCategory)(-2009013),
                BuiltInCategory.OST_Roofs,
                BuiltInCategory.OST_SecurityDevices,
                BuiltInCategory.OST_Site,
                BuiltInCategory.OST_SpecialityEquipment,
                BuiltInCategory.OST_Sprinklers,
                BuiltInCategory.OST_Stairs,
                BuiltInCategory.OST_AreaRein,
                BuiltInCategory.OST_StructuralFramingSystem,
                BuiltInCategory.OST_StructuralColumns,
                BuiltInCategory.OST_StructConnections,
                BuiltInCategory.OST_StructuralFoundation,
                BuiltInCategory.OST_StructuralFraming,
                BuiltInCategory.OST_PathRein,
                BuiltInCategory.OST_Rebar,
                BuiltInCategory.OST_StructuralStiffener,
                BuiltInCategory.OST_StructuralTruss,
                BuiltInCategory.OST_TelephoneDevices,
                BuiltInCategory.OST_Topography,
                BuiltInCategory.OST_Walls,
                BuiltInCategory.OST_Windows,
                BuiltInCategory.OST_Wire
            };
        }


        /// <summary>
        /// Returns a list of Revit categories eligible for use with project parameters.
        /// </summary>
        /// <returns>A list of Revit categories eligible for use with project parameters</returns>
        public List<BuiltInCategory> GetValidInstanceParameterCategories()
        {
            // These 29 entries are kept only for instance parameters. The type categories are
            // appended after them, so the instance set always contains the whole type set.
            List<BuiltInCategory> result = new List<BuiltInCategory>
            {
                (BuiltInCategory)(-2009630),
                (BuiltInCategory)(-2009633),
                (BuiltInCategory)(-2009636),
                (BuiltInCategory)(-2009639),
                (BuiltInCategory)(-2009643),
                (BuiltInCategory)(-2009641),
                (BuiltInCategory)(-2009645),
                (BuiltInCategory)(-2009642),
                (BuiltInCategory)(-2009640),
                BuiltInCategory.OST_Areas,
                (BuiltInCategory)(-2003321),
                BuiltInCategory.OST_ElectricalCircuit,
                BuiltInCategory.OST_HVAC_Zones,
                BuiltInCategory.OST_Materials,
                BuiltInCategory.OST_Parts,
                BuiltInCategory.OST_ProjectInformation,
                (BuiltInCategory)(-2001220),
                BuiltInCategory.OST_Rooms,
                BuiltInCategory.OST_ShaftOpening,
                BuiltInCategory.OST_Sheets,
                BuiltInCategory.OST_MEPSpaces,
                (BuiltInCategory)(-2005207),
                (BuiltInCategory)(-2005206),
                (BuiltInCategory)(-2005205),
                (BuiltInCategory)(-2005203),
                (BuiltInCategory)(-2005202),
                (BuiltInCategory)(-2005201),
                (BuiltInCategory)(-2008101),
                BuiltInCategory.OST_Views
            };
            // Appending after the instance-only entries puts them first: indexes 0 to 28 are the
            // entries above, and indexes 29 to 106 are the 78 type categories in their own order,
            // 107 entries in all.
            result.AddRange(GetValidTypeParameterCategories());
            return result;
        }

        /// <summary>
        /// Returns a list of Revit categories and subcategoriesi eligible for use with project parameters.
        /// </summary>
        /// <returns>A list of Revit categories and subcategoriesi eligible for use with project parameters</returns>
        public List<BuiltInCategory> GetValidTypeParameterCategoriesAndSubCategories()
        {
            // The list is filled in two passes: first all type categories, then the subcategories
            // of each one. Each call to GetValidTypeParameterCategories builds a fresh list, so
            // the two calls below do not share state.
            List<BuiltInCategory> result = new List<BuiltInCategory>();
            result.AddRange(GetValidTypeParameterCategories());
            // Subcategories are appended in the order their parents appear in the type list. Only
            // seven parents yield entries: Floors adds 1, Mass 8, StairsRailing 4, Roofs 3, Site
            // 3, Stairs 2 and Walls 1. That gives 22 entries after the 78 parents, 100 in all.
            foreach (BuiltInCategory builtInCategory in GetValidTypeParameterCategories())
            {
                // For a parent with no case in the switch, an empty list is returned, so AddRange
                // adds nothing and the loop continues.
                result.AddRange(GetValidTypeParameterSubCategories(builtInCategory));
            }
            // Parents and subcategories sit in one flat list with nothing to mark which is which.
            // A caller that needs the parent of a subcategory must call
            // GetValidTypeParameterSubCategories itself.
            return result;
        }

        /// <summary>
        /// Returns a list of sub-categories of a Revit category eligible for use with project parameters.
        /// </summary>
        /// <param name="builtInCategory">A Revit category to check for eligible sub-categories.</param>
        /// <returns>A list of sub-categories of a Revit category eligible for use with project parameters.</returns>
        public List<BuiltInCategory> GetValidTypeParameterSubCategories(BuiltInCategory builtInCategory)
        {
            // A fresh list is returned on every call, and it is empty rather than null when the
            // category has no listed subcategories.
            List<BuiltInCategory> result = new List<BuiltInCategory>();
            // The switch has no default branch, so any category other than the seven listed falls
            // through and the empty list is returned.
            switch (builtInCategory)
            {
                // Walls maps to a single numeric subcategory.
                case BuiltInCategory.OST_Walls:
                    {
                        result.Add((BuiltInCategory)(-2000181));
                        break;
                    }
                // Floors maps to the slab edge category only.
                case BuiltInCategory.OST_Floors:
                    {
                        result.Add(BuiltInCategory.OST_EdgeSlab);
                        break;
                    }
                // The railing case adds four numeric subcategories. Two of them, -2000949 and
                // -2000948, are also among the fixed entries in
                // GetCategoriesAllowedInSharedParametersFiles.
                case BuiltInCategory.OST_StairsRailing:
                    {
                        result.Add((BuiltInCategory)(-2000949));
                        result.Add((BuiltInCategory)(-2000947));
                        result.Add((BuiltInCategory)(-2000948));
                        result.Add((BuiltInCategory)(-2000946));
                        break;
                    }
                // Stairs adds two numeric subcategories, in the order written.
                case BuiltInCategory.OST_Stairs:
                    {
                        result.Add((BuiltInCategory)(-2000919));
                        result.Add((BuiltInCategory)(-2000920));
                        break;
                    }
                // Mass has the largest set, eight numeric subcategories, all in the -20034xx
                // range, added in the order written rather than sorted.
                case BuiltInCategory.OST_Mass:
                    {
                        result.Add((BuiltInCategory)(-2003413));
                        result.Add((BuiltInCategory)(-2003403));
                        result.Add((BuiltInCategory)(-2003423));
                        result.Add((BuiltInCategory)(-2003412));
                        result.Add((BuiltInCategory)(-2003417));
                        result.Add((BuiltInCategory)(-2003414));
                        result.Add((BuiltInCategory)(-2003416));
                        result.Add((BuiltInCategory)(-2003411));
                        break;
                    }
                // The three roof-related categories, gutter, fascia and soffit, are added here as
                // named enum members.
                case BuiltInCategory.OST_Roofs:
                    {
                        result.Add(BuiltInCategory.OST_Gutter);
                        result.Add(BuiltInCategory.OST_Fascia);
                        result.Add(BuiltInCategory.OST_RoofSoffit);
                        break;
                    }
                // Site adds three numeric subcategories, in the order written.
                case BuiltInCategory.OST_Site:
                    {
                        result.Add((BuiltInCategory)(-2001263));
                        result.Add((BuiltInCategory)(-2001268));
                        result.Add((BuiltInCategory)(-2001265));
                        break;
                    }
            }
            // Calling this with a subcategory, for example OST_Gutter, also reaches no case,
            // because only the parent categories are listed.
            return result;
        }

        /// <summary>
        /// Returns a list of Revit categories available in the current Revit project.
        /// </summary>
        /// <param name="document">A Revit document instance.</param>
        /// <returns>A list of Revit categories available in the current Revit project.</returns>
        private List<Category> GetTopLevelCategories(Document document)
        {

            // The result keeps the order of GetAllBuiltInCategories and holds only the entries
            // that the document resolved to a non-null Category.
            var result = new List<Category>();
            //add categories
            foreach (var builtInCategory in GetAllBuiltInCategories())
            {
                // Each lookup has its own try, so a category that throws is skipped and the rest
                // of the list is still processed.
                try
                {
                    // If document is null, every access to document.Settings throws inside the try
                    // and is caught, so the method returns an empty list instead of failing.
                    var category = document.Settings.Categories[builtInCategory];
                    // The null check covers categories the indexer returns as null without
                    // throwing. Both kinds of missing category are simply left out.
                    if (category != null)
                        result.Add(category);
                }
                catch
                {
                    //some categories cannot be obtained on some project, need to catch this not to break
                }
            }
            // An empty list is a valid result. GetCategoriesAllowedInSharedParametersFiles then
            // returns only its six fixed entries.
            return result;
        }
        
        
        /// <summary>
        /// Returns a list of Revit categories in the project 
        /// </summary>
        /// <returns>A list of Revit categories in the project</returns>
        private static List<BuiltInCategory> GetAllBuiltInCategories()
        {
            // Static and stateless, this builds a new fixed list on every call, mixing model
            // categories, their tag categories and raw numeric casts. It is not read from any
            // project: GetTopLevelCategories checks each entry against the document to find which
            // ones exist there.
            return new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctTerminal,
                BuiltInCategory.OST_DuctTerminalTags,
                (BuiltInCategory)(-2009649),
                (BuiltInCategory)(-2009650),
                (BuiltInCategory)(-2009651),
                (BuiltInCategory)(-2009652),
                (BuiltInCategory)(-2009654),
                (BuiltInCategory)(-2000955),
                (BuiltInCategory)(-2000956),
                (BuiltInCategory)(-2009656),
                (BuiltInCategory)(-2009655),
                (BuiltInCategory)(-2009653),
                (BuiltInCategory)(-2005252),
                BuiltInCategory.OST_AreaTags,
                BuiltInCategory.OST_AssemblyTags,
                (BuiltInCategory)(-2005301),
                (BuiltInCategory)(-2006110),
                BuiltInCategory.OST_CableTrayFittingTags,
                BuiltInCategory.OST_CableTrayFitting,
                BuiltInCategory.OST_CableTrayTags,
                (BuiltInCategory)(-2000538),
                BuiltInCategory.OST_Casework,
                BuiltInCategory.OST_CaseworkTags,
                BuiltInCategory.OST_CeilingTags,
                BuiltInCategory.OST_Columns,
                BuiltInCategory.OST_CommunicationDeviceTags,
                BuiltInCategory.OST_CommunicationDevices,
                BuiltInCategory.OST_ConduitFittingTags,
                BuiltInCategory.OST_ConduitFitting,
                BuiltInCategory.OST_ConduitTags,
                (BuiltInCategory)(-2006100),
                BuiltInCategory.OST_CurtainWallPanelTags,
                BuiltInCategory.OST_CurtainWallPanels,
                BuiltInCategory.OST_DataDeviceTags,
                BuiltInCategory.OST_DataDevices,
                BuiltInCategory.OST_DetailComponentTags,
                BuiltInCategory.OST_DetailComponents,
                BuiltInCategory.OST_DoorTags,
                BuiltInCategory.OST_Doors,
                BuiltInCategory.OST_DuctAccessory,
                BuiltInCategory.OST_DuctAccessoryTags,
                BuiltInCategory.OST_DuctFittingTags,
                BuiltInCategory.OST_DuctFitting,
                BuiltInCategory.OST_DuctInsulationsTags,
                BuiltInCategory.OST_DuctLiningsTags,
                BuiltInCategory.OST_DuctTags,
                BuiltInCategory.OST_ElectricalEquipment,
                BuiltInCategory.OST_ElectricalEquipmentTags,
                BuiltInCategory.OST_ElectricalFixtureTags,
                BuiltInCategory.OST_ElectricalFixtures,
                (BuiltInCategory)(-2006045),
                BuiltInCategory.OST_Entourage,
                BuiltInCategory.OST_FireAlarmDeviceTags,
                BuiltInCategory.OST_FireAlarmDevices,
                BuiltInCategory.OST_FlexDuctTags,
                BuiltInCategory.OST_FlexPipeTags,
                BuiltInCategory.OST_FloorTags,
                (BuiltInCategory)(-2005111),
                BuiltInCategory.OST_Furniture,
                BuiltInCategory.OST_FurnitureSystemTags,
                BuiltInCategory.OST_FurnitureSystems,
                BuiltInCategory.OST_FurnitureTags,
                BuiltInCategory.OST_GenericAnnotation,
                BuiltInCategory.OST_GenericModelTags,
                BuiltInCategory.OST_GenericModel,
                BuiltInCategory.OST_GridHeads,
                (BuiltInCategory)(-2005255),
                (BuiltInCategory)(-2005254),
                (BuiltInCategory)(-2005253),
                BuiltInCategory.OST_KeynoteTags,
                BuiltInCategory.OST_LevelHeads,
                BuiltInCategory.OST_LightingDeviceTags,
                BuiltInCategory.OST_LightingDevices,
                BuiltInCategory.OST_LightingFixtureTags,
                BuiltInCategory.OST_LightingFixtures,
                (BuiltInCategory)(-2005251),
                BuiltInCategory.OST_Mass,
                (BuiltInCategory)(-2003410),
                BuiltInCategory.OST_MassTags,
                BuiltInCategory.OST_MaterialTags,
                BuiltInCategory.OST_MechanicalEquipment,
                BuiltInCategory.OST_MechanicalEquipmentTags,
                BuiltInCategory.OST_NurseCallDeviceTags,
                BuiltInCategory.OST_NurseCallDevices,
                BuiltInCategory.OST_Parking,
                BuiltInCategory.OST_ParkingTags,
                BuiltInCategory.OST_PartTags,
                BuiltInCategory.OST_PipeAccessory,
                BuiltInCategory.OST_PipeAccessoryTags,
                BuiltInCategory.OST_PipeFittingTags,
                BuiltInCategory.OST_PipeFitting,
                BuiltInCategory.OST_PipeInsulationsTags,
                BuiltInCategory.OST_PipeTags,
                BuiltInCategory.OST_Planting,
                BuiltInCategory.OST_PlantingTags,
                BuiltInCategory.OST_PlumbingFixtureTags,
                BuiltInCategory.OST_PlumbingFixtures,
                (BuiltInCategory)(-2005250),
                (BuiltInCategory)(-2001269),
                (BuiltInCategory)(-2001267),
                (BuiltInCategory)(-2000133),
                (BuiltInCategory)(-2009013),
                (BuiltInCategory)(-2006080),
                (BuiltInCategory)(-2000266),
                BuiltInCategory.OST_RoomTags,
                (BuiltInCategory)(-2000400),
                BuiltInCategory.OST_SecurityDeviceTags,
                BuiltInCategory.OST_SecurityDevices,
                BuiltInCategory.OST_Site,
                (BuiltInCategory)(-2005016),
                (BuiltInCategory)(-2000485),
                (BuiltInCategory)(-2005110),
                BuiltInCategory.OST_SpecialityEquipment,
                BuiltInCategory.OST_SpecialityEquipmentTags,
                (BuiltInCategory)(-2005100),
                BuiltInCategory.OST_SprinklerTags,
                BuiltInCategory.OST_Sprinklers,
                (BuiltInCategory)(-2000941),
                (BuiltInCategory)(-2000940),
                (BuiltInCategory)(-2000942),
                (BuiltInCategory)(-2005023),
                (BuiltInCategory)(-2009028),
                (BuiltInCategory)(-2009022),
                (BuiltInCategory)(-2009005),
                (BuiltInCategory)(-2009021),
                (BuiltInCategory)(-2005130),
                BuiltInCategory.OST_StructuralColumnTags,
                BuiltInCategory.OST_StructuralColumns,
                BuiltInCategory.OST_StructConnectionTags,
                BuiltInCategory.OST_StructConnections,
                BuiltInCategory.OST_StructuralFoundationTags,
                BuiltInCategory.OST_StructuralFoundation,
                BuiltInCategory.OST_StructuralFraming,
                BuiltInCategory.OST_StructuralFramingTags,
                (BuiltInCategory)(-2009010),
                (BuiltInCategory)(-2009011),
                (BuiltInCategory)(-2009020),
                BuiltInCategory.OST_StructuralStiffenerTags,
                BuiltInCategory.OST_StructuralStiffener,
                BuiltInCategory.OST_TrussTags,
                BuiltInCategory.OST_StructuralTruss,
                BuiltInCategory.OST_TelephoneDeviceTags,
                BuiltInCategory.OST_TelephoneDevices,
                BuiltInCategory.OST_TitleBlocks,
                (BuiltInCategory)(-2000197),
                (BuiltInCategory)(-2000515),
                BuiltInCategory.OST_WallTags,
                BuiltInCategory.OST_Windows,
                BuiltInCategory.OST_WindowTags,
                BuiltInCategory.OST_WireTags,
                BuiltInCategory.OST_ZoneTags,
                (BuiltInCategory)(-2008115)
            };
        }
        #endregion
    }
}
