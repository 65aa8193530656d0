/*
 * Builds lists of Revit built-in categories, plus a map from category name to integer id for the
 * categories a document defines. For the map, GetDocumentCategories looks each value from the
 * private candidate list up in the document's category settings and keeps those that resolve.
 * GetCategoriesAllowedInSharedParametersFiles then turns those into name/id pairs and adds six
 * fixed pairs. The instance list is its own entries followed by the whole type list. The combined
 * list appends, for each type category, whatever GetValidTypeParameterSubCategories returns for
 * it. Every list is built new on each call, and all public methods need a constructed instance, so
 * the constructor's checks come first.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace TELBEZO.Revit.ProjectUtils
{
    public class CategoryFunctions
    {
        private readonly Application revitApplication;

        /// <summary>
        /// Both Common checks run before the field is assigned, so if either throws, no instance
        /// exists and none of the methods below can be reached with that key and application.
        /// </summary>
        public CategoryFunctions(string authorizationKey, Application application)
        {
            Common.ValidateSecondIdentifier(authorizationKey);
            Common.RequireSupportedVersion(application);

            revitApplication = application;
        }

        /// <summary>
        /// Builds a map in which keys follow candidate-list order. If a document resolves N
        /// candidates, the map holds N entries plus the six fixed ones, e.g. 40 resolved categories
        /// give 46 entries. Keys use the default string comparer, so lookups are case-sensitive and
        /// must use the names exactly as Revit reports them.
        /// </summary>
        public Dictionary<string, int> GetCategoriesAllowedInSharedParametersFiles(Document document)
        {
            var categoryLookup = new Dictionary<string, int>();

            foreach (var category in GetDocumentCategories(document))
            {
                // Dictionary.Add throws ArgumentException when the key already exists. So two
                // resolved categories with the same name, or a resolved name equal to one of the
                // fixed names below, makes the whole call throw instead of overwriting.
                categoryLookup.Add(category.Name, category.Id.IntegerValue);
            }

            // These six pairs are added after the document's categories whether or not the
            // document has them; their ids are literals and are not read from the document.
            categoryLookup.Add("Revit Link Instance", -2000127);
            categoryLookup.Add("Structural Wall Legacy Hatch", -2003000);
            categoryLookup.Add("Color Fill Legend Text", -2008165);
            categoryLookup.Add("Revision Clouds Legends", -2000948);
            categoryLookup.Add("Elevation Dton", -2008114);
            categoryLookup.Add("Viewport (viewSchedule)", -2000949);

            return categoryLookup;
        }

        /// <summary>
        /// Returns 78 entries in the order shown: named enum members plus four values cast from
        /// integers. A new list is created on each call, so a caller that edits the result does not
        /// change what later calls return.
        /// </summary>
        public List<BuiltInCategory> GetValidTypeParameterCategories()
        {
            // A cast integer yields a BuiltInCategory value whether or not the enum declares a
            // name for it, so these entries compile regardless; this method does not check whether
            // a document recognises them.
            var validCategories = new List<BuiltInCategory>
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

            return validCategories;
        }

        /// <summary>
        /// Returns the 29 entries below first, then all 78 type entries, 107 in total; code that
        /// reads by position finds the instance-only entries at indexes 0 to 28 and the type
        /// entries from 29 on.
        /// </summary>
        public List<BuiltInCategory> GetValidInstanceParameterCategories()
        {
            var validCategories = new List<BuiltInCategory>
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
                (BuiltInCategory)(-2008037),
                (BuiltInCategory)(-2008107),
                (BuiltInCategory)(-2000700),
                (BuiltInCategory)(-2000269),
                (BuiltInCategory)(-2003101),
                BuiltInCategory.OST_Roads,
                BuiltInCategory.OST_Rooms,
                (BuiltInCategory)(-2000996),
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

            // Appends a fresh copy of the type list, so every category allowed for type parameters
            // is also allowed here, and editing the type list changes both results.
            validCategories.AddRange(GetValidTypeParameterCategories());

            return validCategories;
        }

        /// <summary>
        /// Returns parent categories first, then subcategories. Each type category is passed to
        /// GetValidTypeParameterSubCategories in list order. Only the seven parents with switch
        /// cases add anything: 1+8+4+3+3+2+1 = 22 entries after the 78 base entries, 100 in all.
        /// </summary>
        public List<BuiltInCategory> GetValidTypeParameterCategoriesAndSubCategories()
        {
            var validCategories = new List<BuiltInCategory>();
            // The base list goes in first, so every parent category comes before every subcategory
            // in the result.
            validCategories.AddRange(GetValidTypeParameterCategories());

            // Builds the type list a second time just to iterate it; its order sets subcategory
            // order, e.g. the single Floors value comes before the eight Mass values because
            // Floors precedes Mass in the type list.
            foreach (var builtInCategory in GetValidTypeParameterCategories())
            {
                // Parents without a case give an empty list here, and AddRange of an empty list
                // adds nothing, so most iterations leave the result unchanged.
                validCategories.AddRange(GetValidTypeParameterSubCategories(builtInCategory));
            }
            return validCategories;
        }

        /// <summary>
        /// Returns the fixed subcategory values for one parent, or an empty list for any other
        /// input, e.g. OST_Mass gives eight entries and OST_Doors gives none. The list is new on
        /// each call, so callers may append to or edit it freely.
        /// </summary>
        public List<BuiltInCategory> GetValidTypeParameterSubCategories(BuiltInCategory builtInCategory)
        {
            var validCategories = new List<BuiltInCategory>();

            // There is no default branch, so unmatched input leaves the list empty. A new parent
            // needs its own case here, and it must also be in the type list to be reached from the
            // combined method.
            switch(builtInCategory)
            {
                case BuiltInCategory.OST_Floors :
                    validCategories.Add((BuiltInCategory)(-2001392));
                    break;

                case BuiltInCategory.OST_Mass:
                    validCategories.Add((BuiltInCategory)(-2003413));
                    validCategories.Add((BuiltInCategory)(-2003403));
                    validCategories.Add((BuiltInCategory)(-2003423));
                    validCategories.Add((BuiltInCategory)(-2003412));
                    validCategories.Add((BuiltInCategory)(-2003417));
                    validCategories.Add((BuiltInCategory)(-2003414));
                    validCategories.Add((BuiltInCategory)(-2003416));
                    validCategories.Add((BuiltInCategory)(-2003411));
                    break;

                case BuiltInCategory.OST_StairsRailing:
                    validCategories.Add((BuiltInCategory)(-2000949));
                    validCategories.Add((BuiltInCategory)(-2000947));
                    validCategories.Add((BuiltInCategory)(-2000948));
                    validCategories.Add((BuiltInCategory)(-2000946));
                    break;

                case BuiltInCategory.OST_Roofs:
                    validCategories.Add((BuiltInCategory)(-2001390));
                    validCategories.Add((BuiltInCategory)(-2001391));
                    validCategories.Add((BuiltInCategory)(-2001393));
                    break;

                case BuiltInCategory.OST_Site:
                    validCategories.Add((BuiltInCategory)(-2001263));
                    validCategories.Add((BuiltInCategory)(-2001268));
                    validCategories.Add((BuiltInCategory)(-2001265));
                    break;

                case BuiltInCategory.OST_Stairs:
                    validCategories.Add((BuiltInCategory)(-2000919));
                    validCategories.Add((BuiltInCategory)(-2000920));
                    break;

                case BuiltInCategory.OST_Walls:
                    validCategories.Add((BuiltInCategory)(-2000181));
                    break;
            }

            return validCategories;
        }

        /// <summary>
        /// Tries each candidate against the document's category settings and skips any that fail or
        /// resolve to nothing. The result keeps candidate order and may be empty; the name map then
        /// holds only its six fixed entries.
        /// </summary>
        private List<Category> GetDocumentCategories(Document doc)
        {
            var categories = new List<Category>();
            foreach (var builtInCat in GetCandidateCategories())
            {
                // The try sits inside the loop, so an exception for one candidate skips only that
                // candidate; wrapping the whole loop instead would end the scan at the first
                // failing value.
                try
                {
                    // get_Item is the Categories indexer, called here with a BuiltInCategory, so
                    // each candidate is resolved within this document's own settings.
                    var category = doc.Settings.Categories.get_Item(builtInCat);

                    // Null results are dropped as well, so the name map never dereferences a
                    // missing category when it reads Name and Id.
                    if (category != null)
                        categories.Add(category);
                }
                catch
                { }
                
            }
            // Only Name and Id of each returned category are used by
            // GetCategoriesAllowedInSharedParametersFiles.
            return categories;
        }

        /// <summary>
        /// Static because it reads no instance state, and it builds a new list on each call, using
        /// named members where the enum provides them and integer casts elsewhere. Values a
        /// document cannot resolve are filtered out later, so entries absent from some documents do
        /// no harm. A value listed twice would resolve twice and make the name map's Add throw, so
        /// each value must appear only once.
        /// </summary>
        private static List<BuiltInCategory> GetCandidateCategories()
        {
            return new List<BuiltInCategory>
            {
                BuiltInCategory.OST_DuctTerminal,
                (BuiltInCategory)(-2008014),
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
                (BuiltInCategory)(-2005020),
                (BuiltInCategory)(-2000268),
                (BuiltInCategory)(-2005301),
                (BuiltInCategory)(-2006110),
                (BuiltInCategory)(-2008127),
                BuiltInCategory.OST_CableTrayFitting,
                (BuiltInCategory)(-2008131),
                (BuiltInCategory)(-2000538),
                BuiltInCategory.OST_Casework,
                (BuiltInCategory)(-2005001),
                (BuiltInCategory)(-2005002),
                BuiltInCategory.OST_Columns,
                (BuiltInCategory)(-2008082),
                BuiltInCategory.OST_CommunicationDevices,
                (BuiltInCategory)(-2008129),
                BuiltInCategory.OST_ConduitFitting,
                (BuiltInCategory)(-2008133),
                (BuiltInCategory)(-2006100),
                (BuiltInCategory)(-2005012),
                BuiltInCategory.OST_CurtainWallPanels,
                (BuiltInCategory)(-2008084),
                BuiltInCategory.OST_DataDevices,
                (BuiltInCategory)(-2005028),
                BuiltInCategory.OST_DetailComponents,
                (BuiltInCategory)(-2000460),
                BuiltInCategory.OST_Doors,
                BuiltInCategory.OST_DuctAccessory,
                (BuiltInCategory)(-2008017),
                (BuiltInCategory)(-2008061),
                BuiltInCategory.OST_DuctFitting,
                (BuiltInCategory)(-2008153),
                (BuiltInCategory)(-2008154),
                (BuiltInCategory)(-2008003),
                BuiltInCategory.OST_ElectricalEquipment,
                (BuiltInCategory)(-2005003),
                (BuiltInCategory)(-2005004),
                BuiltInCategory.OST_ElectricalFixtures,
                (BuiltInCategory)(-2006045),
                BuiltInCategory.OST_Entourage,
                (BuiltInCategory)(-2008086),
                BuiltInCategory.OST_FireAlarmDevices,
                (BuiltInCategory)(-2008004),
                (BuiltInCategory)(-2008048),
                (BuiltInCategory)(-2005026),
                (BuiltInCategory)(-2005111),
                BuiltInCategory.OST_Furniture,
                (BuiltInCategory)(-2005007),
                BuiltInCategory.OST_FurnitureSystems,
                (BuiltInCategory)(-2005006),
                (BuiltInCategory)(-2000150),
                (BuiltInCategory)(-2005013),
                BuiltInCategory.OST_GenericModel,
                (BuiltInCategory)(-2006040),
                (BuiltInCategory)(-2005255),
                (BuiltInCategory)(-2005254),
                (BuiltInCategory)(-2005253),
                (BuiltInCategory)(-2005029),
                (BuiltInCategory)(-2006020),
                (BuiltInCategory)(-2008088),
                BuiltInCategory.OST_LightingDevices,
                (BuiltInCategory)(-2005008),
                BuiltInCategory.OST_LightingFixtures,
                (BuiltInCategory)(-2005251),
                BuiltInCategory.OST_Mass,
                (BuiltInCategory)(-2003410),
                (BuiltInCategory)(-2003405),
                (BuiltInCategory)(-2005027),
                BuiltInCategory.OST_MechanicalEquipment,
                (BuiltInCategory)(-2005009),
                (BuiltInCategory)(-2008078),
                BuiltInCategory.OST_NurseCallDevices,
                BuiltInCategory.OST_Parking,
                (BuiltInCategory)(-2005017),
                (BuiltInCategory)(-2000270),
                BuiltInCategory.OST_PipeAccessory,
                (BuiltInCategory)(-2008056),
                (BuiltInCategory)(-2008060),
                BuiltInCategory.OST_PipeFitting,
                (BuiltInCategory)(-2008155),
                (BuiltInCategory)(-2008047),
                BuiltInCategory.OST_Planting,
                (BuiltInCategory)(-2005021),
                (BuiltInCategory)(-2005010),
                BuiltInCategory.OST_PlumbingFixtures,
                (BuiltInCategory)(-2005250),
                (BuiltInCategory)(-2001269),
                (BuiltInCategory)(-2001267),
                (BuiltInCategory)(-2000133),
                (BuiltInCategory)(-2009013),
                (BuiltInCategory)(-2006080),
                (BuiltInCategory)(-2000266),
                (BuiltInCategory)(-2000480),
                (BuiltInCategory)(-2000400),
                (BuiltInCategory)(-2008080),
                BuiltInCategory.OST_SecurityDevices,
                BuiltInCategory.OST_Site,
                (BuiltInCategory)(-2005016),
                (BuiltInCategory)(-2000485),
                (BuiltInCategory)(-2005110),
                BuiltInCategory.OST_SpecialityEquipment,
                (BuiltInCategory)(-2005014),
                (BuiltInCategory)(-2005100),
                (BuiltInCategory)(-2008100),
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
                (BuiltInCategory)(-2005018),
                BuiltInCategory.OST_StructuralColumns,
                (BuiltInCategory)(-2009040),
                BuiltInCategory.OST_StructConnections,
                (BuiltInCategory)(-2005019),
                BuiltInCategory.OST_StructuralFoundation,
                BuiltInCategory.OST_StructuralFraming,
                (BuiltInCategory)(-2005015),
                (BuiltInCategory)(-2009010),
                (BuiltInCategory)(-2009011),
                (BuiltInCategory)(-2009020),
                (BuiltInCategory)(-2001355),
                BuiltInCategory.OST_StructuralStiffener,
                (BuiltInCategory)(-2005030),
                BuiltInCategory.OST_StructuralTruss,
                (BuiltInCategory)(-2008076),
                BuiltInCategory.OST_TelephoneDevices,
                BuiltInCategory.OST_TitleBlocks,
                (BuiltInCategory)(-2000197),
                (BuiltInCategory)(-2000515),
                (BuiltInCategory)(-2005011),
                BuiltInCategory.OST_Windows,
                (BuiltInCategory)(-2000450),
                (BuiltInCategory)(-2008057),
                (BuiltInCategory)(-2008074),
                (BuiltInCategory)(-2008115)
            };
        }
    }
}
